/*
 * Processes a controller's reply to an EnsureComponentIsOnSystem sync request. It checks the
 * reported modules and copies identity and version data from the main module and up to three IO
 * modules onto the stored Zkz. It then creates, links or updates the online readers and touch
 * terminals reported on each module. HandleResponseAsync runs the main module first, then the IO
 * slots in fixed order, then a module-count check, a firmware-update check and a final zkz save
 * that marks the controller as on the system. The zkz entity is mutated by every step, while door
 * components, doors and transactions are written through their managers along the way.
 */
using AutoMapper;
using blueControlAPI.ComTask.Request;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.ZkzDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Worker;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Zkz;
using Zkz = blueControlAPI.Datamodell.DbModell.Zkz;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

namespace blueControlAPI.ComTask.Response.ResponseHandler;

public partial class ZkzStoreEnsureComponentIsOnSystemResponseHandler : IZkzComTaskResponseHandler
{
    /// <summary>
    /// Bundles the logger, handler name, zkz id, request and response so the helper methods can
    /// pass one value and still fill the source-generated log calls.
    /// </summary>
    private record LogHelper(ILogger<ZkzStoreEnsureComponentIsOnSystemResponseHandler> Logger, string HandlerName, long ZkzId, ComTaskSyncRequest Request, ICommSyncResponse Response);

    /// <summary>
    /// Slot numbers of the modules. Each value is both the index into the response's Modules list
    /// and the base for the reader addresses computed in
    /// UpdateZkzModuleOnlineleserAndTouchTerminalsAsync.
    /// </summary>
    private enum ZkzModulNr
    {
        MainModul = 0,
        IoModul1 = 1,
        IoModul2 = 2,
        IoModul3 = 3,
    }

    /// <summary>
    /// Binds this handler to EnsureComponentIsOnSystem requests. Only the matching response case is
    /// accepted, and anything else is rejected at the top of HandleResponseAsync.
    /// </summary>
    public SyncRequest.CommandOneofCase SyncRequestType => SyncRequest.CommandOneofCase.EnsureComponentIsOnSystem;
    public IEnumerable<SyncResponse.ResultOneofCase> SyncResponseTypes => [SyncResponse.ResultOneofCase.EnsureComponentIsOnSystemResponse];

    /// <summary>
    /// Returns StopComTask when any reader on any module led to a newly added door component, and
    /// Default otherwise, including for a response of the wrong type. It throws ObjectNotFound when
    /// the zkz does not exist. It throws ZkzInvalidEnsureComponentIsOnSystemResponseReceived for an
    /// empty module list, for a module whose hardware type is not M8, or for a registered
    /// controller whose IO module count differs from its stored variant.
    /// </summary>
    [SuppressMessage("Style", "IDE0063:Simplify Code", Justification = "Keep declared mode for same code style")]
    public async Task<ComTaskResponseHandlerResult> HandleResponseAsync(IApiEnvironment apiEnvironment, ComTaskSyncRequest request, ICommSyncResponse response, Component.ComTaskComponent component, IReadOnlyCollection<long> transaktionIds)
    {
        // The component id of the com task is used as the zkz id for every lookup and log entry
        // below.
        var zkzId = component.Id;
        var logHelper = new LogHelper(apiEnvironment.ResolveService<ILogger<ZkzStoreEnsureComponentIsOnSystemResponseHandler>>(), nameof(ZkzStoreEnsureComponentIsOnSystemResponseHandler), zkzId, request, response);

        // The property pattern checks both the runtime type and that the oneof result holds an
        // EnsureComponentIsOnSystemResponse. A SyncResponse carrying another result case has a
        // null property here and fails the match.
        if (response is not SyncResponse {
            EnsureComponentIsOnSystemResponse: { } ensureComponentIsOnSystemResponse
        })
        {
            ComTaskResponseHandlerLog.LogInvalidResponseForHandler(
                logHelper.Logger,
                logHelper.HandlerName,
                request,
                response);

            // A mismatched response is only logged, and nothing is loaded or changed.
            return ComTaskResponseHandlerResult.Default;
        }

        var principal = apiEnvironment.GetUserPrincipal();
        var zkzManager = apiEnvironment.ResolveService<IZkzManager>();
        // The zkz is loaded before the module checks, so a missing controller throws even for a
        // response that would fail validation.
        var zkz = await zkzManager.GetByIdAsync(zkzId) ?? throw new ObjectNotFound($"{nameof(Zkz)} {zkzId}");

        // More than four entries is only logged, and processing goes on with indexes 0 to 3, so
        // the extra entries are ignored. Because this is one if/else chain, a list of five or more
        // entries never reaches the hardware-type check below.
        if (ensureComponentIsOnSystemResponse.Modules.Count > 4)
        {
            LogTooManyModulesInResponse(
                logHelper.Logger,
                logHelper.HandlerName,
                ensureComponentIsOnSystemResponse.Modules.Count,
                request,
                response);
        }
        else if (ensureComponentIsOnSystemResponse.Modules.Count < 1)
        {
            LogNoModulesInResponse(logHelper.Logger,
                logHelper.HandlerName,
                request,
                response);

            // An empty list cannot supply the main module at index 0, so the handler stops here
            // without changing anything.
            throw new ZkzInvalidEnsureComponentIsOnSystemResponseReceived();
        }
        else if (ensureComponentIsOnSystemResponse.Modules
            .Any(moduleInfo => !ValidateHardwareType(moduleInfo, logHelper)))
        {
            throw new ZkzInvalidEnsureComponentIsOnSystemResponseReceived();
        }

        // The main module is processed first because its LanbeNex and versions are set on zkz before
        // the IO modules and the firmware update check run.
        var mainModuleTuerkomponenteCreated = await UpdateZkzMainModuleDataAsync(
            apiEnvironment,
            zkz,
            ensureComponentIsOnSystemResponse.Modules[(int)ZkzModulNr.MainModul],
            logHelper,
            principal);

        // The expected count is taken from AusfuehrungCbNr. For a registered controller the IO
        // update never changes that field, so this is the stored value. For an unregistered one
        // the count check below is skipped anyway.
        var expectedIoModuleCount = ZkzManager.GetAnzahlZusatzmodule(zkz.AusfuehrungCbNr);
        var (ioModuleCount, ioModuleTuerkomponenteCreated) = await UpdateZkzIoModulesDataAsync(
            apiEnvironment,
            zkz,
            ensureComponentIsOnSystemResponse,
            logHelper,
            principal);

        // Only a controller that is already on the system must match its variant, while the first
        // registration accepts whatever is reported. Both logged counts add 1 for the main module.
        // For example, a variant expecting 2 IO modules with only 1 reported logs "Got 2, expected
        // 3".
        if (zkz.IstAufAnlage && ioModuleCount != expectedIoModuleCount)
        {
            LogInvalidModuleCount(
                logHelper.Logger,
                logHelper.HandlerName,
                ioModuleCount + 1,
                expectedIoModuleCount + 1,
                request,
                response);

            // By this point the reader steps have already passed door components, doors and
            // transactions to their managers. Throwing here skips only the firmware check and the
            // zkz save below.
            throw new ZkzInvalidEnsureComponentIsOnSystemResponseReceived();
        }

        var firmwareupdatesManager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();
        // Runs after the main module versions were copied onto zkz, so the check sees the reported
        // firmware.
        await firmwareupdatesManager.UpdateZkzFirmwareupdateAvailableAsync(zkz);

        // Set only after all checks pass. Later responses then take the registered paths, which
        // keep stored LANBENEX values and enforce the module count.
        zkz.IstAufAnlage = true;
        await zkzManager.UpdateAsync(zkz.Id, zkz, false, principal);

        // One new door component on any module is enough to return StopComTask.
        return (mainModuleTuerkomponenteCreated || ioModuleTuerkomponenteCreated) switch
        {
            true => ComTaskResponseHandlerResult.StopComTask,
            false => ComTaskResponseHandlerResult.Default,
        };
    }

