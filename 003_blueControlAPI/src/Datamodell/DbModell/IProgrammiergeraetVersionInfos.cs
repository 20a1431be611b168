/*
 * Contract for an object carrying two parallel groups of settable integer version fields, Linux
 * and Frontend. Each group has a hardware triple (system id, type id, iteration) and a firmware
 * major, minor and patch triple, plus a flag for an available firmware update.
 */
namespace blueControlAPI.Datamodell.DbModell;

public interface IProgrammiergeraetVersionInfos
{
    int LinuxHwVersionSystemId { get; set; }
    int LinuxHwVersionTypId { get; set; }
    int LinuxHwVersionIteration { get; set; }
    int LinuxFwVersionMajor { get; set; }
    int LinuxFwVersionMinor { get; set; }
    int LinuxFwVersionPatch { get; set; }
    int FrontendHwVersionSystemId { get; set; }
    int FrontendHwVersionTypId { get; set; }
    int FrontendHwVersionIteration { get; set; }
    int FrontendFwVersionMajor { get; set; }
    int FrontendFwVersionMinor { get; set; }
    int FrontendFwVersionPatch { get; set; }
    bool FirmwareupdateAvailable { get; set; }
}
