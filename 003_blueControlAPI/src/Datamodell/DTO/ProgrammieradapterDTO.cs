/*
 * Describes a programming adapter by its uint LanbeNex. It gives the hardware and firmware
 * versions both as text and split into numeric parts, and says whether a firmware update is
 * available.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Datamodell.DTO;

public class ProgrammierAdapterDTO : BaseDataFieldsDTO, IProgrammieradapterVersionInfos
{
    /// <summary>
    /// Values are implicit, from Auswahl = 0 to FirmwareupdateAvailable = 4, so inserting a member
    /// renumbers every later one.
    /// </summary>
    public enum FeldId : ushort
    {
        Auswahl,
        LanbeNex,
        HwVersionTypId,
        FwVersion,
        FirmwareupdateAvailable,
    }

    public uint LanbeNex { get; set; }
    public string HwVersion { get; set; } = string.Empty;
    public int HwVersionSystemId { get; set; }
    public int HwVersionTypId { get; set; }
    public int HwVersionIteration { get; set; }
    public string FwVersion { get; set; } = string.Empty;
    public int FwVersionMajor { get; set; }
    public int FwVersionMinor { get; set; }
    public int FwVersionPatch { get; set; }

    public bool FirmwareupdateAvailable { get; set; }
}
