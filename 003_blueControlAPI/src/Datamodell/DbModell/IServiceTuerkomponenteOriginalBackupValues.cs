using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.DbModell;

/// <summary>
/// These are backup values for a door component under service. Only LanbeNex, Produktname, ProduktTyp
/// and BatterieTypUpdateTiming are non-nullable, so those must always be filled.
/// </summary>
public interface IServiceTuerkomponenteOriginalBackupValues
{
    long LanbeNex { get; set; }
    string? Zusatzkennung { get; set; }
    string Produktname { get; set; }
    string ProduktTyp { get; set; }
    string? Sonderausfuehrung { get; set; }
    int? Laengea { get; set; }
    int? Laengeb { get; set; }
    string? Faerbung { get; set; }
    bool? MitBatteriemanagement { get; set; }
    long? BatterietypId { get; set; }
    /// <summary>
    /// This is held beside BatterietypId so a pending battery type change can be stored next to the
    /// current one.
    /// </summary>
    long? NeueBatterietypId { get; set; }
    TuerkomponenteDTO.BatterieTypUpdateTimings BatterieTypUpdateTiming { get; set; }
    string? Bootloaderversion { get; set; }
    string? Firmwareversion { get; set; }
    string? Hardwareversion { get; set; }
    bool? MitAnbindungSteuereinheit { get; set; }
    /// <summary>
    /// These control-unit fields come as a set and go together with MitAnbindungSteuereinheit.
    /// </summary>
    long? LanbeNexSteuereinheit { get; set; }
    string? BootloaderversionSteuereinheit { get; set; }
    string? FirmwareversionSteuereinheit { get; set; }
    string? HardwareversionSteuereinheit { get; set; }
}