    /// <summary>
    /// A slot whose Module_ is null passes, so empty slots do not fail validation. Only a present
    /// module reporting a hardware type other than M8 is logged and fails.
    /// </summary>
    private static bool ValidateHardwareType(EnsureComponentIsOnSystemResponse.Types.Module moduleInfo, LogHelper logHelper)
    {
        if(moduleInfo.Module_ is not null && moduleInfo.Module_.Version.HwType != HardwareType.M8)
        {
            LogInvalidHardwareType(
                logHelper.Logger,
                logHelper.HandlerName,
                moduleInfo.Module_.Version.HwType,
                HardwareType.M8,
                moduleInfo.Module_);

            return false;
        }

        return true;
    }

    /// <summary>
    /// Copies the main module's LanbeNex and versions onto zkz and handles the readers on slot 0.
    /// Returns whether a new door component was added for one of them.
    /// </summary>
    private static async Task<bool> UpdateZkzMainModuleDataAsync(
        IApiEnvironment apiEnvironment,
        Zkz zkz,
        EnsureComponentIsOnSystemResponse.Types.Module mainModule,
        LogHelper logHelper,
        Interface.Helper.Authentication.IBlueControlPrincipal principal)
    {
        // Once the controller is on the system, its stored LanbeNex is not overwritten. A mismatch is
        // only logged, and versions are still updated. Before registration, the reported LanbeNex is
        // taken as it is.
        if (zkz.IstAufAnlage && mainModule.Module_.Lanbenex != zkz.LanbeNex)
        {
            LogLanbenexMismatch(
                logHelper.Logger,
                logHelper.HandlerName,
                mainModule.Module_.Lanbenex,
                zkz.LanbeNex,
                nameof(Zkz),
                logHelper.ZkzId,
                logHelper.Request,
                logHelper.Response);
        }
        else
        {
            zkz.LanbeNex = mainModule.Module_.Lanbenex;
        }

        // The versions are overwritten in every case, including after a logged LanbeNex mismatch.
        zkz.Bootloaderversion = mainModule.Module_.Version.BlVersion;
        zkz.Firmwareversion = mainModule.Module_.Version.FwVersion;
        zkz.Hardwareversion = mainModule.Module_.Version.HwVersion;

        // Slot 0 gives the main module's readers the addresses 1 and 2.
        var tuerkomponenteCreated = await UpdateZkzModuleOnlineleserAndTouchTerminalsAsync(
            apiEnvironment,
            zkz,
            mainModule,
            ZkzModulNr.MainModul,
            logHelper,
            principal);

        return tuerkomponenteCreated;
    }

