/*
 * Records one system info history entry in tblSysteminfoHistorie: a Kennung enum from
 * SysteminfoHistorieDTO, an optional software version and timestamp, and a short text.
 * GetDataManager returns the ISysteminfoHistorieManager service.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblSysteminfoHistorie")]
    public class SysteminfoHistorie : BaseDataFields, IHasDataManager<SysteminfoHistorie>
    {
        /// <summary>
        /// Non-nullable with no initializer, so an entry built without setting it carries the
        /// enum's value 0.
        /// </summary>
        [Column("kennung")]
        public SysteminfoHistorieDTO.Kennungen Kennung { get; set; }

        [Column("version_software")]
        public string? VersionSoftware { get; set; }

        [Column("timestamp_software")]
        public DateTime? TimestampSoftware { get; set; }

        [Column("kurzbeschreibung")]
        public string? Kurzbeschreibung { get; set; }

        public static new IBaseDataManager<SysteminfoHistorie> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<ISysteminfoHistorieManager>();
        }
    }
}
