/*
 * Prepares a main-module replacement for a Zkz by replaying its stored configuration backup. It
 * loads the Zkz, stops if there is no backup, and returns two sync requests in order: first one
 * that checks the three module components by their LanbeNex ids, then one that writes the backup
 * data.
 */
using System;
using blueControlAPI.ComTask.Request.Factory;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Zkz;
using Zkz = blueControlAPI.Datamodell.DbModell.Zkz;
using System.Threading.Tasks;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public class ZkzReplaceMainModuleTransaktionHandler : IZkzComTaskSingleTransaktionHandler
{
    public blueControlAPI.Helper.GlobalEnums.TransaktionsTyp TransaktionsTyp => blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.ZkzReplaceMainModule;
    
    public int TransaktionArt => 0;
    
    public async Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(
        IApiEnvironment apiEnvironment,
        Datamodell.DbModell.Transaktion transaktion,
        long zkzId)
    {
        IZkzManager manager = apiEnvironment.ResolveService<IZkzManager>();
        // An unknown id throws ObjectNotFound, so no requests are ever built for a missing Zkz.
        Zkz zkz = await manager.GetByIdAsync(zkzId, true) ??
                  throw new ObjectNotFound($"{nameof(Zkz)} {zkzId}");
        
        // Null, empty and whitespace-only backup data all count as no backup and abort with
        // ZkzHasNoConfigBackup before any request is built.
        if (string.IsNullOrWhiteSpace(zkz.ConfigBackup.Data))
        {
            throw new ZkzHasNoConfigBackup();
        }

        // This first request has no RequestId; only the backup write below carries the transaction
        // id.
        SyncRequest ensureComponentIsOnSystemSyncRequest = new()
        {
            // EFW-165: Tasks 3.1. "Ist ein MLV in Zkz angeschlossen?" and 3.2. "Ist ein MLA in Zkz angeschlossen?"
            EnsureComponentIsOnSystem = await ComTaskZkzSyncRequestFactory.MakeEnsureComponentIsOnSystemCommandAsync(
                apiEnvironment,
                zkz.Id,
                withLanbenexInformation: true,
                zkz.Modul1.LanbeNex, // MLE
                zkz.Modul2.LanbeNex, // MLV
                zkz.Modul3.LanbeNex // MLA
            ),
        };
        
        SyncRequest writeBackupDataSyncRequest = new()
        {
            RequestId = (ulong) transaktion.Id, 
            WriteBackupData = new WriteBackupDataCommand
            {
                BackupData = zkz.ConfigBackup.Data,
            }
        };
        
        // The requests are handed over in list order, so the component check comes before the
        // backup write.
        return new ComTaskTransaktionHandlerResult
        {
            SyncRequests = [
                new ComTaskSyncRequest(ensureComponentIsOnSystemSyncRequest),
                new ComTaskSyncRequest(writeBackupDataSyncRequest),
            ]
        };
    }
}
