/*
 * Hardware version given as system id, type id and iteration, and firmware as major, minor and
 * patch, plus a FirmwareupdateAvailable flag.
 */
namespace blueControlAPI.Datamodell.DbModell;

public interface IProgrammieradapterVersionInfos
{
    int HwVersionSystemId { get; set; }
    int HwVersionTypId { get; set; }
    int HwVersionIteration { get; set; }
    int FwVersionMajor { get; set; }
    int FwVersionMinor { get; set; }
    int FwVersionPatch { get; set; }
    bool FirmwareupdateAvailable { get; set; }
}
