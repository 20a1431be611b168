/*
 * Answers a ZkzEnsureComponentIsOnSystem transaction with one sync request tagged with the
 * transaction id. Its command is built asynchronously by the request factory from the Zkz id, the
 * IstAufAnlage flag and the LanbeNex of all three IO modules.
 */
using blueControlAPI.ComTask.Request.Factory;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Zkz;
using Zkz = blueControlAPI.Datamodell.DbModell.Zkz;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single
{
    public class ZkzEnsureComponentIsOnSystemTransaktionHandler : BaseZkzComTaskSingleTransaktionHandler
    {
        public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.ZkzEnsureComponentIsOnSystem;
        public override int TransaktionArt => 0;

        protected override async Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(IApiEnvironment apiEnvironment, Transaktion transaktion, Zkz zkz, IZkzManager manager, Tuerkomponente tuerkomponente)
        {
            // Modul1, Modul2 and Modul3 are all dereferenced here, so each must be non-null. The
            // factory call is awaited before the request object is created.
            var request = new SyncRequest
            {
                RequestId = (ulong)transaktion.Id,
                EnsureComponentIsOnSystem = await ComTaskZkzSyncRequestFactory.MakeEnsureComponentIsOnSystemCommandAsync(apiEnvironment, zkz.Id, zkz.IstAufAnlage, zkz.Modul1.LanbeNex, zkz.Modul2.LanbeNex, zkz.Modul3.LanbeNex)
            };

            return new ComTaskTransaktionHandlerResult
            {
                SyncRequests = [new ComTaskSyncRequest(request)]
            };
        }
    }
}