    /// <summary>
    /// Walks IO slots 1 to 3 in order and returns how many held a module with a LanbeNex above 0,
    /// plus whether any of their readers led to a new door component. Each stored module entity is
    /// paired with its name for logging and with its slot.
    /// </summary>
    private static async Task<(int, bool)> UpdateZkzIoModulesDataAsync(
        IApiEnvironment apiEnvironment,
        Zkz zkz,
        EnsureComponentIsOnSystemResponse ensureComponentIsOnSystemResponse,
        LogHelper logHelper,
        Interface.Helper.Authentication.IBlueControlPrincipal principal)
    {
        var ioModuleCount = 0;
        var tuerkomponenteCreated = false;

        foreach (var (zkzModul, moduleName, zkzModulNr) in new[] { ((ZkzModul)zkz.Modul1, nameof(zkz.Modul1), ZkzModulNr.IoModul1) ,(zkz.Modul2, nameof(zkz.Modul2), ZkzModulNr.IoModul2), ( zkz.Modul3, nameof(zkz.Modul3), ZkzModulNr.IoModul3) })
        {
            // The slot number doubles as the index into Modules, since index 0 is taken by the
            // main module.
            var ioModul = (int)zkzModulNr;
            // Modules is indexed by position: index 0 is the main module and 1 to 3 are the IO
            // modules. If the response holds fewer than 4 entries, the missing slots are read as
            // null and treated as empty. Only the count checks above make sure there is at least the
            // main module.
            var moduleLanbenex = ensureComponentIsOnSystemResponse.Modules.ElementAtOrDefault(ioModul)?.Module_?.Lanbenex ?? 0;
            // A missing module is compared as LANBENEX 0. This way an empty slot matches a stored
            // null LanbeNex and is not logged as a mismatch.
            if (zkz.IstAufAnlage && moduleLanbenex != (zkzModul.LanbeNex ?? 0))
            {
                LogLanbenexMismatch(
                    logHelper.Logger,
                    logHelper.HandlerName,
                    moduleLanbenex,
                    zkzModul.LanbeNex ?? 0,
                    moduleName,
                    logHelper.ZkzId,
                    logHelper.Request,
                    logHelper.Response);
            }

            // Read a second time for the presence check and the reader step, which need the whole
            // module entry and not only its LanbeNex.
            var moduleInfo = ensureComponentIsOnSystemResponse.Modules.ElementAtOrDefault(ioModul);
            // A slot without a module, or with LANBENEX 0, counts as empty. Its versions are cleared,
            // but a registered controller keeps the stored LanbeNex. That lets the mismatch check
            // above flag a module that disappeared on a later report.
            if (moduleInfo?.Module_ is not { Lanbenex: > 0 } module)
            {
                zkzModul.Bootloaderversion = null;
                zkzModul.Firmwareversion = null;
                zkzModul.Hardwareversion = null;

                if (!zkz.IstAufAnlage)
                {
                    zkzModul.LanbeNex = null;
                }
                continue;
            }

            // Only present modules are counted, so gaps are allowed. For example, slot 1 empty and
            // slot 2 filled gives a count of 1.
            ioModuleCount++;

            zkzModul.Bootloaderversion = module.Version.BlVersion;
            zkzModul.Firmwareversion = module.Version.FwVersion;
            zkzModul.Hardwareversion = module.Version.HwVersion;

            // Before registration the reported LanbeNex is stored and the variant may grow, while
            // a registered controller keeps both.
            if (!zkz.IstAufAnlage)
            {
                zkzModul.LanbeNex = module.Lanbenex;

                // The variant is derived from the running count and only ever raised. For example,
                // modules in slots 1 and 3 raise it first to the variant for 1, then to the
                // variant for 2, unless the stored one is already higher.
                var ausfuehrung = ZkzManager.GetAusfuehrungByAnzahlZusatzmodule(ioModuleCount);
                if (ausfuehrung > zkz.AusfuehrungCbNr)
                {
                    zkz.AusfuehrungCbNr = ausfuehrung;
                }
            }

            // Readers are processed for every present module, whether or not the controller is
            // registered.
            var tuerkomponenteCreatedLocal = await UpdateZkzModuleOnlineleserAndTouchTerminalsAsync(apiEnvironment, zkz, moduleInfo, zkzModulNr, logHelper, principal);
            // The call happens before the OR, so no module's reader step is skipped by
            // short-circuiting once an earlier slot already returned true.
            tuerkomponenteCreated = tuerkomponenteCreatedLocal || tuerkomponenteCreated;
        }

        return (ioModuleCount, tuerkomponenteCreated);
    }

    /// <summary>
    /// Each slot owns two reader addresses: slot * 2 + 1 for reader 1 and the next one for reader
    /// 2. For example, the main module gets 1 and 2, IoModul1 gets 3 and 4, and IoModul3 gets 7 and
    /// 8.
    /// </summary>
    private static async Task<bool> UpdateZkzModuleOnlineleserAndTouchTerminalsAsync (
        IApiEnvironment apiEnvironment,
        Zkz zkz,
        EnsureComponentIsOnSystemResponse.Types.Module moduleInfo,
        ZkzModulNr zkzModulNr,
        LogHelper logHelper,
        Interface.Helper.Authentication.IBlueControlPrincipal principal)
    {
        var zkzModulAdresse = (int)zkzModulNr * 2 + 1;
        var tuerkomponenteCreated = false;

        // A reader that is missing or reports LanbeNex 0 is skipped, and so is its pin terminal.
        if (moduleInfo is { Reader1.Component.Lanbenex: > 0 })
        {
            var tuerCreated = await CreateOrUpdateOnlineleserAndTouchTerminalAsync(
                apiEnvironment,
                zkz,
                moduleInfo.Reader1,
                moduleInfo.PinTerminal1,
                zkzModulAdresse,
                logHelper,
                principal);

            tuerkomponenteCreated = tuerCreated || tuerkomponenteCreated;
        }

        if (moduleInfo is { Reader2.Component.Lanbenex: > 0 })
        {
            var tuerCreated = await CreateOrUpdateOnlineleserAndTouchTerminalAsync(
                apiEnvironment,
                zkz,
                moduleInfo.Reader2,
                moduleInfo.PinTerminal2,
                zkzModulAdresse + 1,
                logHelper,
                principal);

            tuerkomponenteCreated = tuerCreated || tuerkomponenteCreated;
        }

        return tuerkomponenteCreated;
    }

