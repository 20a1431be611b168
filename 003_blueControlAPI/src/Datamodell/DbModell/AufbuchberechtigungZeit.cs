/*
 * Entity for tblAufbuchberechtigungZeit: one validity period belonging to an Aufbuchberechtigung,
 * with an optional reference to a ZeitprofilHeader. GueltigVon is always set, while GueltigBis may
 * be null. These two dates are exactly what the parent's change-log comparer checks and prints;
 * the Zeitprofil link is not part of that comparison.
 */
using blueControlAPI.Helper;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblAufbuchberechtigungZeit")]
    public class AufbuchberechtigungZeit : BaseDataFields, Interface.IHasDataManager<AufbuchberechtigungZeit>, Interface.IHasFeldsteuerungObjektId<AufbuchberechtigungZeit>
    {
        [Column("aufbuchberechtigung_id")]
        [ForeignKey(nameof(AufbuchberechtigungId))]
        public long AufbuchberechtigungId { get; set; }
        public Aufbuchberechtigung? Aufbuchberechtigung { get; set; }
        [Column("zeitprofil_id")]
        [ForeignKey(nameof(ZeitprofilId))]
        public long? ZeitprofilId { get; set; }
        public ZeitprofilHeader? Zeitprofil { get; set; }
        [Column("gueltigvon")]
        public DateTime GueltigVon { get; set; }
        /// <summary>
        /// When null, the parent's change-log text shows nothing after the arrow.
        /// </summary>
        [Column("gueltigbis")]
        public DateTime? GueltigBis { get; set; }

        #region IDataManager
        public static blueControlAPI.Interface.DataManager.IBaseDataManager<AufbuchberechtigungZeit> GetDataManager(blueControlAPI.Interface.General.IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<blueControlAPI.Interface.DataManager.IAufbuchberechtigungenZeitManager>();
        public static DTO.FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => DTO.FeldsteuerungDTO.FeldsteuerungObjektId.AufbuchberechtigungZeit;
        #endregion IDataManager
    }
}
