/*
 * Handles a touch terminal removal transaction by returning one Tap sync request with a
 * RemovePinTerminal command, with ResetToRohlingAnlage set to false. The handler reads neither the
 * database nor the transaction data, and it uses only the transaction id as the request id. The
 * result is already complete, so it is wrapped with Task.FromResult.
 */
using blueControlAPI.Helper;
using blueControlAPI.Interface.General;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.WhComm.Tap;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single
{
    public class TapTouchTerminalRemoveTransaktionHandler : BaseTuerkomponenteTapComTaskSingleTransaktionHandler
    {
        public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.TouchTerminalRemove;
        public override int TransaktionArt => 0;

        protected override Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync(
            IApiEnvironment apiEnvironment, Transaktion transaktion, Tuerkomponente tuerkomponente, ITuerkomponentenManager manager)
        {
            SyncRequest tapSyncRequestMessage = new()
            {
                RemovePinTerminal = new RemovePinTerminalCommand
                {
                    ResetToRohlingAnlage = false
                },
                RequestId = (ulong)transaktion.Id
            };

            return Task.FromResult(new ComTaskTransaktionHandlerResult
            {
                SyncRequests = [new ComTaskSyncRequest(tapSyncRequestMessage)]
            });
        }
    }
}
