/*
 * Installs firmware updates on programming adapters and active ident media, and picks which stored
 * updates apply to door components. Both install paths first load the update through
 * GetFirmwareupdateForUpdateAsync, then check the hardware type of the update's compatibility
 * records before touching a device. The adapter path gets a connection, LANBENEX and version pair
 * either through a programming device or directly over USB, then passes them to a private overload
 * that checks, transfers and refreshes stored connection info. The ident medium path reads the
 * connected medium, writes system protocol entries and action logs around the transfer, and stores
 * the installed version. The selection methods return a preferred update if it is among the
 * applicable ones, otherwise the one with the highest firmware version.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Connection;
using blueControlAPI.Interface.Worker;
using Google.Protobuf;
using blueControlAPI.Interface.Helper.DependencyInjection;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DataManager;

public partial class FirmwareupdatesManager :
    BaseDataManager<Firmwareupdate, FirmwareupdateDTO>,
    IFirmwareupdatesManager
{
    /// <summary>
    /// Installs an update on a programming adapter, reached through the given programming device
    /// or, when no id is given, over direct USB. The update's compatibility must resolve to system
    /// id 0 and to adapter type Programmieradapter or ProgrammieradapterLayoutV3. Success returns
    /// one updated entry, and every failure ends in an exception.
    /// </summary>
    public async Task<ImportResultDTO> InstallTransparentProgrammieradapterAsync(
        long firmwareupdateId,
        long? programmiergeraetId = default)
    {
        // User and session id are read up front because both connection paths need them.
        var user = ApiEnvironment.GetUser()!;
        IBlueControlPrincipal bcPrincipal = ApiEnvironment.GetUserPrincipal();
        var userSessionId = bcPrincipal.UserSessionId;

        // Throws before any connection is opened if the update is missing, has no data, or needs a
        // newer software version.
        var firmwareupdate = await GetFirmwareupdateForUpdateAsync(firmwareupdateId);

        // throw, if update is not meant to be applied to programming adapter
        var hwTyp = GetHardwareTyp(firmwareupdate.FirmwareupdateKompatibilitaeten);
        // A missing type, a nonzero system id or any other adapter type all lead to the same
        // exception. When hwTyp is null, the interpolated type in the message is empty.
        if (!hwTyp.HasValue || hwTyp.Value.hwVersionSystemId != 0 ||
            (HardwareProgrammiergeraetTyp)hwTyp.Value.hwVersionTypId is not HardwareProgrammiergeraetTyp.Programmieradapter and not HardwareProgrammiergeraetTyp.ProgrammieradapterLayoutV3)
        {
            throw new FwUpdateForDifferentHardwareVersion($"HW-Typ: {(HardwareTyp?)hwTyp?.hwVersionTypId}");
        }

        // Each branch assigns all four values before the shared call at the end.
        ProgadaptConnection progadaptConnection;
        VersionTriplet hardwareVersion;
        VersionTriplet firmwareVersion;
        uint lanbeNex;
        // Through a programming device, the adapter attached to it must report both a LANBENEX and a
        // version. The connection is then rebuilt on the active connection path, using the
        // device's LANBENEX, before it is wrapped as an adapter connection.
        if (programmiergeraetId is not null) // connection via programming device
        {
            var programmiergeraeteManager = ApiEnvironment.ResolveService<IProgrammiergeraeteManager>();
            // An unknown programming device id throws ObjectNotFound before any connection
            // attempt.
            var programmiergeraetDTO = await programmiergeraeteManager.GetByIdDtoAsync(programmiergeraetId.Value) ?? throw new ObjectNotFound();
            var connection = await _commConnectionWorker.MakeBxpConnectionAsync(programmiergeraetDTO, userSessionId, ProgrammiergeraetKonfigZugriff.NoConfig);
            var bxp = await _commProgrammiergeraeteWorker.IdentifyBxpAsync(connection, user);
            if (!bxp.HasLanbenexProgadapt || bxp.VersionProgadapt is null) throw new FwUpdateOnlyConnectedProgrammingComponents("IdentifyBxpAsync return does not indicate connected PA");
            connection = _commProgrammiergeraeteWorker.MakeBxpConnection(bxp.ActiveConnection, bxp.Lanbenex);
            progadaptConnection = _commConnectionWorker.MakeProgadaptConnection(connection);
            (hardwareVersion, firmwareVersion) = VersionsFromGrpc(bxp.VersionProgadapt);
            // The adapter's own LANBENEX is what goes to the transfer, not the programming
            // device's.
            lanbeNex = bxp.LanbenexProgadapt;
        }
        else // direct USB connection
        {
            // Over direct USB, the version and LANBENEX come from the connection-path check. A null
            // result means no adapter is reachable.
            progadaptConnection = await _commConnectionWorker.MakeProgadaptConnectionAsync(user, userSessionId)!;
            var checkResult = await _commConnectionWorker.CheckProgrammieradapterConnectionPathAsync(progadaptConnection) ?? throw new FwUpdateOnlyConnectedProgrammingComponents("CheckProgrammabilityConnectionPathsAsync returned null");
            (hardwareVersion, firmwareVersion) = VersionsFromGrpc(checkResult);
            lanbeNex = checkResult.Lanbenex;
        }

        // Both connection paths meet here with the same four inputs.
        return await InstallTransparentProgrammieradapterAsync(progadaptConnection, lanbeNex, hardwareVersion, firmwareVersion, firmwareupdate);
    }

    /// <summary>
    /// Checks the reported versions against the update, sends the update data with progress
    /// reporting, then reads the connection info again and stores it.
    /// </summary>
    private async Task<ImportResultDTO> InstallTransparentProgrammieradapterAsync(
        ProgadaptConnection progadaptConnection,
        uint lanbeNex,
        VersionTriplet hardwareVersion,
        VersionTriplet firmwareVersion,
        Firmwareupdate firmwareupdate)
    {
        // This runs before anything is sent to the adapter, so an exception here leaves the
        // adapter as it was.
        CheckUpdateApplicable(hardwareVersion, firmwareVersion, firmwareupdate);

        // get prefix for translation of hardware type that belongs to hardware version
        var prefixPa = GlobalEnums.HardwareTypUebersetzen((HardwareTyp)hardwareVersion.Minor, ApiEnvironment.Loc);

        // The update bytes are copied into a ByteString for the worker, and each progress report
        // is forwarded with the translated hardware type as its prefix.
        await _commProgrammieradapterWorker.UpdateFirmwareAsync(
            progadaptConnection,
            lanbeNex,
            ByteString.CopyFrom(firmwareupdate.Updatedaten),
            progress => OnFirmwareUpdateProgressAsync(progress, prefixPa));
        // update info after firmware update
        var commInfo = await _commConnectionWorker.CheckProgrammieradapterConnectionPathAsync(progadaptConnection);
        // A null re-check after a finished transfer is not treated as an error. The stored info is
        // left as it was, and the method still reports one updated entry.
        if (commInfo is not null)
        {
            var programmieradapterManager = ApiEnvironment.ResolveService<IProgrammierAdapterManager>();
            await programmieradapterManager.StoreCommInfoResponseAsync(commInfo);
        }

        // UpdatedEntries is fixed at 1 because the method either updates one device or throws.
        return new ImportResultDTO { UpdatedEntries = 1 };
    }

    /// <summary>
    /// Installs an update on the active ident medium in the connected reader. Unlike the adapter
    /// path, any defined HardwareIdentmediumTyp with system id 0 is accepted. The update is also
    /// refused if the stored firmware version is already present on the medium.
    /// </summary>
    public async Task<ImportResultDTO> InstallTransparentIdentmediumAsync(long firmwareupdateId)
    {
        var firmwareupdate = await GetFirmwareupdateForUpdateAsync(firmwareupdateId);

        // throw, if firmwareupdate is not meant to be applied to identmedium
        var hwTyp = GetHardwareTyp(firmwareupdate.FirmwareupdateKompatibilitaeten);
        if (!hwTyp.HasValue || hwTyp.Value.hwVersionSystemId != 0 ||
            !Enum.IsDefined((HardwareIdentmediumTyp)hwTyp.Value.hwVersionTypId))
        {
            throw new FwUpdateForDifferentHardwareVersion($"HW-Typ: {(HardwareTyp?)hwTyp?.hwVersionTypId}");
        }

        var user = ApiEnvironment.GetUser()!;
        IBlueControlPrincipal principal = ApiEnvironment.GetUserPrincipal();

        // Besides the medium, the read returns the battery state, which is later saved along with
        // the new version.
        var (connectedIdentmedium, akkuzustand) = await _commIdentmedienWorker.ReadSchliessmediumAsync(user, principal.UserSessionId, false, false, 0u);
        // The pattern checks bind hardwareVersion and firmwareversion only for an active key that
        // reports both triplets. Any other medium throws IdentmediumIsNoActiveIdentmedium.
        if (connectedIdentmedium.Bauform != SchliessmediumDTO.Bauformen.AktiverSchluessel ||
            connectedIdentmedium.As<IOptionalHardwareversion>().GetHardwareversionTriplet()! is not { } hardwareVersion ||
            connectedIdentmedium.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet()! is not { } firmwareversion)
        {
            throw new IdentmediumIsNoActiveIdentmedium();
        }
        // A second check, this time against the hardware version the medium actually reports
        // rather than the type in the update record.
        if (!IsUpdateForHardwareVersion(firmwareupdate, hardwareVersion))
        {
            throw new FwUpdateForDifferentHardwareVersion($"{hardwareVersion}");
        }

        var identmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
        // The string form is used only for the system protocol entries.
        var lanbenex = connectedIdentmedium.LanbeNex.ToString();
        // entity is used for "AktionenManager.LogAktionAsync". Even if workers' "UpdateFirmwareAsync" does the same, it is also necessary here. If being empty, LogAktionAsync will silently fail
        var entity = await identmedienManager.GetByWhSchliessmediumIdOrLanbenexAsync(connectedIdentmedium.WHSchliessmediumId, connectedIdentmedium.LanbeNex);

        // When the medium already runs this update, the stored record is first synced with the
        // medium's bootloader and firmware versions and its update-available state. The exception
        // is thrown afterwards, so the caller still sees the refusal but the database matches the
        // device.
        if (IsFirmwareupdateAlreadyApplied(firmwareversion, firmwareupdate))
        {
            if (entity is not null)
            {
                entity.Bootloaderversion = connectedIdentmedium.Bootloaderversion;
                entity.FirmwareversionMajor = firmwareversion.Major;
                entity.FirmwareversionMinor = firmwareversion.Minor;
                entity.FirmwareversionPatch = firmwareversion.Patch;
                await UpdateAktivIdentmediumFirmwareupdateAvailableAsync(entity!);
                await identmedienManager.UpdateAsync(entity.Id, entity, false, principal, true);
            }
            // Thrown whether or not a stored record exists for the medium.
            throw new FwUpdateAlreadyApplied($"{firmwareversion}");
        }

        var aktionenManager = ApiEnvironment.ResolveService<ISchliessmedienAktionenManager>();
        var systemprotokollWriter = ApiEnvironment.ResolveService<ISystemprotokollWriter>();

        // The user's programming device id is attached to every action log entry below.
        var programmiergeraetId = ApiEnvironment.GetUser()!.ProgrammiergeraetId;
        // The start entry is written before the transfer. It is followed by an error entry if the
        // transfer fails, or by an end entry if it succeeds.
        await systemprotokollWriter.WriteProtokollAsync(SystemEreignisGruppe.Schliessmedien, SystemEreignis.IdentmediumFirmwareUpdateStart, lanbenex, principal);
        if (entity is not null)
        {
            await aktionenManager.LogAktionAsync(
                SchliessmediumAktionDTO.Type.FirmwareUpdateInstallationStarted,
                entity.Id,
                programmiergeraetId);
        }
        // firmware update
        var progressMessagePrefix = GlobalEnums.HardwareTypUebersetzen((HardwareTyp)(connectedIdentmedium.HardwareversionTypId ?? (int)HardwareTyp.BEA), ApiEnvironment.Loc);
        // Assigned only inside the try block; the catch rethrows, so the variable is always set
        // once execution passes the block.
        VersionTriplet installedVersion;
        try
        {
            installedVersion = await _commIdentmedienWorker.UpdateFirmwareAsync(
                user,
                principal.UserSessionId,
                (uint)connectedIdentmedium.LanbeNex,
                ByteString.CopyFrom(firmwareupdate.Updatedaten),
                progress => OnFirmwareUpdateProgressAsync(progress, progressMessagePrefix));
        }
        catch
        {
            // The catch takes every exception, writes the error entry and the abort action, then
            // rethrows with throw; so the original exception and stack trace reach the caller.
            await systemprotokollWriter.WriteProtokollAsync(SystemEreignisGruppe.Schliessmedien, SystemEreignis.IdentmediumFirmwareUpdateError, lanbenex, principal);
            if (entity is not null)
            {
                await aktionenManager.LogAktionAsync(
                    SchliessmediumAktionDTO.Type.FirmwareUpdateAborted,
                    entity.Id,
                    programmiergeraetId);
            }
            throw;
        }
        await systemprotokollWriter.WriteProtokollAsync(SystemEreignisGruppe.Schliessmedien, SystemEreignis.IdentmediumFirmwareUpdateEnd, lanbenex, principal);
        if (entity is not null)
        {
            await aktionenManager.LogAktionAsync(
                SchliessmediumAktionDTO.Type.FirmwareUpdateInstallationFinished,
                entity.Id,
                programmiergeraetId);
        }

        // The stored info is updated with the version the worker reports as installed, not the
        // version in the update record, and stamped with the current UTC time from TimeProvider.
        // It is saved only when UpdateAktivIdentmediumInfoAsync returns true.
        if (entity is not null)
        {
            // update identmedium info
            if (await identmedienManager.UpdateAktivIdentmediumInfoAsync(entity, connectedIdentmedium.Bootloaderversion, installedVersion, akkuzustand, ApiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime, principal))
            {
                await identmedienManager.UpdateAsync(entity.Id, entity, false, principal, true);
            }
        }

        return new ImportResultDTO { UpdatedEntries = 1 };
    }

    /// <summary>
    /// Parses the hardware and firmware version strings from the connection-path check. The
    /// hardware string is checked first, and each failure has its own exception type that carries
    /// the bad string.
    /// </summary>
    private static (VersionTriplet hardwareVersion, VersionTriplet firmwareVersion) VersionsFromGrpc(CommInfoDTO commInfo)
    {
        if (!VersionTriplet.TryParse(commInfo.HardwareVersion, out var hardwareVersion)) { throw new HwVersionStringInvalid($"Hardware version string '{commInfo.HardwareVersion}' invalid"); }
        if (!VersionTriplet.TryParse(commInfo.FirmwareVersion, out var firmwareVersion)) { throw new FwVersionStringInvalid($"Firmware version string '{commInfo.FirmwareVersion}' invalid"); }
        return (hardwareVersion, firmwareVersion);
    }

    /// <summary>
    /// Same parsing for the gRPC Version message that reports the adapter behind a programming
    /// device.
    /// </summary>
    private static (VersionTriplet hardwareVersion, VersionTriplet firmwareVersion) VersionsFromGrpc(WhComm.Common.Version commInfo)
    {
        if (!VersionTriplet.TryParse(commInfo.HwVersion, out var hardwareVersion)) { throw new HwVersionStringInvalid($"Hardware version string '{commInfo.HwVersion}' invalid"); }
        if (!VersionTriplet.TryParse(commInfo.FwVersion, out var firmwareVersion)) { throw new FwVersionStringInvalid($"Firmware version string '{commInfo.FwVersion}' invalid"); }
        return (hardwareVersion, firmwareVersion);
    }

    /// <summary>
    /// Loads an update and enforces the rules shared by both install paths: the record must exist,
    /// must hold data, and must have its compatibility records loaded. The minimum software version
    /// is compared as a System.Version. For example, a minimum of 2.5.0 against a running 2.4.9
    /// throws, because 2.5.0 is greater.
    /// </summary>
    public async Task<Firmwareupdate> GetFirmwareupdateForUpdateAsync(long firmwareupdateId)
    {
        var firmwareupdate = (await GetByIdAsync(firmwareupdateId)) ?? throw new ObjectNotFound($"Kein {nameof(Firmwareupdate)} mit id {firmwareupdateId}");
        if (firmwareupdate.Updatedaten is null) throw new ObjectNotFound($"{nameof(Firmwareupdate)} mit id {firmwareupdateId} enthält keine Daten");
        // make sure navigation property is loaded
        await DbContext.EnsureCollectionLoadedAsync(firmwareupdate, fw => fw.FirmwareupdateKompatibilitaeten);

        // If the FW requires a newer BC version, inform the user accordingly
        if (new Version(firmwareupdate.MinBcVersionMajor, firmwareupdate.MinBcVersionMinor, firmwareupdate.MinBcVersionPatch) > SoftwareVersions.ComparableVersion)
        {
            throw new FwUpdateRequiresNewerBcVersion($"{firmwareupdate.MinBcVersionMajor}.{firmwareupdate.MinBcVersionMinor}.{firmwareupdate.MinBcVersionPatch}");
        }

        return firmwareupdate;
    }

    /// <summary>
    /// Every firmware update that applies to each of the door components with the given WHU-IDs
    /// (LanbeNex), as pairs of component and update; a component without recorded hardware and
    /// firmware versions gives none.
    /// </summary>
    public IEnumerable<(Tuerkomponente tuerkomponente, Firmwareupdate firmwareupdate)> GetFirmwareupdatesForTuerkomponentenWhUids(IReadOnlyCollection<long> whUids)
    {
        // All components whose LANBENEX is in the list are loaded with ToList. An id with no
        // matching component yields nothing. Because the method is an iterator, the query runs
        // only when the caller starts enumerating.
        var tuerkomponenten = DbContext.Tuerkomponenten.Where(tk => whUids.Contains(tk.LanbeNex)).ToList();
        foreach (var tuerkomponente in tuerkomponenten)
        {
            // Only the component's own versions are used; the control unit versions are discarded
            // here.
            var (hardwareVersion, firmwareVersion, _, _) = ((ITuerkomponenteVersionInfos)tuerkomponente).GetVersionTriplets();
            if (hardwareVersion is null || firmwareVersion is null)
                continue;

            // The applicable updates are listed in full before the first yield, so each query
            // finishes before control goes back to the caller.
            foreach (var firmwareupdate in FwUpdatesFor(hardwareVersion, firmwareVersion).ToList())
                yield return (tuerkomponente, firmwareupdate);
        }
    }

    /// <summary>
    /// Find the latest firmwareupdates we want to apply (in order). If some of the versions in the infos are null, the firmwareupdate is null too
    /// </summary>
    public (Firmwareupdate? tuerkomponenteFirmwareupdate, Firmwareupdate? steuereinheitFirmwareupdate) FindLatestFirmwareupdatesToApplyInOrder(
        ITuerkomponenteVersionInfos tuerkomponenteVersionInfos, long? preferredFirmwareupdateId)
    {
        var(hardwareVersionTk, firmwareVersionTk, hardwareVersionSteuereinheit, firmwareVersionSteuereinheit) = tuerkomponenteVersionInfos.GetVersionTriplets();
        if (hardwareVersionTk is null || firmwareVersionTk is null)
        {
            // Without component versions, even control unit versions that are present are not
            // looked up.
            return (null, null);
        }
        return FindLatestFirmwareupdatesToApplyInOrder(hardwareVersionTk, firmwareVersionTk, hardwareVersionSteuereinheit, firmwareVersionSteuereinheit, preferredFirmwareupdateId);
    }

    /// <summary>
    /// Find the latest firmwareupdates we want to apply (in order)
    /// </summary>
    public (Firmwareupdate? tuerkomponenteFirmwareupdate, Firmwareupdate? steuereinheitFirmwareupdate) FindLatestFirmwareupdatesToApplyInOrder(
        VersionTriplet hardwareVersionTuerkomponente, VersionTriplet firmwareVersionTuerkomponente,
        VersionTriplet? hardwareVersionSteuereinheit, VersionTriplet? firmwareVersionSteuereinheit,
        long? preferredFirmwareupdateId)
    {
        // The same preferred id is passed to both lookups. It only takes effect in a lookup whose
        // applicable updates contain it.
        var tuerkomponenteFirmwareupdate = FindLatestOrPreferredFirmwareupdate(hardwareVersionTuerkomponente, firmwareVersionTuerkomponente, preferredFirmwareupdateId);
        if (hardwareVersionSteuereinheit == null || firmwareVersionSteuereinheit == null)
        {
            return (tuerkomponenteFirmwareupdate, null);
        }
        var steuereinheitFirmwareupdate = FindLatestOrPreferredFirmwareupdate(hardwareVersionSteuereinheit, firmwareVersionSteuereinheit, preferredFirmwareupdateId);
        return (tuerkomponenteFirmwareupdate, steuereinheitFirmwareupdate);
    }

    /// <summary>
    /// Returns the preferred update when it is among those applicable to the versions, otherwise
    /// the latest applicable one. For example, with applicable updates 1.2.0 (id 7) and 1.3.1 (id
    /// 9), preferred id 7 returns 7, while preferred id 5 returns 9.
    /// </summary>
    public Firmwareupdate? FindLatestOrPreferredFirmwareupdate(VersionTriplet hardwareVersion, VersionTriplet firmwareVersion, long? preferredFirmwareupdateId)
    {
        var tuerkomponenteFirmwareupdates = FwUpdatesFor(hardwareVersion, firmwareVersion);

        if (preferredFirmwareupdateId is { } preferredFwId)
        {
            // FirstOrDefault on the IQueryable adds the id filter to the query instead of loading
            // every applicable update.
            var preferredFwForFirmware = tuerkomponenteFirmwareupdates.FirstOrDefault(fw => fw.Id == preferredFwId);
            if (preferredFwForFirmware is not null) return preferredFwForFirmware;
        }

        return FindLatestFirmwareupdate(tuerkomponenteFirmwareupdates);
    }

    private Firmwareupdate? FindLatestFirmwareupdate(VersionTriplet hardwareVersion, VersionTriplet firmwareVersion)
    {
        var tuerkomponenteFirmwareupdates = FwUpdatesFor(hardwareVersion, firmwareVersion);
        return FindLatestFirmwareupdate(tuerkomponenteFirmwareupdates);
    }

    /// <summary>
    /// Sorts by major, then minor, then patch, all descending, and takes the first, so 2.0.0 wins
    /// over 1.9.9. Updates with equal versions get no further ordering, and an empty set gives
    /// null.
    /// </summary>
    private static Firmwareupdate? FindLatestFirmwareupdate(IQueryable<Firmwareupdate> tuerkomponenteFirmwareupdates)
    {
        return tuerkomponenteFirmwareupdates
            .OrderByDescending(fw => fw.FwVersionMajor)
            .ThenByDescending(fw => fw.FwVersionMinor)
            .ThenByDescending(fw => fw.FwVersionPatch)
            .FirstOrDefault();
    }

    /// <summary>
    /// Async variant that returns ids instead of entities. It follows the same rule: missing
    /// component versions give (null, null).
    /// </summary>
    public async Task<(long? tuerkomponenteFirmwareupdateId, long? steuereinheitFirmwareupdateId)> FindLatestFirmwareupdateIdsToApplyInOrderAsync(
        ITuerkomponenteVersionInfos tuerkomponenteVersionInfos, long? preferredFirmwareupdateId)
    {
        var(hardwareVersionTk, firmwareVersionTk, hardwareVersionSteuereinheit, firmwareVersionSteuereinheit) = tuerkomponenteVersionInfos.GetVersionTriplets();
        if (hardwareVersionTk is null || firmwareVersionTk is null)
        {
            return (null, null);
        }
        return await FindLatestFirmwareupdateIdsToApplyInOrderAsync(hardwareVersionTk, firmwareVersionTk, hardwareVersionSteuereinheit, firmwareVersionSteuereinheit, preferredFirmwareupdateId);
    }
}
