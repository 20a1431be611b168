/*
 * Holds installation-wide system data in tblSystemdaten: a system number, the SQL Server version
 * and edition, a container flag, two values marked with the Encrypted attribute, and a counter.
 * The static methods return the ISystemdatenManager service and the Systemdaten field-control id.
 */
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Helper.DbColumnEncryption.Attribute;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Datamodell.DTO;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblSystemdaten")]
    public class Systemdaten : BaseDataFields, IHasDataManager<Systemdaten>, IHasFeldsteuerungObjektId<Systemdaten>
    {
        [Column("systemnummer")]
        public string? Systemnummer { get; set; }

        [Column("version_sqlserver")]
        public string? VersionSqlServer { get; set; }

        [Column("edition_sqlserver")]
        public string? EditionSqlServer { get; set; }

        [Column("container_in_use")]
        public bool? ContainerInUse { get; set; }

        /// <summary>
        /// [Encrypted] comes from the DbColumnEncryption helper namespace and is applied to both
        /// protected columns, which are typed as strings rather than DateTime or version types.
        /// </summary>
        [Column("installation_time_protected")]
        [Encrypted]
        public string? InstallationTimeProtected { get; set; }

        [Column("last_licensed_version_protected")]
        [Encrypted]
        public string? LastLicensedVersionProtected { get; set; }

        /// <summary>
        /// A non-nullable int that starts at 0; in this class FeldAenderungIgnorieren is set on
        /// this column only.
        /// </summary>
        [Column("fremdidentmedien_id_counter")]
        [FeldAenderungIgnorieren]
        public int FremdidentmedienIdCounter { get; set; }

        public static new IBaseDataManager<Systemdaten> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<ISystemdatenManager>();
        }

        public static new FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            return FeldsteuerungDTO.FeldsteuerungObjektId.Systemdaten;
        }
    }
}
