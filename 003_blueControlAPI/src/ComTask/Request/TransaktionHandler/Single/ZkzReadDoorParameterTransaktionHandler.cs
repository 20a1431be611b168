/*
 * Answers a read-component transaction for a Zkz with a single ReadDoorParameter sync request that
 * has no arguments and carries the transaction id as its RequestId; neither the environment nor
 * the Zkz id is used.
 */
using blueControlAPI.ComTask.Request.Factory;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Zkz;
using System.Threading.Tasks;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public class ZkzReadDoorParameterTransaktionHandler : IZkzComTaskSingleTransaktionHandler
{
    public blueControlAPI.Helper.GlobalEnums.TransaktionsTyp TransaktionsTyp => blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.ReadKomponenteVn;
    
    public int TransaktionArt => 0;
    
    public Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(IApiEnvironment apiEnvironment, Datamodell.DbModell.Transaktion transaktion, long zkzId)
    {
        SyncRequest syncRequest = new()
        {
            ReadDoorParameter = new ReadDoorParameterCommand(),
            RequestId = (ulong) transaktion.Id,
        };

        // Returned as an already completed task because nothing here is awaited.
        return Task.FromResult(new ComTaskTransaktionHandlerResult()
        {
            SyncRequests = [new ComTaskSyncRequest(syncRequest)]
        });
    }
}
