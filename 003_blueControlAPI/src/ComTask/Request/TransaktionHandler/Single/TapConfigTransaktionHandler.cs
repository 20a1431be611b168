/*
 * Produces one sync request that writes the TAP app configuration of a Tuerkomponente. The
 * Tuerkomponente and its manager arrive from the base class, and the manager builds the AppConfig
 * synchronously. The config is wrapped in a WriteAppConfig command whose RequestId is the
 * transaction id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Tap;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

/// <summary>
/// Handler für Transaktionen mit TAP-App-Config,
/// erzeugt <see cref="WriteAppConfigCommand"/>
/// </summary>
public class TapConfigTransaktionHandler : BaseTuerkomponenteTapComTaskSingleTransaktionHandler
{
    public override TransaktionsTyp TransaktionsTyp => TransaktionsTyp.DownTapConfig;
    public override int TransaktionArt => 0;

    protected override Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync( IApiEnvironment apiEnvironment, Transaktion transaktion, Tuerkomponente tuerkomponente, ITuerkomponentenManager manager )
    {
        AppConfig cfg = manager.GetTapConfig( tuerkomponente );

        SyncRequest request = new ()
        {
            WriteAppConfig = new()
            {
                AppConfig = cfg
            },

            // Neu hinzugefügt! (Zusammenhang zwischen Requests und Transaktionen)
            RequestId = (ulong)transaktion.Id
        };

        // Nothing here is awaited, so the finished result is wrapped with Task.FromResult to meet
        // the Task-returning signature.
        return Task.FromResult( new ComTaskTransaktionHandlerResult()
        {
            SyncRequests = [new ComTaskSyncRequest( request )]
        } );
    }
}
