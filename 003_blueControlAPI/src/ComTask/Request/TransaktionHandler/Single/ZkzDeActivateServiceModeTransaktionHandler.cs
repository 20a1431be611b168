/*
 * Turns a ZkzDeActivateServiceMode transaction into one sync request that either switches service
 * mode on until a given instant or switches it off. The transaction data decides which: a
 * round-trip timestamp activates service mode until that moment, while empty data or the literal
 * "deactivate" sends the command with no end time.
 */
using blueControlAPI.Helper;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Zkz;
using Google.Protobuf.WellKnownTypes;
using System.Globalization;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single
{
    public class ZkzDeActivateServiceModeTransaktionHandler : BaseZkzComTaskSingleTransaktionHandler
    {
        public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.ZkzDeActivateServiceMode;
        public override int TransaktionArt => 0;
        protected override Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(IApiEnvironment apiEnvironment, Datamodell.DbModell.Transaktion transaktion, Datamodell.DbModell.Zkz zkz, Interface.DataManager.IZkzManager manager, Datamodell.DbModell.Tuerkomponente tuerkomponente)
        {
            // Null, empty or "deactivate" yields false. Any other text counts as an activation and
            // must parse as a date.
            var isActivate = !string.IsNullOrEmpty(transaktion.Daten) && transaktion.Daten != "deactivate"; // deactivate if no date is set

            // ParseExact with format "O" throws a FormatException for any non-empty text that is
            // not a round-trip timestamp, so malformed data fails the handler instead of
            // deactivating service mode.
            var syncRequests = new SyncRequest
            {
                RequestId = (ulong)transaktion.Id,
                ActivateServiceMode = new ActivateServiceModeCommand
                {
                    ActiveUntil = isActivate ? global::Google.Protobuf.WellKnownTypes.Timestamp.FromDateTimeOffset(DateTimeOffset.ParseExact(transaktion.Daten, "O", CultureInfo.InvariantCulture)) : null
                }
            };

            return Task.FromResult(new ComTaskTransaktionHandlerResult
            {
                SyncRequests = [new ComTaskSyncRequest(syncRequests)]
            });
        }
    }
}
