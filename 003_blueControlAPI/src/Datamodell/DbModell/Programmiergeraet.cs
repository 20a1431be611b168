/*
 * Maps Programmiergeraet records onto table tblProgrammiergeraet, with BaseDataFields supplying
 * the shared fields. Besides name, notes, PIN settings and modes, it holds hardware and firmware
 * version parts for a Linux side and a frontend side. Two static methods tie the type to its
 * manager, resolved from an IApiEnvironment, and to its FeldsteuerungObjektId, so code holding
 * only the type can reach both.
 */
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using static blueControlAPI.Datamodell.DTO.ProgrammiergeraetDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    //CodeComment NotLocalized
    [Table("tblProgrammiergeraet")]
    public class Programmiergeraet : BaseDataFields, IProgrammiergeraetVersionInfos, IHasBezeichnung, IHasDataManager<Programmiergeraet>, IHasFeldsteuerungObjektId<Programmiergeraet>
    {
        /// <summary>
        /// Required, and it starts as an empty string, so a new instance already holds a non-null
        /// name.
        /// </summary>
        [Column("bezeichnung"), Required]
        public string Bezeichnung { get; set; } = "";

        [Column("lanbenex")]
        public long LanbeNex { get; set; }

        [Column("anlagenuebergreifend")]
        public bool Anlagenuebergreifend { get; set; }

        [Column("bemerkungen")]
        //CodeComment NotLocalized
        public string Bemerkungen { get; set; } = "";

        /// <summary>
        /// Validation attributes: a PIN that is set must be 4 to 10 characters long.
        /// </summary>
        [MinLength(4), MaxLength(10)]
        [Column("pin")]
        public string Pin { get; set; }

        [Column("mitPinSichern")]
        public bool MitPinSichern { get; set; }

        [Column("uhrzeitStellenAuthentication")]
        public UhrzeitStellenAuthenticationType UhrzeitStellenAuthenticationCbNr { get; set; }

        [Column("data_privacy_active")]
        public bool DataPrivacyActive { get; set; }

        [Column("ereignismode")]
        public ProgrammiergeraetEreignismode EreignismodeCbNr { get; set; }

        [Column("last_battery_values_write_bcs_version")]
        public string LastBatteryValuesWriteBcsVersion { get; set; }

        /// <summary>
        /// This and the next eleven int columns hold version parts: hardware system, type and
        /// iteration, then firmware major, minor and patch, first for the Linux side and then for
        /// the frontend side.
        /// </summary>
        [Column("linux_hw_version_system_id")]
        public int LinuxHwVersionSystemId { get; set; }

        [Column("linux_hw_version_typ_id")]
        public int LinuxHwVersionTypId { get; set; }

        [Column("linux_hw_version_iteration")]
        public int LinuxHwVersionIteration { get; set; }

        [Column("linux_fw_version_major")]
        public int LinuxFwVersionMajor { get; set; }

        [Column("linux_fw_version_minor")]
        public int LinuxFwVersionMinor { get; set; }

        [Column("linux_fw_version_patch")]
        public int LinuxFwVersionPatch { get; set; }

        [Column("frontend_hw_version_system_id")]
        public int FrontendHwVersionSystemId { get; set; }

        [Column("frontend_hw_version_typ_id")]
        public int FrontendHwVersionTypId { get; set; }

        [Column("frontend_hw_version_iteration")]
        public int FrontendHwVersionIteration { get; set; }

        [Column("frontend_fw_version_major")]
        public int FrontendFwVersionMajor { get; set; }

        [Column("frontend_fw_version_minor")]
        public int FrontendFwVersionMinor { get; set; }

        [Column("frontend_fw_version_patch")]
        public int FrontendFwVersionPatch { get; set; }

        [Column("firmwareupdate_available")]
        public bool FirmwareupdateAvailable { get; set; }

        /// <summary>
        /// Starts at DateTime.MinValue, so before any update it compares as earlier than every real
        /// date.
        /// </summary>
        [Column("lastdstintervalupdate")]
        public DateTime LastDstIntervalUpdate { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Static, so it is called on the type; it asks the environment for the
        /// IProgrammiergeraeteManager service and returns it as the base manager for this entity.
        /// </summary>
        public static IBaseDataManager<Programmiergeraet> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IProgrammiergeraeteManager>();

        /// <summary>
        /// Returns the fixed Programmiergeraet member for this type.
        /// </summary>
        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => FeldsteuerungObjektId.Programmiergeraet;
    }
}
