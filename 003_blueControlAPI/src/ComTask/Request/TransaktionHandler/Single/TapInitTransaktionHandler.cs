/*
 * Answers an InitKomponenteVn transaction with Art 0 by returning one sync request. The request
 * holds an empty InitAllStdList command and the transaction id as RequestId. No data is loaded, so
 * the result is built synchronously and returned through Task.FromResult.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Tap;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

/// <summary>
/// Handler für Transaktionen vom Typ 'InitKomponente', erzeugt <see cref="InitAllStdListCommand"/>
/// </summary>
public class TapInitTransaktionHandler : ITapComTaskSingleTransaktionHandler
{
    public TransaktionsTyp TransaktionsTyp => TransaktionsTyp.InitKomponenteVn;
    public int TransaktionArt => 0;

    public Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync( IApiEnvironment apiEnvironment, Transaktion transaktion, long tuerkomponenteId )
    {
        SyncRequest request = new ()
        { 
            InitAllStdList = new (),

            // Neu hinzugefügt! (Zusammenhang zwischen Requests und Transaktionen)
            RequestId = (ulong)transaktion.Id
        };

        return Task.FromResult( new ComTaskTransaktionHandlerResult()
        {
            SyncRequests = [new ComTaskSyncRequest( request )]
        } );
    }
}
