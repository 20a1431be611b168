/*
 * Answers a ZkzBackupConfig transaction with one sync request that carries an empty
 * read-backup-data command and is tagged with the transaction id. The handler implements the
 * interface directly rather than the base class, so it receives only the Zkz id, which it leaves
 * unused, and it performs no lookups.
 */
using blueControlAPI.Helper;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Zkz;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single
{
    public class ZkzBackupConfigTransaktionHandler : IZkzComTaskSingleTransaktionHandler
    {
        public GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.ZkzBackupConfig;
        public int TransaktionArt => 0;

        public Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(IApiEnvironment apiEnvironment, Datamodell.DbModell.Transaktion transaktion, long zkzId)
        {
            var syncRequests = new SyncRequest
            {
                RequestId = (ulong)transaktion.Id,
                ReadBackupData = new ReadBackupDataCommand()
            };

            return Task.FromResult(new ComTaskTransaktionHandlerResult
            {
                SyncRequests = [new ComTaskSyncRequest(syncRequests)]
            });
        }
    }
}
