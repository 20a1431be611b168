/*
 * Archives protocols on table tblProtokollArchiv: each row ties a ProtokollArt, a language, a
 * person and a Schliessmedium, optionally a company, to an Ausgabe part and a Rueckgabe part. Each
 * part holds a date, the acting Benutzer and the document bytes, all nullable, so a row can exist
 * with only the Ausgabe part filled in. Its static method resolves the archive manager; unlike the
 * other entities shown it returns no FeldsteuerungObjektId.
 */
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    //CodeComment NotLocalized
    [Table("tblProtokollArchiv")]
    public class ProtokollArchiv : BaseDataFields, IHasDataManager<ProtokollArchiv>
    {
        [Required]
        [Column("art")]
        public ProtokollArt Art { get; set; }

        /// <summary>
        /// Nullable, so an archived protocol need not belong to a company.
        /// </summary>
        [Column("firma_id"), ForeignKey("Firma")]
        public long? FirmaId { get; set; }

        public Firma? Firma { get; set; }

        [Required]
        [Column("sprache")]
        public Sprache Sprache { get; set; }

        [Required]
        [Column("person_id"), ForeignKey("Person")]
        public long PersonId { get; set; }

        public Person Person { get; set; }

        /// <summary>
        /// Required, but with no ForeignKey attribute; its pairing with the Schliessmedium
        /// navigation relies on the matching names.
        /// </summary>
        [Required]
        [Column("schliessmedium_id")]
        public long SchliessmediumId { get; set; }

        public Schliessmedium Schliessmedium { get; set; }

        [Column("ausgabe_protokoll_datum")]
        public DateTime? AusgabeProtokollDatum { get; set; }

        /// <summary>
        /// The attribute references the navigation name AusgabeProtokollBenutzer; change both
        /// together.
        /// </summary>
        [Column("ausgabe_protokoll_benutzer_id"), ForeignKey("AusgabeProtokollBenutzer")]
        public long? AusgabeProtokollBenutzerId { get; set; }

        public Benutzer? AusgabeProtokollBenutzer { get; set; }

        /// <summary>
        /// Holds the whole Ausgabe document as bytes in the row; null until one is stored.
        /// </summary>
        [Column("ausgabe_protokoll_dokument")]
        public byte[]? AusgabeProtokollDokument { get; set; }

        [Column("rueckgabe_protokoll_datum")]
        public DateTime? RueckgabeProtokollDatum { get; set; }

        /// <summary>
        /// As with the handover user, the attribute references the navigation name
        /// RueckgabeProtokollBenutzer.
        /// </summary>
        [Column("rueckgabe_protokoll_benutzer_id"), ForeignKey("RueckgabeProtokollBenutzer")]
        public long? RueckgabeProtokollBenutzerId { get; set; }

        public Benutzer? RueckgabeProtokollBenutzer { get; set; }

        /// <summary>
        /// Same for the Rueckgabe document; note the lower-case p in the property name, unlike its
        /// date and user columns.
        /// </summary>
        [Column("rueckgabe_protokoll_dokument")]
        public byte[]? RueckgabeprotokollDokument { get; set; }

        public static IBaseDataManager<ProtokollArchiv> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IProtokollArchivManager>();
    }
}