    /// <summary>
    /// Resolves the reported reader to a door component through four paths. No component with its
    /// LanbeNex leads to a new one. An unassigned one is bound to this zkz and address. One already
    /// at this zkz and address is updated. One bound elsewhere or half bound is left alone. Returns
    /// true only when a new component was added, and false for updates and for every rejection.
    /// </summary>
    private static async Task<bool> CreateOrUpdateOnlineleserAndTouchTerminalAsync(
        IApiEnvironment apiEnvironment,
        Zkz zkz,
        EnsureComponentIsOnSystemResponse.Types.ReaderComponent readerComponent,
        EnsureComponentIsOnSystemResponse.Types.Component touchTerminalComponent,
        int zkzModulAdresse,
        LogHelper logHelper,
        Interface.Helper.Authentication.IBlueControlPrincipal principal)
    {
        // Readers must report M3M4 or M3M4V2. The log names only M3M4 as the expected type.
        if (readerComponent.Component.Version.HwType is not (HardwareType.M3M4 or HardwareType.M3M4V2))
        {
            LogInvalidHardwareType(
                logHelper.Logger,
                logHelper.HandlerName,
                readerComponent.Component.Version.HwType,
                HardwareType.M3M4,
                readerComponent.Component);

            return false;
        }

        var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
        // The lookup by LanbeNex decides which path applies below.
        var tuerkomponente = await tuerkomponentenManager.GetByLanbeNexAsync(readerComponent.Component.Lanbenex);
        // A LANBENEX that already belongs to a different kind of door component is not reused as an
        // online reader.
        if (tuerkomponente != null && tuerkomponente.Bauform != TuerkomponenteDTO.Bauformen.Onlineleser)
        {
            LogInvalidBauform(
                logHelper.Logger,
                logHelper.HandlerName,
                tuerkomponente.Bauform,
                readerComponent.Component.Lanbenex,
                logHelper.ZkzId,
                readerComponent.Component);

            return false;
        }

        // Both fields must be null for the component to count as unassigned. The target address
        // must also be free among this zkz's components.
        if (tuerkomponente is { ZkzId : null, ZkzModulAdresse: null })
        {
            var moduleAddressInUse = await tuerkomponentenManager.GetTuerkomponentenForZkzQueryable(zkz.Id)
                .AnyAsync(tk => tk.ZkzModulAdresse == zkzModulAdresse);

            if (moduleAddressInUse)
            {
                LogModuleAddressNotAvailable(
                    logHelper.Logger,
                    logHelper.HandlerName,
                    zkzModulAdresse,
                    readerComponent.ComponentId,
                    logHelper.ZkzId);

                return false;
            }

            // If no door can be found or created, the component stays unbound, but the flow still
            // goes on to update its data and save it.
            await AssignExistingOnlineleserToZkz(apiEnvironment, tuerkomponente, zkz, zkzModulAdresse, logHelper, principal);
        }
        else if (tuerkomponente is not null && (tuerkomponente.ZkzId != zkz.Id || tuerkomponente.ZkzModulAdresse != zkzModulAdresse))
        {
            // Reached when the component belongs to another zkz or address, or has only one of
            // ZkzId and ZkzModulAdresse set. Its data is not imported.
            LogExistingTuerkomponenteUnexpectedZkzModulAdresse(
                logHelper.Logger,
                logHelper.HandlerName,
                readerComponent.ComponentId,
                tuerkomponente.ZkzId,
                tuerkomponente.ZkzModulAdresse,
                zkz.Id,
                zkzModulAdresse);

            return false;
        }

        // This is reached only when no component with this LANBENEX exists. CreateOnlineleserAsync
        // returns null if the LANBENEX is taken or the address is occupied.
        tuerkomponente ??= await CreateOnlineleserAsync(
            apiEnvironment,
            zkz,
            readerComponent,
            zkzModulAdresse,
            logHelper,
            principal);

        // Null here means CreateOnlineleserAsync rejected the LanbeNex or the address.
        if (tuerkomponente is null)
        {
            return false;
        }

        // A ComponentId of 0 keeps the stored KomponentenId. Other values are cast to int.
        if (readerComponent.ComponentId > 0)
        {
            tuerkomponente.KomponentenId = (int)readerComponent.ComponentId;
        }
        tuerkomponente.Zusatzkennung = readerComponent.AdditionalIdentifier;
        tuerkomponente.Produktname = readerComponent.ProductName;
        tuerkomponente.Bootloaderversion = readerComponent.Component.Version.BlVersion;
        tuerkomponente.Firmwareversion = readerComponent.Component.Version.FwVersion;
        tuerkomponente.Hardwareversion = readerComponent.Component.Version.HwVersion;

        var firmwareupdatesManager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();
        // Called after the new versions are set, so the check compares the reported firmware.
        await firmwareupdatesManager.UpdateTuerkomponenteFirmwareupdateAvailableAsync(tuerkomponente);

        TuerkomponentenAktionDTO.Type? touchTerminalTuerkomponentenAktion = null;
        // The reader reports no terminal but one is linked. It is unlinked before the save below,
        // and the removal is logged as an action afterwards.
        if (touchTerminalComponent is not { Lanbenex: > 0 } && tuerkomponente.TouchTerminalId is not null)
        {
            tuerkomponente.TouchTerminalId = null;
            touchTerminalTuerkomponentenAktion = TuerkomponentenAktionDTO.Type.TouchTerminalRemoved;
        }

        // An Id of 0 marks a component built by CreateOnlineleserAsync and not yet stored.
        // Assigned or updated components already have an Id.
        var tuerkomponenteCreated = tuerkomponente.Id == 0;
        if (tuerkomponenteCreated)
        {
            // The component is stored before the terminal step, which looks up the component's
            // first actor by tuerkomponente.Id.
            await tuerkomponentenManager.AddAsync(tuerkomponente, principal);
        }
        else
        {
            await tuerkomponentenManager.UpdateAsync(tuerkomponente.Id, tuerkomponente, false, principal);
        }

        // A reported terminal replaces any removal action set above with the attach result, which
        // may be null.
        if (touchTerminalComponent is { Lanbenex: > 0 })
        {
            touchTerminalTuerkomponentenAktion = await AttachOrUpdateTouchTerminalAsync(apiEnvironment, tuerkomponente, touchTerminalComponent, logHelper, principal);
        }

        // One action entry is written, stamped with the UTC time from the resolved TimeProvider,
        // only when a terminal was removed or attached.
        if(touchTerminalTuerkomponentenAktion is not null)
        {
            var tuerkomponentenAktionManager = apiEnvironment.ResolveService<ITuerkomponentenAktionManager>();
            var timeManager = apiEnvironment.ResolveService<TimeProvider>();

            await tuerkomponentenAktionManager.LogOnlineAktionAsync(touchTerminalTuerkomponentenAktion.Value, tuerkomponente.Id, timeManager.GetUtcNow().UtcDateTime, principal);
        }

        return tuerkomponenteCreated;
    }

