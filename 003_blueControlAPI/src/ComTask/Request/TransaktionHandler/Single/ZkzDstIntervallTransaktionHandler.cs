/*
 * Answers a DownUmschalttag transaction by fetching the Zkz's daylight-saving intervals from the
 * manager. It sends them in a single write-dst-interval sync request tagged with the transaction
 * id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Zkz;
using Zkz = blueControlAPI.Datamodell.DbModell.Zkz;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single
{
    public class ZkzDstIntervallTransaktionHandler : BaseZkzComTaskSingleTransaktionHandler
    {
        public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.DownUmschalttag;
        public override int TransaktionArt => 0;

        protected override async Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(IApiEnvironment apiEnvironment, Transaktion transaktion, Zkz zkz, IZkzManager manager, Tuerkomponente tuerkomponente)
        {
            var dstIntervals = await manager.GetDstIntervalsAsync(zkz);

            var syncRequest = new SyncRequest
            {
                WriteDstInterval = new WriteDstIntervalCommand(),
                RequestId = (ulong)transaktion.Id
            };

            // The command is created empty and filled afterwards because the repeated DstInterval
            // field has no setter. An empty result from the manager still sends a command, just
            // with no intervals.
            syncRequest.WriteDstInterval.DstInterval.AddRange(dstIntervals);

            return new ComTaskTransaktionHandlerResult
            {
                SyncRequests = [new ComTaskSyncRequest(syncRequest)]
            };
        }
    }
}
