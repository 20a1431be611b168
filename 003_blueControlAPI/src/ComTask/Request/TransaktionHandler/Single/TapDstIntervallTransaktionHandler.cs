/*
 * Sends the DST intervals of a Tuerkomponente to the TAP. The manager computes them synchronously,
 * and they are added to a WriteDstInterval command in one sync request tagged with the transaction
 * id. The result is returned through Task.FromResult.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Tap;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

/// <summary>
/// Handler für Transaktionen mit TAP-DST-Interval,
/// erzeugt <see cref="WriteDstIntervalCommand"/>
/// (DTO: <see cref="blueControlAPI.Datamodell.DTO.DstIntervalDTO"/>)
/// </summary>
public class TapDstIntervallTransaktionHandler : BaseTuerkomponenteTapComTaskSingleTransaktionHandler
{
    /// <summary>
    /// This handler matches DownUmschalttag transactions with Art 0 on Tuerkomponente components.
    /// </summary>
    public override TransaktionsTyp TransaktionsTyp => TransaktionsTyp.DownUmschalttag;
    public override int TransaktionArt => 0;

    protected override Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync( IApiEnvironment apiEnvironment, Transaktion transaktion, Tuerkomponente tuerkomponente, ITuerkomponentenManager manager )
    {
        // GetDstIntervals takes the whole Tuerkomponente rather than its id, unlike the calendar
        // and DFG lookups.
        var dstIntervals = manager.GetDstIntervals( tuerkomponente );

        var syncRequest = new SyncRequest()
        {
            WriteDstInterval = new()
            {
                DstInterval = { dstIntervals }
            },

            // Neu hinzugefügt! (Zusammenhang zwischen Requests und Transaktionen)
            RequestId = (ulong)transaktion.Id
        };

        return Task.FromResult( new ComTaskTransaktionHandlerResult()
        {
            SyncRequests = [new ComTaskSyncRequest( syncRequest )]
        } );
    }
}
