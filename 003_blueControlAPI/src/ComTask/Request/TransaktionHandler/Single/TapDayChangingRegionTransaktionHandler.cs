
namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

/// <summary>
/// Generischer Handler für Transaktionen mit TAP-Regions-DayChangings,
/// erzeugt <see cref="WhComm.Tap.WriteDayChangingCommand"/>
/// </summary>
public class TapDayChangingRegionTransaktionHandler : TapDayChangingTransaktionHandler
{
    /// <summary>
    /// Region holidays use their own transaction type with art 0 and reuse the base request
    /// building.
    /// </summary>
    public override TransaktionsTyp TransaktionsTyp => TransaktionsTyp.DownFeiertagRegion;
    public override int TransaktionArt => 0;
}
