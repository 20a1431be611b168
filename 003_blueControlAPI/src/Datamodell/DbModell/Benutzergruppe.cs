/*
 * Maps a row of tblBenutzergruppen to an object with a required name, an optional description, a
 * set of boolean switches, two referenced group ids, an optional Mandant and the list of its
 * Benutzer. The static GetDataManager resolves IBenutzergruppenManager from the given
 * IApiEnvironment and returns it as the generic data manager for this type.
 * GetFeldsteuerungObjektId returns the Benutzergruppe entry of FeldsteuerungObjektId. Both are
 * static, so callers can reach them through the type alone, without an instance.
 */
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

using IServiceResolver = blueControlAPI.Interface.Helper.DependencyInjection.IServiceResolver;

using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblBenutzergruppen")]
    public class Benutzergruppe : BaseDataFields, IHasBezeichnung, IHasDataManager<Benutzergruppe>, IHasFeldsteuerungObjektId<Benutzergruppe>
    {
        /// <summary>
        /// The property is declared nullable, but Required still makes validation reject a null or
        /// empty name, because DataAnnotations' Required disallows empty strings by default.
        /// </summary>
        [Required]
        [Column("bezeichnung")]
        [FeldMitPrefixAnonymisieren("Benutzergruppe ")]
        public string? Bezeichnung { get; set; }

        [Column("beschreibung")]
        [FeldMitPrefixAnonymisieren("Beschreibung ")]
        public string? Beschreibung { get; set; }

        [Column("systemgruppe")]
        public bool Systemgruppe { get; set; }
        [Column("batt_mang_stammdaten")]
        public bool BattMangStammdaten { get; set; }
        [Column("batt_mang_auswertungen")]
        public bool BattMangAuswertungen { get; set; }
        [Column("programmiergeraete_nutzung")]
        public bool ProgrammiergeraeteNutzung { get; set; }
        [Column("anmeldung_mit_karte")]
        public bool AnmeldungMitKarte { get; set; }
        [Column("enable_export")]
        public bool EnableExport { get; set; }
        [Column("enable_expertenmodus")]
        public bool EnableExpertenmodus { get; set; }
        [Column("disable_tuer_tableau")]
        public bool DisableTuerTableau { get; set; }
        [Column("disable_buchungen_tuer_tableau")]
        public bool DisableBuchungenTuerTableau { get; set; }
        [Column("disable_mitarbeiter_tableau")]
        public bool DisableMitarbeiterTableau { get; set; }

        /// <summary>
        /// The other boolean switches start false, but this one starts true on every new instance,
        /// so a group created without setting it has the flag enabled.
        /// </summary>
        [Column("automatic_update_transaction_creation")]
        public bool AutomaticUpdateTransactionCreation { get; set; } = true;
        [Column("benutzergruppe4Augen_id")]
        [ForeignKey(nameof(Benutzergruppe4AugenId))]
        public long Benutzergruppe4AugenId { get; set; }
        [Column("benutzergruppe6Augen_id")]
        [ForeignKey(nameof(Benutzergruppe6AugenId))]
        public long Benutzergruppe6AugenId { get; set; }
        /// <summary>
        /// Nullable, so a group can be stored without a Mandant, in which case the Mandant
        /// navigation is null as well.
        /// </summary>
        [Column("mandant_id")]
        [ForeignKey(nameof(MandantId))]
        public long? MandantId { get; set; }
        public Mandant? Mandant { get; set; }

        /// <summary>
        /// Starts as an empty list, so code can add to or enumerate the members of a new group
        /// without a null check.
        /// </summary>
        public List<Benutzer> Benutzer { get; set; } = [];

        public static IBaseDataManager<Benutzergruppe> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IBenutzergruppenManager>();

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId() => FeldsteuerungObjektId.Benutzergruppe;
    }
}
