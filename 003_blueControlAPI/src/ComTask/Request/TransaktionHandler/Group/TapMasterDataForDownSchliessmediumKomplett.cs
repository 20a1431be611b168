/*
 * Builds a complete master-data write request per closing medium for DownSchliessmediumKomplett
 * transactions at a door component. Transactions are grouped by closing medium id. For each medium
 * the worker produces the whole master data in one call from the medium, the highest Aid and the
 * door. Groups with no medium id, or whose medium is not found, are skipped without error, so
 * their transactions get no request.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Tap;
using blueControlAPI.Worker.MasterData;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Group;

public class TapMasterDataForDownSchliessmediumKomplett : ITapComTaskGroupTransaktionHandler {
    public ushort ExecutionOrder => 2;

    public IEnumerable<TransaktionsTyp> TransaktionsTypen =>
        [TransaktionsTyp.DownSchliessmediumKomplett];

    public async Task<IReadOnlyList<ComTaskGroupSyncRequest>> MakeTapSyncRequestForTransaktionenAsync(
        IApiEnvironment apiEnvironment, IReadOnlyList<Transaktion> transaktionen, long tuerkomponenteId) {
        var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
        var tuerkomponente = tuerkomponentenManager.GetByIdWithAktorlist(tuerkomponenteId) ??
                             throw new ObjectNotFound($"{nameof(Tuerkomponente)} {tuerkomponenteId}");
        var identmedienManager = apiEnvironment.ResolveService<ISchliessmedienManager>();
        var masterDataWorker = new MasterDataWorker(apiEnvironment);
        List<ComTaskGroupSyncRequest> groupRequests = [];
        foreach (var transaktionenDesIdentmediums in transaktionen.GroupBy(transaktion =>
                     transaktion.SchliessmediumId)) {
            if (!transaktionenDesIdentmediums.Key.HasValue)
                continue;

            var identmedium =
                identmedienManager.GetByIdWithAllFkReferences(transaktionenDesIdentmediums.Key.Value);
            if (identmedium == null) continue;

            // The Aid sent is the larger of the group's newest transaction Aid and the medium's
            // own AId. For example, transactions with Aid 4 and 6 on a medium with AId 8 give 8.
            var maxAId = Math.Max(transaktionenDesIdentmediums.Max(transaktion => transaktion.Aid), identmedium.AId);
            MasterData masterData =
                await masterDataWorker.GetIdentmediumMasterDataKomplettAsync(identmedium, maxAId, tuerkomponente);
            var request = new SyncRequest() {
                WriteMasterData = new WriteMasterDataCommand { MasterData = masterData }
            };

            // Each request carries every transaction of its medium's group.
            var groupRequest =
                new ComTaskGroupSyncRequest(new ComTaskSyncRequest(request),
                    transaktionenDesIdentmediums.AsReadOnlyCollection());
            groupRequests.Add(groupRequest);
        }

        return groupRequests;
    }
}