    /// <summary>
    /// Binds an unassigned reader component to this zkz and address. It keeps an existing door or
    /// finds or creates one. Without a door it returns with ZkzId, address and Depot unchanged.
    /// Otherwise it also queues a released transaction that reads the component's parameters.
    /// </summary>
    private static async Task AssignExistingOnlineleserToZkz(
        IApiEnvironment apiEnvironment,
        Tuerkomponente tuerkomponente,
        Zkz zkz,
        int zkzModulAdresse,
        LogHelper logHelper,
        Interface.Helper.Authentication.IBlueControlPrincipal principal)
    {
        tuerkomponente.TuerId = tuerkomponente.TuerId ?? await GetOrCreateTuerForOnlineleserAsync(
            apiEnvironment,
            zkz,
            zkzModulAdresse,
            (uint)tuerkomponente.LanbeNex,
            principal);

        if (tuerkomponente.TuerId is null)
        {
            LogDoorCouldNotBeCreated(
                logHelper.Logger,
                logHelper.HandlerName,
                (uint)tuerkomponente.LanbeNex,
                (uint)tuerkomponente.KomponentenId,
                logHelper.ZkzId);

            return;
        }

        // These fields are set before the transaction is built, because the builder receives the
        // component itself.
        tuerkomponente.ZkzId = zkz.Id;
        tuerkomponente.ZkzModulAdresse = zkzModulAdresse;
        tuerkomponente.Depot = false;

        var transaktionenWorker = new TransaktionenWorker(apiEnvironment);
        var transaktion = await transaktionenWorker.BuildReadZkzTuerkomponentenParameterTransactionAsync(zkz.Id, tuerkomponente);
        // The transaction is released before it is handed to the manager for storage.
        TransaktionenWorker.TransaktionFreigeben(transaktion);

        var transaktionenManager = apiEnvironment.ResolveService<ITransaktionenManager>();
        await transaktionenManager.AddAsync(transaktion, principal);
    }

    /// <summary>
    /// Builds a new, unsaved reader component. Returns null when the LanbeNex is already used by
    /// some other object, or when the address is taken on this zkz. It is only called when no door
    /// component holds the LanbeNex, so a hit in the uniqueness check points to another kind of
    /// object.
    /// </summary>
    private static async Task<Tuerkomponente?> CreateOnlineleserAsync(
        IApiEnvironment apiEnvironment,
        Zkz zkz,
        EnsureComponentIsOnSystemResponse.Types.ReaderComponent readerComponent,
        int zkzModulAdresse,
        LogHelper logHelper,
        Interface.Helper.Authentication.IBlueControlPrincipal principal)
    {
        Tuerkomponente? tuerkomponente = null;

        var lanbenex = readerComponent.Component.Lanbenex;
        var lanbenexService = apiEnvironment.ResolveService<ILanbenexService>();
        var lanbenexUniqueCheckResultDTO = await lanbenexService.CheckLanbenexIsInUseAsync(lanbenex);
        if (lanbenexUniqueCheckResultDTO.ValueInUse)
        {
            LogTuerkomponenteLanbenexNotUnique(
                logHelper.Logger,
                logHelper.HandlerName,
                lanbenex,
                readerComponent.ComponentId,
                logHelper.ZkzId,
                lanbenexUniqueCheckResultDTO.ObjektId);

            return tuerkomponente;
        }

        var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
        // Same occupancy test as in the unassigned path of the caller, run here for brand-new
        // components.
        var moduleAddressInUse = await tuerkomponentenManager.GetTuerkomponentenForZkzQueryable(zkz.Id)
            .AnyAsync(tk => tk.ZkzModulAdresse == zkzModulAdresse);

        if (moduleAddressInUse)
        {
            LogModuleAddressNotAvailable(
                logHelper.Logger,
                logHelper.HandlerName,
                zkzModulAdresse,
                readerComponent.ComponentId,
                logHelper.ZkzId);

            return tuerkomponente;
        }

        var onlineTuerkomponentenManager = apiEnvironment.ResolveService<IOnlineTuerkomponentenManager>();
        // The component starts from the manager's prepared online reader DTO, mapped to the
        // entity, and then gets fixed starting values.
        var tuerkomponenteDto = onlineTuerkomponentenManager.TuerkomponenteVorbereiten(TuerkomponenteDTO.OnlineTuerkomponentenArt.Onlineleser);

        tuerkomponente = apiEnvironment.Mapper.Map<Tuerkomponente>(tuerkomponenteDto);
        // Both Freigabezeit fields start at 5. The counters and the remaining battery capacity
        // start at 0, and door state detection is off.
        tuerkomponente.Freigabezeit = 5;
        tuerkomponente.Freigabezeit2 = 5;
        tuerkomponente.Anzahlschliessungen = 0;
        tuerkomponente.Batterieanzahlschliessungen = 0;
        tuerkomponente.MitTuerzustandserkennung = false;
        tuerkomponente.BatterieRestkapazitaet = 0;
        // Actor names are blanked. A null actor list is skipped.
        tuerkomponente.AktorenList?.ForEach(aktor => aktor.Bezeichnung = "");

        // When no door can be obtained, the component is still returned without controller,
        // address or LANBENEX. The caller then saves it in that state.
        tuerkomponente.TuerId = await GetOrCreateTuerForOnlineleserAsync(apiEnvironment, zkz, zkzModulAdresse, lanbenex, principal);
        if (tuerkomponente.TuerId is not null)
        {
            // Controller, address, LanbeNex and Depot are set only together with a door.
            tuerkomponente.ZkzId = zkz.Id;
            tuerkomponente.ZkzModulAdresse = zkzModulAdresse;
            tuerkomponente.LanbeNex = lanbenex;
            tuerkomponente.Depot = false;
        }
        else
        {
            LogDoorCouldNotBeCreated(
                logHelper.Logger,
                logHelper.HandlerName,
                lanbenex,
                readerComponent.ComponentId,
                logHelper.ZkzId);
        }

        return tuerkomponente;
    }

