/*
 * Entity for tblKommunikationsgruppen. It extends BasicWertemenge with an active flag, an optional
 * location, a daily download type and time, and two update-download settings, time and amount,
 * each with its own on/off flag. Its static members give its data manager and field-control id.
 */
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Group of door components that share one daily download plan and update-download rules.
    /// </summary>
    [Table("tblKommunikationsgruppen")]
    public class Kommunikationsgruppe : BasicWertemenge, IHasDataManager<Kommunikationsgruppe>, IHasFeldsteuerungObjektId<Kommunikationsgruppe>
    {
        [Column("aktiv")]
        public bool Aktiv { get; set; }

        /// <summary>
        /// Nullable, so a group can have no location.
        /// </summary>
        [Column("standort_id")]
        [ForeignKey(nameof(StandortId))]
        public long? StandortId { get; set; }
        public Standort? Standort { get; set; }

        [Column("taeglicher_download")]
        public TaeglicherDownloadTyp TaeglicherDownload { get; set; }

        [Column("zeitpunkt_taeglicher_download")]
        public DateTime ZeitpunktTaeglicherDownload { get; set; }

        /// <summary>
        /// The flag and the time sit in separate columns, so the time value stays stored when the
        /// flag is off.
        /// </summary>
        [Column("aktualisierungsdownload_zeit_aktiv")]
        public bool AktualisierungsdownloadZeitAktiv { get; set; }

        [Column("aktualisierungsdownload_zeit")]
        public DateTime AktualisierungsdownloadZeit { get; set; }

        [Column("aktualisierungsdownload_menge_aktiv")]
        public bool AktualisierungsdownloadMengeAktiv { get; set; }

        /// <summary>
        /// Range(1, 1000) limits validated values to 1 through 1000. Both 0 and 1001 fail
        /// validation, and so does the default 0 of a newly created object.
        /// </summary>
        [Column("aktualisierungsdownload_menge")]
        [Range(1, 1000)]
        public int AktualisierungsdownloadMenge { get; set; }

        public static IBaseDataManager<Kommunikationsgruppe> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IKommunikationsgruppenManager>();

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => FeldsteuerungObjektId.Kommunikationsgruppe;
    }
}
