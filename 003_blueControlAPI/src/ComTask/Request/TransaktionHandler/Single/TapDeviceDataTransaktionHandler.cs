/*
 * Loads the TAP device data for a Tuerkomponente asynchronously from the manager. It returns the
 * data as one WriteDeviceData sync request whose RequestId is the transaction id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using tap = blueControlAPI.WhComm.Tap;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

/// <summary>
/// Handler für Transaktionen mit TAP-Geräte-Daten,
/// erzeugt <see cref="tap.WriteDeviceDataCommand"/>
/// </summary>
public class TapDeviceDataTransaktionHandler : BaseTuerkomponenteTapComTaskSingleTransaktionHandler
{
    /// <summary>
    /// Typ DownTapDeviceData with Art 0 decides, through the shared CanHandle rule, which
    /// transactions reach this handler.
    /// </summary>
    public override TransaktionsTyp TransaktionsTyp => TransaktionsTyp.DownTapDeviceData;
    public override int TransaktionArt => 0;

    protected override async Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync( IApiEnvironment apiEnvironment, Transaktion transaktion, Tuerkomponente tuerkomponente, ITuerkomponentenManager manager )
    {
        var tapDeviceData = await manager.GetTapDeviceDataAsync( tuerkomponente );

        // The tap alias refers to blueControlAPI.WhComm.Tap, the namespace that the other handlers
        // import directly.
        var syncRequest = new tap.SyncRequest()
        {
            WriteDeviceData = new tap.WriteDeviceDataCommand() { DeviceData = tapDeviceData },
            RequestId = (ulong)transaktion.Id
        };

        return new ComTaskTransaktionHandlerResult() { SyncRequests = [new ComTaskSyncRequest( syncRequest )] };
    }
}
