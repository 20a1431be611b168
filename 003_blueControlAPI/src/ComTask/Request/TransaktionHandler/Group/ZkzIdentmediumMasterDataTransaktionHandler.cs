/*
 * Turns transactions that name a Schliessmedium into ZKZ master-data write requests, one per
 * medium. Only transactions with a medium id count, and they are grouped by that id. For each
 * medium, master data is built with the ZKZ's time zone and PIN support, and then the actor list
 * is appended. The ZKZ, its actors and the time zone are loaded once and reused for every medium.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.ComTask.Request;
using blueControlAPI.Worker;
using blueControlAPI.Worker.MasterData;
using blueControlAPI.WhComm.Zkz;
using Zkz = blueControlAPI.Datamodell.DbModell.Zkz;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Group
{
  public class ZkzIdentmediumMasterDataTransaktionHandler : IZkzComTaskGroupTransaktionHandler
  {
    public ushort ExecutionOrder => 1;

    public IEnumerable<TransaktionsTyp> TransaktionsTypen => [TransaktionsTyp.DownSchliessmediumKomplett, TransaktionsTyp.DownSchliessmedium, TransaktionsTyp.DownBerechtigungIdentmedium, TransaktionsTyp.DownBerechtigung];

    public async Task<IReadOnlyList<ComTaskGroupSyncRequest>> MakeZkzSyncRequestForTransaktionenAsync(
      IApiEnvironment apiEnvironment,
      IReadOnlyList<Transaktion> transaktionen,
      long zkzId)
    {
      var transaktionenList = transaktionen.Where(t => t.SchliessmediumId.HasValue).ToList();
      if (transaktionenList.Count < 1)
      {
        return [];
      }

      var zkzManager = apiEnvironment.ResolveService<Interface.DataManager.IZkzManager>();
      // A missing ZKZ throws ObjectIsNull, and a medium id with no stored medium later throws
      // SchliessmediumNotFoundInDb, so one bad id ends the whole call.
      Zkz zkz = await zkzManager.GetByIdAsync(zkzId) ?? throw new ObjectIsNull();
      var zkzAktoren = await zkzManager.GetAktorenAsync(zkzId);

      var fw = zkz.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet();
      // An unknown firmware version means no PIN support; otherwise the version triplet must reach
      // the TouchTerminalWorker minimum.
      bool isPinSupported = fw is not null && fw >= TouchTerminalWorker.MinimumZkzFirmwareVersionForTouchTerminalPinFunktion;

      var timeZoneHelper = apiEnvironment.ResolveService<Interface.Helper.ITimeZoneHelper>();
      TimeZoneInfo timeZone = await timeZoneHelper.GetRelatedTimeZoneAsync(zkz.StandortId);

      // For example, transactions for media 7, 7 and 9 give two requests, the first carrying both
      // transactions for medium 7.
      var schliessmediumIdgroups = transaktionenList.GroupBy(t => t.SchliessmediumId!.Value);

      var identmedienManager = apiEnvironment.ResolveService<Interface.DataManager.ISchliessmedienManager>();

      var masterDataWorker = new MasterDataWorker(apiEnvironment);
      var groupRequests = new List<ComTaskGroupSyncRequest>();
      foreach (var identmediumTransaktionenGroup in schliessmediumIdgroups)
      {
        var identmedium = await identmedienManager.GetByIdAsync(identmediumTransaktionenGroup.Key) ?? throw new SchliessmediumNotFoundInDb();

        await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(identmedium, im => im.AufbuchIntervall);

        var request = new SyncRequest
        {
          WriteMasterData = new WriteMasterDataCommand
          {
            MasterData = masterDataWorker.GetZkzMasterDataWithoutAktorenList(identmedium, timeZone, isPinSupported)
          }
        };

        // The actor list is built separately, from the ZKZ's actors and this medium, then appended
        // to the master data already in the request.
        var aktoren = await masterDataWorker.GetZkzAktorenListAsync(identmedium, zkzAktoren, timeZone);
        request.WriteMasterData.MasterData.AktorenList.AddRange(aktoren);

        var groupRequest = new ComTaskGroupSyncRequest(new ComTaskSyncRequest(request), [.. identmediumTransaktionenGroup]);

        groupRequests.Add(groupRequest);
      }

      return groupRequests;
    }
  }
}
