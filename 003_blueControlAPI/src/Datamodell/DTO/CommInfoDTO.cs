using blueControlAPI.Helper;


namespace blueControlAPI.Datamodell.DTO;


/// <summary>
/// Die Kommunikationsinformationen.
/// </summary>
// ReSharper disable once ClassNeverInstantiated.Global
public record CommInfoDTO
{
    /// <summary>
    /// Die Firmwareversion.
    /// </summary>
    public required string FirmwareVersion { get; set; }


    /// <summary>
    /// Die Verion des Bootloaders.
    /// </summary>
    public required string BootloaderVersion { get; set; }


    /// <summary>
    /// Die Hardwareversion.
    /// </summary>
    public required string HardwareVersion { get; set; }


    /// <summary>
    /// Die WHU-ID.
    /// </summary>
    public uint Lanbenex { get; set; }


    /// <summary>
    /// Die Anlagennummer.
    /// </summary>
    public required string SystemNumber { get; set; }


    /// <summary>
    /// Die Art der Hardware.
    /// </summary>
    public required GlobalEnums.HardwareTyp HardwareType { get; set; }


    /// <summary>
    /// Die Latenz im System in Millisekunden.
    /// </summary>
    public uint LatencyInMilliseconds { get; set; }
}
