/*
 * Entity for table tblAufbuchIntervalle. It adds an interval type, an integer time value and a
 * weekday enum to the Bezeichnung and Beschreibung columns inherited from BasicWertemenge. Two
 * static members fulfil the static interface contracts: one resolves the entity's data manager
 * from the API environment, and the other returns its field-control object id.
 */
using blueControlAPI.Helper;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblAufbuchIntervalle")]
    public class AufbuchIntervall : BasicWertemenge, Interface.IHasDataManager<AufbuchIntervall>, Interface.IHasFeldsteuerungObjektId<AufbuchIntervall>
    {
        [Column("intervalltyp")]
        public GlobalEnums.AufbuchIntervalltyp Intervaltyp { get; set; }

        [Column("intervalwertzeit")]
        public int IntervalWertZeit { get; set; }

        [Column("intervalwertwochentage")]
        public GlobalEnums.AufbuchIntervallWochentage IntervalWertWochentage { get; set; }

        #region IDataManager
        /// <summary>
        /// Resolves the specific IAufbuchIntervalleManager service and hands it back typed as the
        /// generic base data manager.
        /// </summary>
        public static blueControlAPI.Interface.DataManager.IBaseDataManager<AufbuchIntervall> GetDataManager(blueControlAPI.Interface.General.IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<blueControlAPI.Interface.DataManager.IAufbuchIntervalleManager>();
        public static DTO.FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => DTO.FeldsteuerungDTO.FeldsteuerungObjektId.AufbuchIntervall;
        #endregion IDataManager
    }
}