    /// <summary>
    /// Returns the id of a door for the reader. It first looks for a door named from the
    /// controller, address and LanbeNex at the controller's location. Failing that, it looks for
    /// the same name with the location name appended, also at that location. Otherwise it adds a
    /// new door at the zkz's location under the last name built. It returns tuerDto.Id as it stands
    /// after AddAsync.
    /// </summary>
    [SuppressMessage("Style", "IDE0063:Simplify Code", Justification = "Keep declared mode for same code style")]
    private static async Task<long?> GetOrCreateTuerForOnlineleserAsync(IApiEnvironment apiEnvironment, Zkz zkz, int zkzModulAdresse, uint tuerkomponenteLanbenex, Interface.Helper.Authentication.IBlueControlPrincipal principal)
    {
        var tuerenManager = apiEnvironment.ResolveService<ITuerenManager>();
        // The door name is built from the controller name, the address and the reader LANBENEX, cut
        // to 450 characters. For example, "Main BE_ON (3/1234)". A door with that name is reused
        // only when it is at the controller's location.
        var tuername = ($"{zkz.Bezeichnung} BE_ON ({zkzModulAdresse}/{tuerkomponenteLanbenex})").Truncate(450);

        // The name must match exactly, and the first matching door is taken.
        var tuer = await tuerenManager.EntityDbSet.FirstOrDefaultAsync(tuer => tuer.Tuername == tuername);
        if (tuer is not null)
        {
            if (tuer.StandortId == zkz.StandortId)
            {
                return tuer.Id;
            }

            var standortManager = apiEnvironment.ResolveService<IStandorteManager>();
            var standort = await standortManager.GetByIdAsync(zkz.StandortId);
            // The base name is taken by a door at another location, so the location name is
            // appended. For example, with location "Hall", the name becomes "Main BE_ON (3/1234)
            // Hall", again cut to 450 characters.
            tuername += $" {standort.Bezeichnung}";
            tuername = tuername.Truncate(450);

            tuer = await tuerenManager.EntityDbSet.FirstOrDefaultAsync(tuer => tuer.Tuername == tuername);
            if (tuer is not null && tuer.StandortId == zkz.StandortId)
            {
                return tuer.StandortId == zkz.StandortId ? tuer.Id : null;
            }
        }

        // Reached when no name matched, or when the suffixed name also belongs to another
        // location. The new door uses the base name in the first case and the suffixed name in the
        // second.
        var tuerDto = new Tuer
        {
            Tuername = tuername,
            StandortId = zkz.StandortId
        };

        await tuerenManager.AddAsync(tuerDto, principal);

        return tuerDto.Id;
    }

