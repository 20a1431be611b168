/*
 * Builds firmware update requests for a Zkz and up to three of its add-on modules when a firmware
 * update transaction arrives for the Zkz itself. For each unit with both a hardware and a firmware
 * version, GetFirmwareupdateToInstall parses the two strings and asks the firmware update manager
 * which update to install, optionally steered by an update id carried in the transaction data.
 * Each update found becomes one sync request, collected in the order Modul3, Modul2, Modul1, then
 * the main unit. With no request the transaction is marked finished at once, and with exactly one
 * request that request carries the transaction id.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.Collections.Generic;
using System.Threading.Tasks;
using blueControlAPI.ComTask.Request.Factory;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public partial class ZkzFirmwareupdateTransaktionHandler : BaseZkzComTaskSingleTransaktionHandler
{
    /// <summary>
    /// Not read directly here; the LoggerMessage source generator uses this ILogger field to
    /// implement the partial logging method at the end of the class.
    /// </summary>
    private readonly ILogger<ZkzFirmwareupdateTransaktionHandler> _logger;
    
    public ZkzFirmwareupdateTransaktionHandler(ILogger<ZkzFirmwareupdateTransaktionHandler> logger)
    {
        _logger = logger;
    }
    
    public override GlobalEnums.TransaktionsTyp TransaktionsTyp =>
        GlobalEnums.TransaktionsTyp.FirmwareupdateVn;

    public override int TransaktionArt => 0;

    /// <summary>
    /// Accepts a transaction only when the base checks pass, the component is a Zkz and the
    /// transaction has no AktorId, so transactions aimed at an Aktor or at other component types go
    /// elsewhere. A null component is rejected because its null Type does not equal Zkz.
    /// </summary>
    public override bool CanHandle(Transaktion transaktion, ComTaskComponent? component)
    {
        if (!base.CanHandle(transaktion, component))
        {
            return false;
        }

        if (component?.Type == ComTaskComponentType.Zkz)
        {
            return transaktion.AktorId == null;
        }
        
        return false;
    }
    
    protected override Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(
        IApiEnvironment apiEnvironment,
        Transaktion transaktion,
        Zkz? zkz,
        IZkzManager manager,
        Tuerkomponente? tuerkomponente)
    {
        // Resolved once and shared by all four lookups below.
        IFirmwareupdatesManager firmwareupdatesManager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();
        
        // A capacity of 4 matches the most requests this method can add: one for each of the three
        // modules plus one for the main unit.
        List<ComTaskSyncRequest> syncRequests = new(capacity: 4);
        
        // Note: transaktion.Daten may contain a preferred Firmwareupdate ID
        long? preferredFirmwareupdateId = long.TryParse(transaktion.Daten, out var id) ? id : null;
        
        // Modul3 is only considered when AusfuehrungCbNr is at least DreiZusatzmodule, and it needs a LanbeNex,
        // because that id addresses the module in the request.
        if (zkz is { AusfuehrungCbNr: >= ZkzDTO.Ausfuehrung.DreiZusatzmodule } 
            && zkz.Modul3 is { LanbeNex: not null }
            && !string.IsNullOrEmpty(zkz.Modul3.Hardwareversion)
            && !string.IsNullOrEmpty(zkz.Modul3.Firmwareversion))
        {
            // Throws if either version string does not parse, which abandons the whole
            // transaction, including any requests already collected. Preferred id example: Daten
            // "42" passes 42, while null, "" or "abc" pass null.
            Firmwareupdate? firmwareupdate = GetFirmwareupdateToInstall(
                firmwareupdatesManager,
                zkz.Modul3.Hardwareversion,
                zkz.Modul3.Firmwareversion,
                preferredFirmwareupdateId);
            
            if (firmwareupdate is not null)
            {
                // LanbeNex.Value cannot throw here because the condition above required LanbeNex
                // to be non-null.
                ComTaskSyncRequest syncRequest = ComTaskZkzSyncRequestFactory.MakeUpdateFirmwareRequest(zkz.Modul3.LanbeNex.Value, firmwareupdate.Updatedaten);
                syncRequests.Add(syncRequest);
            }
        }
        
        // Modul2 is considered from AusfuehrungCbNr ZweiZusatzmodule upward.
        if (zkz is { AusfuehrungCbNr: >= ZkzDTO.Ausfuehrung.ZweiZusatzmodule } 
            && zkz.Modul2 is { LanbeNex: not null }
            && !string.IsNullOrEmpty(zkz.Modul2.Hardwareversion) 
            && !string.IsNullOrEmpty(zkz.Modul2.Firmwareversion))
        {
            // Each module is checked on its own, so a missing version string or LanbeNex on one
            // module skips only that module and not the others.
            Firmwareupdate? firmwareupdate = GetFirmwareupdateToInstall(
                firmwareupdatesManager,
                zkz.Modul2.Hardwareversion,
                zkz.Modul2.Firmwareversion,
                preferredFirmwareupdateId);
            
            if (firmwareupdate is not null)
            {
                ComTaskSyncRequest syncRequest = ComTaskZkzSyncRequestFactory.MakeUpdateFirmwareRequest(zkz.Modul2.LanbeNex.Value, firmwareupdate.Updatedaten);
                syncRequests.Add(syncRequest);
            }
        }
        
        // Modul1 is considered from AusfuehrungCbNr EinZusatzmodul upward, so a Zkz with
        // NurHauptmodul gets at most the main unit update.
        if (zkz is { AusfuehrungCbNr: >= ZkzDTO.Ausfuehrung.EinZusatzmodul } 
            && zkz.Modul1 is { LanbeNex: not null }
            && !string.IsNullOrEmpty(zkz.Modul1.Hardwareversion) 
            && !string.IsNullOrEmpty(zkz.Modul1.Firmwareversion))
        {
            Firmwareupdate? firmwareupdate = GetFirmwareupdateToInstall(
                firmwareupdatesManager,
                zkz.Modul1.Hardwareversion,
                zkz.Modul1.Firmwareversion,
                preferredFirmwareupdateId);
            
            if (firmwareupdate is not null)
            {
                ComTaskSyncRequest syncRequest = ComTaskZkzSyncRequestFactory.MakeUpdateFirmwareRequest(zkz.Modul1.LanbeNex.Value, firmwareupdate.Updatedaten);
                syncRequests.Add(syncRequest);
            }
        }
        
        // The main unit has no Ausfuehrung or LanbeNex condition; only its two version strings
        // must be non-empty.
        if (!string.IsNullOrEmpty(zkz.Hardwareversion) && !string.IsNullOrEmpty(zkz.Firmwareversion))
        {
            Firmwareupdate? firmwareupdate = GetFirmwareupdateToInstall(
                firmwareupdatesManager,
                zkz.Hardwareversion,
                zkz.Firmwareversion,
                preferredFirmwareupdateId);

            if (firmwareupdate is not null)
            {
                // A null LanbeNex addresses the Zkz itself instead of one of its modules.
                ComTaskSyncRequest syncRequest = ComTaskZkzSyncRequestFactory.MakeUpdateFirmwareRequest(null, firmwareupdate.Updatedaten);
                syncRequests.Add(syncRequest);
            }
        }
        
        // Reached when no unit had both versions set or when the manager returned no update for
        // any of them.
        if (syncRequests.Count == 0)
        {
            LogNoMatchingFirmwareupdateFound(zkz.Id, transaktion.Id, TransaktionsTyp);
            
            return Task.FromResult(
                new ComTaskTransaktionHandlerResult
                {
                    // Prevent waiting forever for a response, because no sync request is made
                    MarkTransactionAsFinishedImmediately = true,
                }
            );
        }
        
        // Only a lone request is tagged with the transaction id; with two to four requests, none
        // of them gets a RequestId here.
        if (syncRequests.Count == 1)
        {
            syncRequests[0].RequestId = (ulong)transaktion.Id;
        }
        
        return Task.FromResult(
            new ComTaskTransaktionHandlerResult
            {
                SyncRequests = syncRequests.AsReadOnly(),
            }
        );
    }

    /// <summary>
    /// A malformed version string raises HwVersionStringInvalid or FwVersionStringInvalid to the
    /// caller. A null result therefore means the strings were valid but the manager found no
    /// update.
    /// </summary>
    private static Firmwareupdate? GetFirmwareupdateToInstall(IFirmwareupdatesManager firmwareupdatesManager, string hardwareversion, string firmwareversion, long? preferredFirmwareupdateId)
    {
        if (!VersionTriplet.TryParse(hardwareversion, out var hardwareVersionTriplet))
        {
            throw new HwVersionStringInvalid($"Hardware version string '{hardwareversion}' invalid");
        }

        if (!VersionTriplet.TryParse(firmwareversion, out var firmwareVersionTriplet))
        {
            throw new FwVersionStringInvalid($"Firmware version string '{firmwareversion}' invalid");
        }
            
        Firmwareupdate? firmwareupdateToInstall =
            firmwareupdatesManager.FindLatestOrPreferredFirmwareupdate(hardwareVersionTriplet, firmwareVersionTriplet, preferredFirmwareupdateId);
        return firmwareupdateToInstall;
    }

    /// <summary>
    /// Logged at Information level, using the handler's own TransaktionsTyp rather than a field of
    /// the transaction.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Information, Message = "Skipped {transaktionsTyp} transaction {transaktionId} for Zkz {zkzId} because no matching firmware update was found.")]
    private partial void LogNoMatchingFirmwareupdateFound(long zkzId, long transaktionId, GlobalEnums.TransaktionsTyp transaktionsTyp);
}
