/*
 * Maps one row of tblPersonen to a Person entity. It holds personal, contact and address columns,
 * employment dates, five reserve strings and five reserve dates, and nullable keys to
 * organisational lookups and to the five PersonReserveWm tables. Every name, contact, address,
 * date and reserve column carries an anonymisation attribute. The exceptions are the deletion flag
 * and date, the keys, ExternalSource and the two Datenquelle columns. Two static methods let
 * generic code reach the person manager and the field-control object id without an instance. Both
 * hide same-named statics inherited from BaseDataFields rather than overriding them.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblPersonen")]
    public class Person : BaseDataFields, IHasDataManager<Person>, IHasFeldsteuerungObjektId<Person>
    {
        /// <summary>
        /// Personalnummer and AdressePlz take the prefix attribute with an empty prefix argument,
        /// unlike the name, street, place and remark fields, which pass a word label.
        /// </summary>
        [Column("personalnummer")]
        [FeldMitPrefixAnonymisieren("")]
        public string Personalnummer { get; set; }

        [Column("anrede")]
        [FeldAnonymisieren]
        public string Anrede { get; set; }

        /// <summary>
        /// Each prefix argument ends in a space ("Vorname ", "Nachname ", "Strasse ", "Ort ",
        /// "Bemerkungen "), so each field is tagged with its own label text.
        /// </summary>
        [Column("vorname")]
        [FeldMitPrefixAnonymisieren("Vorname ")]
        public string Vorname { get; set; }

        [Column("nachname")]
        [FeldMitPrefixAnonymisieren("Nachname ")]
        public string Nachname { get; set; }

        /// <summary>
        /// Nullable, so a row can hold true, false or no value at all. Neither this flag nor
        /// Loeschdatum carries an anonymisation attribute.
        /// </summary>
        [Column("loeschkennzeichen")]
        public bool? Loeschkennzeichen { get; set; }

        [Column("loeschdatum")]
        public DateTime? Loeschdatum { get; set; }

        //Abteilung
        [Column("abteilung_id")]
        [ForeignKey("AbteilungId")]
        public long? AbteilungId { get; set; } // FK
        /// <summary>
        /// Each organisational link is a nullable long key column plus a navigation property of the
        /// matching entity. The nullable key lets a person exist without that assignment, and the
        /// navigation is only filled when it is loaded.
        /// </summary>
        public Abteilung Abteilung { get; set; } // navigation property

        //Firma
        [Column("firma_id")]
        [ForeignKey("FirmaId")]
        public long? FirmaId { get; set; } // FK
        public Firma Firma { get; set; } // navigation property
        //Kostenstelle
        [Column("kostenstelle_id")]
        [ForeignKey("KostenstelleId")]
        public long? KostenstelleId { get; set; } // FK
        public Kostenstelle Kostenstelle { get; set; } // navigation property
        //Region
        [Column("region_id")]
        [ForeignKey("RegionId")]
        public long? RegionId { get; set; } // FK
        public Region Region { get; set; } // navigation property
        //Schliessgruppe
        [Column("schliessgruppe_id")]
        [ForeignKey("SchliessgruppeId")]
        public long? SchliessgruppeId { get; set; } // FK
        public Schliessgruppe Schliessgruppe { get; set; } // navigation property
        //Standort
        [Column("standort_id")]
        [ForeignKey("StandortId")]
        public long? StandortId { get; set; } // FK
        public Standort Standort { get; set; } // navigation property
        //Verwaltungsstelle
        [Column("verwaltungsstelle_id")]
        [ForeignKey("VerwaltungsstelleId")]
        public long? VerwaltungsstelleId { get; set; } // FK
        public Verwaltungsstelle Verwaltungsstelle { get; set; } // navigation property

        //weitere Arbeitsplatzfelder
        [Column("bemerkungen")]
        [FeldMitPrefixAnonymisieren("Bemerkungen ")]
        public string Bemerkungen { get; set; }

        [Column("geburtsdatum")]
        [FeldAnonymisieren]
        public DateTime? Geburtsdatum { get; set; }

        [Column("eintrittsdatum")]
        [FeldAnonymisieren]
        public DateTime? Eintrittsdatum { get; set; }

        [Column("austrittsdatum")]
        [FeldAnonymisieren]
        public DateTime? Austrittsdatum { get; set; }

        [Column("telefon_arbeit")]
        [FeldAnonymisieren]
        public string TelefonArbeit { get; set; }

        [Column("telefon_mobil")]
        [FeldAnonymisieren]
        public string TelefonMobil { get; set; }

        /// <summary>
        /// Uses the e-mail-specific attribute instead of the plain or prefixed one used on the
        /// other contact fields.
        /// </summary>
        [Column("email")]
        [FeldAlsEMailAnonymisieren]
        public string Email { get; set; }

        [Column("adresse_strasse")]
        [FeldMitPrefixAnonymisieren("Strasse ")]
        public string AdresseStrasse { get; set; }

        [Column("adresse_plz")]
        [FeldMitPrefixAnonymisieren("")]
        public string AdressePlz { get; set; }

        [Column("adresse_ort")]
        [FeldMitPrefixAnonymisieren("Ort ")]
        public string AdresseOrt { get; set; }

        [Column("taetigkeit")]
        [FeldAnonymisieren]
        public string Taetigkeit { get; set; }

        [Column("buero")]
        [FeldAnonymisieren]
        public string Buero { get; set; }

        [Column("staatsangehoerigkeit")]
        [FeldAnonymisieren]
        public string Staatsangehoerigkeit { get; set; }

        /// <summary>
        /// Typed with the enum nested in PersonDTO, so this database model depends on the DTO type.
        /// Because it is non-nullable, a Person created without setting it holds the enum's zero
        /// value.
        /// </summary>
        [Column("personenart")]
        [FeldAnonymisieren]
        public PersonDTO.Personenarten Personenart { get; set; }

        [Column("person_reserve_wm_1_id")]
        [ForeignKey("PersonReserveWm1Id")]
        public long? PersonReserveWm1Id { get; set; }

        /// <summary>
        /// The five PersonReserveWm keys follow the same optional-link pattern, each pointing to
        /// its own table tblPersonReserveWm1 to tblPersonReserveWm5. A person can therefore
        /// reference one entry from each of five separate lists.
        /// </summary>
        public PersonReserveWm1 PersonReserveWm1 { get; set; }

        [Column("person_reserve_wm_2_id")]
        [ForeignKey("PersonReserveWm2Id")]
        public long? PersonReserveWm2Id { get; set; }

        public PersonReserveWm2 PersonReserveWm2 { get; set; }

        [Column("person_reserve_wm_3_id")]
        [ForeignKey("PersonReserveWm3Id")]
        public long? PersonReserveWm3Id { get; set; }

        public PersonReserveWm3 PersonReserveWm3 { get; set; }

        [Column("person_reserve_wm_4_id")]
        [ForeignKey("PersonReserveWm4Id")]
        public long? PersonReserveWm4Id { get; set; }

        public PersonReserveWm4 PersonReserveWm4 { get; set; }

        [Column("person_reserve_wm_5_id")]
        [ForeignKey("PersonReserveWm5Id")]
        public long? PersonReserveWm5Id { get; set; }

        public PersonReserveWm5 PersonReserveWm5 { get; set; }

        /// <summary>
        /// The free reserve fields are five strings and five nullable dates, all tagged with the
        /// plain attribute without prefix. PersonReserveBezeichnung is documented as the store for
        /// their descriptions.
        /// </summary>
        [Column("person_reserve_str_1")]
        [FeldAnonymisieren]
        public string PersonReserveStr1 { get; set; }

        [Column("person_reserve_str_2")]
        [FeldAnonymisieren]
        public string PersonReserveStr2 { get; set; }

        [Column("person_reserve_str_3")]
        [FeldAnonymisieren]
        public string PersonReserveStr3 { get; set; }

        [Column("person_reserve_str_4")]
        [FeldAnonymisieren]
        public string PersonReserveStr4 { get; set; }

        [Column("person_reserve_str_5")]
        [FeldAnonymisieren]
        public string PersonReserveStr5 { get; set; }

        [Column("person_reserve_date_1")]
        [FeldAnonymisieren]
        public DateTime? PersonReserveDate1 { get; set; }

        [Column("person_reserve_date_2")]
        [FeldAnonymisieren]
        public DateTime? PersonReserveDate2 { get; set; }

        [Column("person_reserve_date_3")]
        [FeldAnonymisieren]
        public DateTime? PersonReserveDate3 { get; set; }

        [Column("person_reserve_date_4")]
        [FeldAnonymisieren]
        public DateTime? PersonReserveDate4 { get; set; }

        [Column("person_reserve_date_5")]
        [FeldAnonymisieren]
        public DateTime? PersonReserveDate5 { get; set; }


        
        /// <summary>
        /// import source name
        /// </summary>
        [Column("external_source")]
        public string ExternalSource { get; set; }

        /// <summary>
        /// datasource key (id or custom key)
        /// </summary>
        [Column("external_identifier")]
        [FeldMitKonstanteAnonymisieren(null)] // never seed dummy anonymization value
        public string ExternalIdentifier { get; set; }

        /// <summary>
        /// Two separate columns, so the source recorded at creation is kept even after
        /// GeaendertDatenquelle changes on a later edit.
        /// </summary>
        [Column("erstellt_datenquelle")]
        public Datenquelle ErstelltDatenquelle { get; set; }
        [Column("geaendert_datenquelle")]
        public Datenquelle GeaendertDatenquelle { get; set; }

        /// <summary>
        /// Collection navigation to Schliessmedium with no column of its own on tblPersonen. It
        /// stays unpopulated unless it is loaded.
        /// </summary>
        public ICollection<Schliessmedium> Identmedien { get; set; }

        /// <summary>
        /// Resolves IPersonManager from the environment and returns it typed as
        /// IBaseDataManager&lt;Person&gt;. Being static and marked new, it is bound by the
        /// compile-time type Person, not by virtual dispatch.
        /// </summary>
        public static new IBaseDataManager<Person> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<IPersonManager>();
        }
        /// <summary>
        /// Returns the fixed Person value, so field-control settings for persons can be looked up
        /// without an instance.
        /// </summary>
        public static new FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            return FeldsteuerungDTO.FeldsteuerungObjektId.Person;
        }
    }
}