    /// <summary>
    /// Links the reported touch terminal to the door component. It keeps a linked terminal with the
    /// same LanbeNex, reuses an unattached stored terminal, or creates one from defaults. It then
    /// refreshes the terminal's version fields and firmware-update status. Returns
    /// TouchTerminalAttached when a terminal was newly linked or created, and null when nothing
    /// changed or the terminal was rejected.
    /// </summary>
    private static async Task<TuerkomponentenAktionDTO.Type?> AttachOrUpdateTouchTerminalAsync(
        IApiEnvironment apiEnvironment,
        Tuerkomponente tuerkomponente,
        EnsureComponentIsOnSystemResponse.Types.Component touchTerminal,
        LogHelper logHelper,
        Interface.Helper.Authentication.IBlueControlPrincipal principal)
    {
        // Filled by the assignment inside the condition below, and used only within that branch.
        TouchTerminal? existingTouchTerminal = null;

        if (tuerkomponente.TouchTerminalId is not null)
        {
            // Make sure the navigation is loaded, so the LANBENEX comparison below sees the linked
            // terminal and not null.
            await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(tuerkomponente, tk => tk.TouchTerminal);
        }

        // An existing terminal is never swapped for one with a different LANBENEX. A mismatch aborts
        // the terminal update and returns no action.
        if (tuerkomponente.TouchTerminal is not null && tuerkomponente.TouchTerminal.LanbeNex != touchTerminal.Lanbenex)
        {
            LogTouchTerminalLanbenexMismatch(
                logHelper.Logger,
                logHelper.HandlerName,
                tuerkomponente.Id,
                touchTerminal.Lanbenex,
                tuerkomponente.TouchTerminal.LanbeNex,
                logHelper.ZkzId);

            return null;
        }

        TuerkomponentenAktionDTO.Type? tuerkomponentenAktion = null;
        // Look for a terminal already stored with this LANBENEX. It is reused only if no door
        // component references it.
        if (tuerkomponente.TouchTerminal?.LanbeNex != touchTerminal.Lanbenex
            && (existingTouchTerminal = await apiEnvironment.DbContext.TouchTerminal.FirstOrDefaultAsync(tt => tt.LanbeNex == touchTerminal.Lanbenex)) != null)
        {
            if (await apiEnvironment.DbContext.Tuerkomponenten.AnyAsync(tk => tk.TouchTerminalId == existingTouchTerminal.Id))
            {
                LogTouchTerminalAttachedToOtherTuerkomponente(
                    logHelper.Logger,
                    logHelper.HandlerName,
                    tuerkomponente.Id,
                    touchTerminal.Lanbenex,
                    logHelper.ZkzId);

                return null;
            }

            // Only a change of link counts as an attach.
            if (tuerkomponente.TouchTerminalId != existingTouchTerminal.Id)
            {
                tuerkomponente.TouchTerminal = existingTouchTerminal;
                tuerkomponente.TouchTerminalId = existingTouchTerminal.Id;
                tuerkomponentenAktion = TuerkomponentenAktionDTO.Type.TouchTerminalAttached;
            }
        }

        // With no terminal linked at this point, a new one is created from defaults. This happens
        // only if no other object uses its LANBENEX.
        if(tuerkomponente.TouchTerminalId is null)
        {

            // A new terminal needs a LanbeNex that no other object uses. Otherwise the terminal is
            // skipped.
            var lanbenexService = apiEnvironment.ResolveService<ILanbenexService>();
            var lanbenexUniqueCheckResultDTO = await lanbenexService.CheckLanbenexIsInUseAsync(touchTerminal.Lanbenex);
            if (lanbenexUniqueCheckResultDTO.ValueInUse)
            {
                LogTouchTerminalLanbenexNotUnique(
                    logHelper.Logger,
                    logHelper.HandlerName,
                    touchTerminal.Lanbenex,
                    tuerkomponente.Id,
                    logHelper.ZkzId,
                    lanbenexUniqueCheckResultDTO.ObjektId);

                return null;
            }

            tuerkomponentenAktion = TuerkomponentenAktionDTO.Type.TouchTerminalAttached;

            var onlineTuerkomponentenManager = apiEnvironment.ResolveService<IOnlineTuerkomponentenManager>();

            // The new terminal is attached through the navigation property. TouchTerminalId is not
            // set here.
            tuerkomponente.TouchTerminal = apiEnvironment.Mapper.Map<TouchTerminal>(onlineTuerkomponentenManager.GetDefaultTouchTerminalDTO());
            tuerkomponente.TouchTerminal.LanbeNex = touchTerminal.Lanbenex;
        }

        // Only a newly linked or created terminal gets a configuration download. A terminal that
        // is already linked with the same LanbeNex only gets its versions refreshed.
        if (tuerkomponentenAktion == TuerkomponentenAktionDTO.Type.TouchTerminalAttached)
        {
            var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
            var transaktionenManager = apiEnvironment.ResolveService<ITransaktionenManager>();
            var transaktionenWorker = new TransaktionenWorker(apiEnvironment);

            // The transaction targets the component's first actor and its zkz.
            var transaktion = await transaktionenWorker.BuildDownTouchTerminalConfigTransaktionAsync(
                (await tuerkomponentenManager.GetFirstAktorIdByTuerkomponenteIdAsync(tuerkomponente.Id))!.Value,
                tuerkomponente.ZkzId);
            TransaktionenWorker.TransaktionFreigeben(transaktion);

            await transaktionenManager.AddAsync(transaktion, principal);
        }

        // Versions are refreshed for reused, kept and new terminals alike.
        tuerkomponente.TouchTerminal.Bootloaderversion = touchTerminal.Version.BlVersion;

        // The hardware version string is split into three parts. When parsing yields no triplet,
        // all three fields become null.
        VersionTriplet.TryParse(touchTerminal.Version.HwVersion.AsSpan(), out var hardwareVersionTriplet);
        tuerkomponente.TouchTerminal.HardwareversionSystemId = hardwareVersionTriplet?.Major;
        tuerkomponente.TouchTerminal.HardwareversionTypId = hardwareVersionTriplet?.Minor;
        tuerkomponente.TouchTerminal.HardwareversionIteration = hardwareVersionTriplet?.Patch;

        // The firmware version is split the same way into major, minor and patch.
        VersionTriplet.TryParse(touchTerminal.Version.FwVersion.AsSpan(), out var firmwareVersionTriplet);
        tuerkomponente.TouchTerminal.FirmwareversionMajor = firmwareVersionTriplet?.Major;
        tuerkomponente.TouchTerminal.FirmwareversionMinor = firmwareVersionTriplet?.Minor;
        tuerkomponente.TouchTerminal.FirmwareversionPatch = firmwareVersionTriplet?.Patch;

        var firmwareupdatesManager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();
        // Runs after the version fields are set, so the check sees the reported firmware.
        await firmwareupdatesManager.UpdateTouchTerminalFirmwareupdateAvailableAsync(tuerkomponente.TouchTerminal);

        return tuerkomponentenAktion;
    }

    /// <summary>
    /// Written when no door could be found or created, both for an existing unassigned component
    /// and for a new one.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Warning, Message = "Door could not be created for Tuerkomponente {componentId} with LANBENEX {lanbenex} at ZKZ {zkzId} in response for {responseHandlerName}. Tuerkomponente will not be assigned to the ZKZ without an assigned door.")]
    private static partial void LogDoorCouldNotBeCreated(ILogger logger, string responseHandlerName, uint lanbenex, uint componentId, long zkzId);

