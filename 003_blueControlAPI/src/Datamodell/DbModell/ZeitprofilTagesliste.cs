using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using static blueControlAPI.Datamodell.DTO.ZeitprofilHeaderDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Serilog;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Entspricht der Tabelle <c>tblZeitprofilTageslisten</c> nach Datenbankmigration v1.1.4.
    /// </summary>
    [Table("tblZeitprofilTageslisten")]
    public class ZeitprofilTagesliste : BaseDataFields, IHasDataManager<ZeitprofilTagesliste>, IHasFeldsteuerungObjektId<ZeitprofilTagesliste>
    {
        /// <summary>Liefert oder setzt die Referenz-ID des Zeitprofils</summary>
        [Required]
        [Column("zeitprofil_header_id")]
        [ForeignKey(nameof(ZeitprofilHeaderId))]
        public long ZeitprofilHeaderId { get; set; }

        /// <summary>Liefert oder setzt die referenzierte Zeitprofil-Instanz von <see cref="ZeitprofilHeaderId"/></summary>
        public ZeitprofilHeader ZeitprofilHeader { get; set; }

        /// <summary>Liefert oder setzt die Nummer der Tagesliste.</summary>
        [Required]
        [Column("tageslisten_nummer")]
        public int TageslistenNummer { get; set; }

        /// <summary>Liefert oder setzt die Einstellung "Montag".</summary>
        [Column("montag")]
        public bool? Montag { get; set; }

        /// <summary>Liefert oder setzt die Einstellung "Dienstag".</summary>
        [Column("dienstag")]
        public bool? Dienstag { get; set; }

        /// <summary>Liefert oder setzt die Einstellung "Mittwoch".</summary>
        [Column("mittwoch")]
        public bool? Mittwoch { get; set; }

        /// <summary>Liefert oder setzt die Einstellung "Donnerstag".</summary>
        [Column("donnerstag")]
        public bool? Donnerstag { get; set; }

        /// <summary>Liefert oder setzt die Einstellung "Freitag".</summary>
        [Column("freitag")]
        public bool? Freitag { get; set; }

        /// <summary>Liefert oder setzt die Einstellung "Samstag".</summary>
        [Column("samstag")]
        public bool? Samstag { get; set; }

        /// <summary>Liefert oder setzt die Einstellung "Sonntag".</summary>
        [Column("sonntag")]
        public bool? Sonntag { get; set; }

        /// <summary>Liefert oder setzt die Einstellung "Feiertag".</summary>
        [Column("feiertag")]
        public bool? Feiertag { get; set; }

        /// <summary>Liefert oder setzt die Einstellung "Sondertag".</summary>
        [Column("sondertag")]
        public bool? Sondertag { get; set; }

        #region Zeitintervall-Einstellungen 0 bis 3

        /// <summary>Liefert oder setzt den Startzeitpunkt des Zeitintervalls #0 der interpretierten Wochentag-Kategorie.</summary>
        [Column("start_zeitintervall_0")]
        public int? StartZeitintervall0 { get; set; }

        /// <summary>Liefert oder setzt den Endzeitpunkt des Zeitintervalls #0 der interpretierten Wochentag-Kategorie.</summary>
        [Column("ende_zeitintervall_0")]
        public int? EndeZeitintervall0 { get; set; }

        /// <summary>Liefert oder setzt den Startzeitpunkt des Zeitintervalls #1 der interpretierten Wochentag-Kategorie.</summary>
        [Column("start_zeitintervall_1")]
        public int? StartZeitintervall1 { get; set; }

        /// <summary> Liefert oder setzt den Endzeitpunkt des Zeitintervalls #1 der interpretierten Wochentag-Kategorie.</summary>
        [Column("ende_zeitintervall_1")]
        public int? EndeZeitintervall1 { get; set; }

        /// <summary>Liefert oder setzt den Startzeitpunkt des Zeitintervalls #2 der interpretierten Wochentag-Kategorie.</summary>
        [Column("start_zeitintervall_2")]
        public int? StartZeitintervall2 { get; set; }

        /// <summary>Liefert oder setzt den Endzeitpunkt des Zeitintervalls #2 der interpretierten Wochentag-Kategorie.</summary>
        [Column("ende_zeitintervall_2")]
        public int? EndeZeitintervall2 { get; set; }

        /// <summary>Liefert oder setzt den Startzeitpunkt des Zeitintervalls #3 der interpretierten Wochentag-Kategorie.</summary>
        [Column("start_zeitintervall_3")]
        public int? StartZeitintervall3 { get; set; }

        /// <summary>Liefert oder setzt den Endzeitpunkt des Zeitintervalls #3 der interpretierten Wochentag-Kategorie.</summary>
        [Column("ende_zeitintervall_3")]
        public int? EndeZeitintervall3 { get; set; }
        #endregion

        /// <inheritdoc />
        public static IBaseDataManager<ZeitprofilTagesliste> GetDataManager(IApiEnvironment apiEnvironment)
        {
            // The manager interface is named with the plural Tageslisten while the entity is
            // singular; keep that in mind when searching for the registration.
            return apiEnvironment.ResolveService<IZeitprofilTageslistenManager>();
        }

        /// <inheritdoc />
        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            // Each entity type returns its own key, so the day lists have field rules separate
            // from those of their profile header, even though every day list belongs to a header.
            return FeldsteuerungObjektId.ZeitprofilTagesliste;
        }

    }
}
