
namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

/// <summary>
/// Generischer Handler für Transaktionen mit TAP-Sondertags-DayChangings,
/// erzeugt <see cref="WhComm.Tap.WriteDayChangingCommand"/>
/// </summary>
public class TapDayChangingSondertagTransaktionHandler : TapDayChangingTransaktionHandler
{
    /// <summary>
    /// Shares the DownFeiertagSondertag type with the base handler but claims art 80 instead of 60.
    /// </summary>
    public override TransaktionsTyp TransaktionsTyp => TransaktionsTyp.DownFeiertagSondertag;
    public override int TransaktionArt => 80;
}