    /// <summary>
    /// Written for a component bound to another zkz or address, or only half bound.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Warning, Message = "Tuerkomponente {componentId} is assigned to a different ZKZ or module address ({zkzId}/{moduleAddress}) than expected ({expectedZkzId}/{expectedModuleAddress}) in response for {responseHandlerName}. Skipping import of Tuerkomponente data.")]
    private static partial void LogExistingTuerkomponenteUnexpectedZkzModulAdresse(ILogger logger, string responseHandlerName, uint componentId, long? zkzId, int? moduleAddress, long expectedZkzId, int expectedModuleAddress);

    [LoggerMessage(Level = LogLevel.Error, Message = "Invalid Bauform {bauform} for Onlineleser with LanbeNex {lanbenex} at ZKZ {zkzId} in {responseHandlerName}. Expected case Onlineleser. Skipping import of Tuerkomponente data. Data: {componentData}")]
    private static partial void LogInvalidBauform(ILogger logger, string responseHandlerName, TuerkomponenteDTO.Bauformen? bauform, uint lanbenex, long zkzId, EnsureComponentIsOnSystemResponse.Types.Component componentData);

    /// <summary>
    /// Shared by the module check (expected M8) and the reader check (expected M3M4).
    /// </summary>
    [LoggerMessage(Level = LogLevel.Error, Message = "Invalid hardware type {hardwareType} in response for {responseHandlerName}, expected {expectedHardwareType}. Skipping import of Tuerkomponente data. Data: {componentData}")]
    private static partial void LogInvalidHardwareType(ILogger logger, string responseHandlerName, HardwareType hardwareType, HardwareType expectedHardwareType, EnsureComponentIsOnSystemResponse.Types.Component componentData);

    /// <summary>
    /// Both counts passed in include the main module.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Error, Message = "Invalid module count in response for {responseHandlerName}. Got {moduleCount}, expected {expectedModuleCount} modules. Request: {request}. Response: {response}")]
    private static partial void LogInvalidModuleCount(ILogger logger, string responseHandlerName, int moduleCount, int expectedModuleCount, ComTaskSyncRequest request, ICommSyncResponse response);

    [LoggerMessage(Level = LogLevel.Warning, Message = "Module address {moduleAddress} for Tuerkomponente {componentId} at ZKZ {zkzId} is already occupied or not available in response for {responseHandlerName}. Skipping import of Tuerkomponente data.")]
    private static partial void LogModuleAddressNotAvailable(ILogger logger, string responseHandlerName, int moduleAddress, uint componentId, long zkzId);

    [LoggerMessage(Level = LogLevel.Error, Message = "No modules in response for {responseHandlerName}. Request: {request}. Response: {response}")]
    private static partial void LogNoModulesInResponse(ILogger logger, string responseHandlerName, ComTaskSyncRequest request, ICommSyncResponse response);

    /// <summary>
    /// The message states that only four entries are processed, matching the fixed indexes 0 to 3
    /// read by the handler.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Error, Message = "Too much modules in response for {responseHandlerName}. Processing only 4 of {moduleCount}. Request: {request}. Response: {response}")]
    private static partial void LogTooManyModulesInResponse(ILogger logger, string responseHandlerName, int moduleCount, ComTaskSyncRequest request, ICommSyncResponse response);

    [LoggerMessage(Level = LogLevel.Error, Message = "TouchTerminal with LANBENEX {lanbenex} cannot be attached to Tuerkomponente {TuerkomponenteId} at ZKZ {zkzId} in response for {responseHandlerName}. The TouchTerminal is already attached to another door component.")]
    private static partial void LogTouchTerminalAttachedToOtherTuerkomponente(ILogger logger, string responseHandlerName, long tuerkomponenteId, uint lanbenex, long zkzId);

    [LoggerMessage(Level = LogLevel.Error, Message = "LANBENEX mismatch for TouchTerminal of Tuerkomponente {TuerkomponenteId} at ZKZ {zkzId} in response for {responseHandlerName}. Got {lanbenex}, expected {expectedLanbenex}.")]
    private static partial void LogTouchTerminalLanbenexMismatch(ILogger logger, string responseHandlerName, long tuerkomponenteId, uint lanbenex, uint expectedLanbenex, long zkzId);

    [LoggerMessage(Level = LogLevel.Warning, Message = "LANBENEX of TouchTerminal {lanbenex} for Tuerkomponente {TuerkomponenteId} at ZKZ {zkzId} is already in use by {Objekt} in response for {responseHandlerName}. Skipping import of TouchTerminal data.")]
    private static partial void LogTouchTerminalLanbenexNotUnique(ILogger logger, string responseHandlerName, uint lanbenex, long tuerkomponenteId, long zkzId, LanbenexUniqueCheckResultDTO.Objekt? objekt);

    [LoggerMessage(Level = LogLevel.Warning, Message = "LANBENEX {lanbenex} for Tuerkomponente {componentId} at ZKZ {zkzId} is already in use by {Objekt} in response for {responseHandlerName}. Skipping import of Tuerkomponente data.")]
    private static partial void LogTuerkomponenteLanbenexNotUnique(ILogger logger, string responseHandlerName, uint lanbenex, uint componentId, long zkzId, LanbenexUniqueCheckResultDTO.Objekt? objekt);

    /// <summary>
    /// Used for the main module (componentName "Zkz") and for each IO module, named after its
    /// stored property.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Error, Message = "LANBENEX mismatch for ZKZ {zkzId} in response for {responseHandlerName}. Got {lanbenex} for {componentName}, expected {expectedLanbenex}. Request: {request}. Response: {response}")]
    private static partial void LogLanbenexMismatch(ILogger logger, string responseHandlerName, uint lanbenex, uint expectedLanbenex, string componentName, long zkzId, ComTaskSyncRequest request, ICommSyncResponse response);
}
