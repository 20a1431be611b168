/*
 * Holds the data of one firmware update event: the event code, the leading signature bytes, the
 * new and old firmware versions with their git hash and clean flag, and the verification,
 * installation and abort outcomes.
 */
using System.ComponentModel.DataAnnotations;
namespace blueControlAPI.Datamodell.DTO;

public class EventOnlineComponentFirmwareupdateDTO : BaseDataFieldsDTO
{
    public EventDTO Event;

    public long EventId { get; set; }
    /// <summary>
    /// EventCode here is an enum, unlike EventDTO's int code.
    /// </summary>
    public OnlineComponentFirmwareupdateEventCode EventCode { get; set; }
    /// <summary>
    /// Has no default, so it stays null until it is set.
    /// </summary>
    public byte[] SignatureFirstBytes { get; set; }
    /// <summary>
    /// Every version and outcome field is nullable, so a value that was not reported stays null
    /// instead of reading as 0 or false.
    /// </summary>
    public int? FirmwareVersionMajor { get; set; }
    public int? FirmwareVersionMinor { get; set; }
    public int? FirmwareVersionPatch { get; set; }
    public string? FirmwareGitHash { get; set; }
    public bool? FirmwareGitClean { get; set; }
    /// <summary>
    /// The Old prefix gives the same version fields a second time, one set for each side of the
    /// update.
    /// </summary>
    public int? OldFirmwareVersionMajor { get; set; }
    public int? OldFirmwareVersionMinor { get; set; }
    public int? OldFirmwareVersionPatch { get; set; }
    public string? OldFirmwareGitHash { get; set; }
    public bool? OldFirmwareGitClean { get; set; }
    public bool? VerificationSuccessful { get; set; }
    public bool? InstallationStartedHasBootload { get; set; }
    public bool? AbortedOuterCommand { get; set; }
    public bool? AbortedErrorInVerifyAndPrepare { get; set; }
    public bool? AbortedErrorInWriteBytes { get; set; }
    public bool? AbortedErrorInInitState { get; set; }
    public int? ErrorLoadUpdateContinuationDataStatus { get; set; }
}
