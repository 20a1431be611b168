/*
 * Handles a read-info transaction by returning one Identify sync request for the Zkz, tagged with
 * the transaction id; nothing is loaded and the Zkz id is not read.
 */
using blueControlAPI.ComTask.Request.Factory;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Zkz;
using System.Threading.Tasks;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public class ZkzReadInfoTransaktionHandler : IZkzComTaskSingleTransaktionHandler
{
    public blueControlAPI.Helper.GlobalEnums.TransaktionsTyp TransaktionsTyp => blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.ZkzReadInfo;
    
    public int TransaktionArt => 0;
    
    public Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(
        IApiEnvironment apiEnvironment,
        Datamodell.DbModell.Transaktion transaktion,
        long zkzId)
    {
        SyncRequest syncRequest = new()
        {
            // Note: .Identify has no parameters
            Identify = new IdentifyCommand(),
            RequestId = (ulong) transaktion.Id,
        };
        
        // Wrapped in Task.FromResult because the work is synchronous; the list holds exactly this
        // one request.
        return Task.FromResult(new ComTaskTransaktionHandlerResult()
        {
            SyncRequests = [new ComTaskSyncRequest(syncRequest)]
        });
    }
}
