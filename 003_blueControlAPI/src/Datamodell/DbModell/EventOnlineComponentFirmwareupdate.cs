/*
 * Maps tblEventsOnlineComponentFirmwareupdate, a firmware-update detail row linked to its Event by
 * event_id. It stores a typed event code, the first signature bytes, two version groups with the
 * same shape (current and old_), and nullable outcome and abort flags. Because nearly every field
 * is nullable, one row may fill only the fields that apply to its event code. GetDataManager
 * resolves the matching data manager.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
#nullable disable

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblEventsOnlineComponentFirmwareupdate")]
    public class EventOnlineComponentFirmwareupdate : BaseDataFields, IHasDataManager<EventOnlineComponentFirmwareupdate>
    {
        [Column("event_id")]
        public long EventId { get; set; }

        public Event Event { get; set; }

        /// <summary>
        /// Typed with the firmware-update event code enum, unlike the plain int EventCode on Event.
        /// </summary>
        [Column("event_code")]
        public OnlineComponentFirmwareupdateEventCode EventCode { get; set; }

        /// <summary>
        /// MaxLength(8) caps the stored byte array at 8 bytes.
        /// </summary>
        [Column("signature_first_bytes")]
        [MaxLength(8)]
        public byte[] SignatureFirstBytes { get; set; }

        /// <summary>
        /// Major, minor and patch are nullable one by one, so a row can hold a partial version or
        /// none. The old_ group below has the same layout.
        /// </summary>
        [Column("fw_version_major")]
        public int? FirmwareVersionMajor { get; set; }

        [Column("fw_version_minor")]
        public int? FirmwareVersionMinor { get; set; }

        [Column("fw_version_patch")]
        public int? FirmwareVersionPatch { get; set; }

        /// <summary>
        /// MaxLength(4) caps the hash string at four characters; the old hash has the same limit.
        /// </summary>
        [Column("fw_git_hash")]
        [MaxLength(4)]
        public string FirmwareGitHash { get; set; }

        [Column("fw_git_clean")]
        public bool? FirmwareGitClean { get; set; }

        [Column("old_fw_version_major")]
        public int? OldFirmwareVersionMajor { get; set; }

        [Column("old_fw_version_minor")]
        public int? OldFirmwareVersionMinor { get; set; }

        [Column("old_fw_version_patch")]
        public int? OldFirmwareVersionPatch { get; set; }

        [Column("old_fw_git_hash")]
        [MaxLength(4)]
        public string OldFirmwareGitHash { get; set; }

        [Column("old_fw_git_clean")]
        public bool? OldFirmwareGitClean { get; set; }

        /// <summary>
        /// The outcome and abort flags are bool?, so null stays separate from false.
        /// </summary>
        [Column("verification_successful")]
        public bool? VerificationSuccessful { get; set; }

        [Column("installation_started_has_bootload")]
        public bool? InstallationStartedHasBootload { get; set; }

        [Column("aborted_outer_command")]
        public bool? AbortedOuterCommand { get; set; }

        [Column("aborted_error_in_verify_and_prepare")]
        public bool? AbortedErrorInVerifyAndPrepare { get; set; }

        [Column("aborted_error_in_write_bytes")]
        public bool? AbortedErrorInWriteBytes { get; set; }

        [Column("aborted_error_in_init_state")]
        public bool? AbortedErrorInInitState { get; set; }

        /// <summary>
        /// Stored as a nullable int, with null when no status is present.
        /// </summary>
        [Column("error_load_update_continuation_data_status")]
        public int? ErrorLoadUpdateContinuationDataStatus { get; set; }

        /// <summary>
        /// Returns IEventOnlineComponentFirmwareupdateDataManager as the base manager interface.
        /// </summary>
        public static IBaseDataManager<EventOnlineComponentFirmwareupdate> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<IEventOnlineComponentFirmwareupdateDataManager>();
        }
    }
}
