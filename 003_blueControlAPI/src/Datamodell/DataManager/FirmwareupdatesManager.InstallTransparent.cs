/*
 * Installs an uploaded firmware update on connected hardware and returns how many updates were
 * applied. It covers two setups: a door component reached through the session's connection path,
 * optionally with a control or motor unit behind it, and a programming device made of a BXP with
 * RF frontend and Linux parts plus a programming adapter. The uploaded update goes to the device
 * it fits. Companion devices on the same path get the latest stored update matching their own
 * reported versions, via FindLatestFirmwareupdate. Transfers run one after another with progress
 * callbacks that receive the running applied count and the planned total, and the door flow writes
 * the resulting versions back into the stored door component record.
 */
using Google.Protobuf;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using static blueControlAPI.Helper.GlobalEnums;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.WhComm.Connection;
using blueControlAPI.WebSerial.Connection;
using ProgrammiergeraetDTO = blueControlAPI.Datamodell.DTO.ProgrammiergeraetDTO;

namespace blueControlAPI.Datamodell.DataManager;

public partial class FirmwareupdatesManager : BaseDataManager<Firmwareupdate, FirmwareupdateDTO>, IFirmwareupdatesManager
{

    #region [ Methods ]

    /// <summary>
    /// Method for applying update bins to tuerkmomponente or steuereinheit
    /// </summary>
    /// <param name="firmwareupdateId">Callers firmware-upload-id</param>
    /// <param name="onUpdateProgress">callback running updating progress</param>
    /// <returns>ImportResultDTO with the number of applied firmwareupdates</returns>
    public async Task<ImportResultDTO> InstallTransparentTuerkomponenteAsync(long firmwareupdateId, Func<ProgressStep, Task>? onUpdateProgress = null)
    {
        // The user and session id are passed to every device call below, so all transfers run on
        // the connection belonging to this session.
        Benutzer benutzer = ApiEnvironment.GetUser();
        string userSessionId = ApiEnvironment.GetUserSessionId();

        // The update is loaded before any device is contacted; it is then checked against the
        // reported device versions by CheckUpdateApplicable.
        Firmwareupdate? firmwareupdate = await GetFirmwareupdateForUpdateAsync(firmwareupdateId);

        (var tuerkomponenteInfo, var steuereinheitInfo) = await _commConnectionWorker.CheckDoorWithControlOrEtbMotorUnitConnectionPathAsync(benutzer, userSessionId);

        // Without a door component nothing can be updated, so the call fails here; a null control
        // unit info is allowed and selects the single-device branch below.
        if (tuerkomponenteInfo == null)
        {
            throw new FwUpdateOnlyConnectedOfflineComponents("CheckDoorWithControlOrEtbMotorUnitConnectionPathAsync returned null");
        }

        // The door hardware version is parsed up front because both branches need it: for
        // FindLatestFirmwareupdate in the control-unit case and for the offline-type check before
        // the door transfer.
        if (!VersionTriplet.TryParse(tuerkomponenteInfo.HardwareVersion.AsSpan(), out VersionTriplet hardwareVersionTuerkomponente))
        {
            throw new HwVersionStringInvalid($"Hardware version string '{tuerkomponenteInfo.HardwareVersion}' invalid");
        }

        var aktionenManager = ApiEnvironment.ResolveService<ITuerkomponentenAktionManager>();
        var timeProvider = ApiEnvironment.ResolveService<TimeProvider>();

        // Lookup by the Lanbenex the device reported; a null result is passed on unchanged, and
        // UpdateTuerkomponenteFirmwareversionAsync then skips its write.
        Tuerkomponente? tuerkomponente = await _tuerkomponentenManager.GetByLanbeNexAsync(tuerkomponenteInfo.Lanbenex);

        // Stores the versions the devices report now, before anything is installed, so the record
        // matches the hardware even if a transfer below fails.
        await UpdateTuerkomponenteFirmwareversionAsync(tuerkomponente, tuerkomponenteInfo, steuereinheitInfo);

        // Stays null unless both devices get an update; it is then set to the control unit's label
        // for the first transfer and switched to the door component's label for the second.
        string? firmwareupdateProgressMessagePrefix = null;

        // updateCount is the planned total; it starts at 1 and becomes 2 only when both the
        // control unit and the door component receive an update.
        int updateCount = 1;
        int updatesApplied = 0;

        Firmwareupdate? tuerkomponenteFirmwareupdate;

        if (steuereinheitInfo == null)
        {
            // Without a control unit the upload can only be meant for the door component, so it is
            // checked against the door component's info alone and used as the door update.
            CheckUpdateApplicable(tuerkomponenteInfo, firmwareupdate);

            tuerkomponenteFirmwareupdate = firmwareupdate;
        }
        else
        {
            // With a control or motor unit attached, the uploaded update may target either device;
            // isUpdateForSteuereinheit tells which one, and the other device is given the latest
            // matching update found for its own hardware and firmware version, or null if there is
            // none.
            bool tuerkomponenteUpdate = CheckUpdateApplicable(tuerkomponenteInfo, steuereinheitInfo, firmwareupdate).isUpdateForSteuereinheit;

            // Filled in one of the two branches below, either with the upload or with a looked-up
            // update that may be null.
            Firmwareupdate? steuereinheitFirmwareupdate;

            // When true, the upload goes to the control unit, and the door component's firmware
            // version must parse so its latest matching update can be looked up; a null lookup
            // leaves the door component as it is.
            if (tuerkomponenteUpdate)
            {
                steuereinheitFirmwareupdate = firmwareupdate;

                if (!VersionTriplet.TryParse(tuerkomponenteInfo.FirmwareVersion.AsSpan(), out VersionTriplet firmwareVersionTuerkomponente))
                {
                    throw new FwVersionStringInvalid($"Firmware version string '{tuerkomponenteInfo.FirmwareVersion}' invalid");
                }

                tuerkomponenteFirmwareupdate = FindLatestFirmwareupdate(hardwareVersionTuerkomponente, firmwareVersionTuerkomponente);
            }
            else
            {
                // Otherwise the upload is the door update, and the control unit's hardware and
                // firmware versions must both parse so its own latest matching update can be
                // looked up.
                tuerkomponenteFirmwareupdate = firmwareupdate;

                if (!VersionTriplet.TryParse(steuereinheitInfo.HardwareVersion.AsSpan(), out VersionTriplet hardwareVersionSteuerEtbMotor))
                {
                    throw new HwVersionStringInvalid($"Hardware version string '{steuereinheitInfo.HardwareVersion}' invalid");
                }

                if (!VersionTriplet.TryParse(steuereinheitInfo.FirmwareVersion.AsSpan(), out VersionTriplet firmwareVersionSteuerEtbMotor))
                {
                    throw new FwVersionStringInvalid($"Firmware version string '{steuereinheitInfo.FirmwareVersion}' invalid");
                }

                steuereinheitFirmwareupdate = FindLatestFirmwareupdate(hardwareVersionSteuerEtbMotor, firmwareVersionSteuerEtbMotor);
            }

            // Example: the control unit is an EtbMotoreinheit and both updates exist, so the
            // prefix is the localized EtbMotoreinheit label; with only one update the prefix is
            // null.
            firmwareupdateProgressMessagePrefix = steuereinheitFirmwareupdate != null && tuerkomponenteFirmwareupdate != null
                    ? steuereinheitInfo.HardwareType == HardwareTyp.EtbMotoreinheit
                        ? ApiEnvironment.Loc.ValueForKey(L10n.EtbMotoreinheit)
                        : ApiEnvironment.Loc.ValueForKey(L10n.Steuereinheit)
                    : null;

            // When both devices have an update, the control unit is always transferred before the
            // door component.
            if (steuereinheitFirmwareupdate != null)
            {
                if (tuerkomponenteFirmwareupdate != null)
                {
                    ++updateCount;
                }

                // Carried across progress callbacks: each call receives the step returned by the
                // call before it, starting from null.
                FirmwareUpdateProgress.Types.Step? previousStep = null;

                // An EtbIr door component with an EtbMotoreinheit takes a different transfer call
                // than other control units; both run through the door component, addressed by the
                // control unit's Lanbenex.
                if (tuerkomponenteInfo.HardwareType == HardwareTyp.EtbIr && steuereinheitInfo.HardwareType == HardwareTyp.EtbMotoreinheit)
                {
                    await _commTuerkomponentenWorker.UpdateEtbMotorUnitFirmwareViaDoorAsync(
                        benutzer,
                        userSessionId,
                        steuereinheitInfo.Lanbenex,
                        ByteString.CopyFrom(steuereinheitFirmwareupdate.Updatedaten),
                        async (progress) => 
                        {
                            // The control-unit transfer reports through
                            // StartVerifytUpdateProgressResAsync, while the door transfer below
                            // uses StartUpdateProgressResAsync; both get the same door and control
                            // unit context.
                            previousStep = await StartVerifytUpdateProgressResAsync(onUpdateProgress, steuereinheitInfo, progress, firmwareupdateProgressMessagePrefix, updatesApplied, updateCount, tuerkomponenteInfo, tuerkomponente, aktionenManager, timeProvider, previousStep);
                        }
                        );
                }
                else
                {
                    await _commTuerkomponentenWorker.UpdateControlUnitFirmwareViaDoorAsync(
                        benutzer,
                        userSessionId,
                        steuereinheitInfo.Lanbenex,
                        ByteString.CopyFrom(steuereinheitFirmwareupdate.Updatedaten),
                        async (progress) =>
                        {
                            previousStep = await StartVerifytUpdateProgressResAsync(onUpdateProgress, steuereinheitInfo, progress, firmwareupdateProgressMessagePrefix, updatesApplied, updateCount, tuerkomponenteInfo, tuerkomponente, aktionenManager, timeProvider, previousStep);
                        });
                }

                // Records the installed control-unit update on the stored door component only
                // after the transfer call has returned.
                await UpdateTuerkomponenteFirmwareverionSteueinheitAsync(tuerkomponente, steuereinheitFirmwareupdate);

                // Incremented only after the transfer, and the callbacks read the variable when
                // they run, so the control-unit progress reports 0 applied and a following door
                // transfer reports 1.
                ++updatesApplied;
            }

            // From here progress belongs to the door component, so the prefix switches to its
            // label, again only when both devices get an update.
            firmwareupdateProgressMessagePrefix = steuereinheitFirmwareupdate != null && tuerkomponenteFirmwareupdate != null ? ApiEnvironment.Loc.ValueForKey(L10n.Tuerkomponente) : null;
        }

        if (tuerkomponenteFirmwareupdate != null)
        {
            // Door updates are only sent to hardware whose version has major 0 and a minor that is
            // a defined HardwareOfflineTyp value; any other major, or an undefined minor, throws.
            // In the control-unit case this check runs after the control unit was already updated.
            if (hardwareVersionTuerkomponente.Major != 0 || !Enum.IsDefined((HardwareOfflineTyp)hardwareVersionTuerkomponente.Minor))
            {
                throw new FwUpdateOnlyConnectedOfflineComponents($"HW-Typ: {(HardwareTyp)hardwareVersionTuerkomponente.Minor}");
            }

            // A fresh previousStep, so the door transfer's progress sequence starts again from
            // null.
            FirmwareUpdateProgress.Types.Step? previousStep = null;

            await _commTuerkomponentenWorker.UpdateComponentFirmwareAsync(
                benutzer,
                userSessionId,
                tuerkomponenteInfo.Lanbenex,
                ByteString.CopyFrom(tuerkomponenteFirmwareupdate.Updatedaten),
                async (progress) =>
                {
                    previousStep = await StartUpdateProgressResAsync(onUpdateProgress, steuereinheitInfo, progress, firmwareupdateProgressMessagePrefix, updatesApplied, updateCount, tuerkomponenteInfo, tuerkomponente, aktionenManager, timeProvider, previousStep);
                });


            // Stores the applied door update on the stored record after the transfer completes.
            await UpdateTuerkomponenteFirmwareAsync(tuerkomponente, tuerkomponenteFirmwareupdate);

            ++updatesApplied;
        }

        // UpdatedEntries counts transfers that returned, at most 2.
        return new ImportResultDTO()
        {
            UpdatedEntries = updatesApplied,
        };
    }

    /// <summary>
    /// Writes the reported firmware versions into the stored door component only when they differ,
    /// and recomputes the update-available state before saving. Does nothing when no stored record
    /// exists for the Lanbenex.
    /// </summary>
    private async Task UpdateTuerkomponenteFirmwareversionAsync(Tuerkomponente? tuerkomponente, CommInfoDTO tuerkomponenteInfo, CommInfoDTO? steuereinheitInfo)
    {
        if (tuerkomponente != null)
        {
            bool update = false;

            // Comparison is on the raw version strings, so any textual difference counts as a
            // change.
            if (tuerkomponente.Firmwareversion != tuerkomponenteInfo.FirmwareVersion)
            {
                tuerkomponente.Firmwareversion = tuerkomponenteInfo.FirmwareVersion;

                update = true;
            }

            // The control-unit version is only touched when a control unit was reported; otherwise
            // the record keeps its stored value.
            if (steuereinheitInfo != null && tuerkomponente.FirmwareversionSteuereinheit != steuereinheitInfo.FirmwareVersion)
            {
                tuerkomponente.FirmwareversionSteuereinheit = steuereinheitInfo.FirmwareVersion;

                update = true;
            }

            // The flag avoids a save when nothing changed.
            if (update)
            {
                await UpdateTuerkomponenteFirmwareupdateAvailableAsync(tuerkomponente);
                await _tuerkomponentenManager.UpdateAsync(tuerkomponente.Id, tuerkomponente, false, ApiEnvironment.GetUserPrincipal(), true);
            }
        }
    }

    /// <summary>
    /// Method for applying update bins to program-device
    /// </summary>
    /// <param name="firmwareupdateId">Callers firmware-upload-id</param>
    /// <param name="programmiergeraetId">When set, this programmiergeraet is used instead of the one bound to the current user.</param>
    /// <returns>ImportResultDTO with the number of applied firmwareupdates</returns>
    public async Task<ImportResultDTO> InstallTransparentProgrammiergeraetAsync(long firmwareupdateId, long? programmiergeraetId = null)
    {
        var programmiergeraeteManager = ApiEnvironment.ResolveService<IProgrammiergeraeteManager>();

        var benutzer = ApiEnvironment.GetUser();
        var principal = ApiEnvironment.GetUserPrincipal();

        // The session id comes from the principal and is used both for the BXP connection and to
        // find this session's WebSerial connection.
        string userSessionId = principal.UserSessionId;

        var firmwareupdate = await GetFirmwareupdateForUpdateAsync(firmwareupdateId);
        // The update's compatibilities yield a hardware type and subtype; only type 0 with a
        // subtype defined in HardwareProgrammiergeraetTyp passes, and anything else, including no
        // result, throws with the subtype shown as a HardwareTyp.
        var hwTypeAndSubtype = GetHardwareTyp(firmwareupdate.FirmwareupdateKompatibilitaeten);
        if (hwTypeAndSubtype == null || hwTypeAndSubtype.Value.Item1 != 0 
                    || !Enum.IsDefined((HardwareProgrammiergeraetTyp)hwTypeAndSubtype.Value.Item2))
        {
            var hwType = (HardwareTyp?)hwTypeAndSubtype?.Item2;
            throw new FwUpdateForDifferentHardwareVersion($"HW-Typ: {hwType}");
        }

        // The switch fills exactly one of these three slots with the upload; the others may later
        // receive the latest stored update matching the device's reported versions.
        Firmwareupdate? firmwareupdateBxpRfFrontend = null;
        Firmwareupdate? firmwareupdateBxpLinux = null;
        Firmwareupdate? firmwareupdatePa = null;

        // Each prefix is the localized hardware type label for its progress messages and is set
        // only when that update will run.
        string? prefixBxpRfFrontend = null;
        string? prefixBxpLinux = null;
        string? prefixPa = null;

        // Both adapter layouts map to the adapter slot and all three Linux variants to the BXP
        // Linux slot; a defined subtype not listed here throws.
        switch ((HardwareProgrammiergeraetTyp)hwTypeAndSubtype.Value.Item2)
        {
            case HardwareProgrammiergeraetTyp.Programmieradapter:
            case HardwareProgrammiergeraetTyp.ProgrammieradapterLayoutV3:
                firmwareupdatePa = firmwareupdate;
                break;
            case HardwareProgrammiergeraetTyp.BxpRfFrontend:
                firmwareupdateBxpRfFrontend = firmwareupdate;
                break;
            case HardwareProgrammiergeraetTyp.BxpLinuxTx28:
            case HardwareProgrammiergeraetTyp.BxpLinuxTxmp:
            case HardwareProgrammiergeraetTyp.BxpLinuxTxmpYocto5:
                firmwareupdateBxpLinux = firmwareupdate;
                break;
            default:
                throw new CommonError($"HW-Typ {(HardwareProgrammiergeraetTyp)hwTypeAndSubtype.Value.Item2} nicht unterstützt");
        }

        BxpConnection bxpConnection;

        
        // Connection choice, in order: an explicitly given device, opened without its
        // configuration; else the BXP assigned to the user, opened with the user's device
        // configuration; else this session's WebSerial connection.
        if (programmiergeraetId.HasValue)
        {
            // An unknown id throws ObjectNotFound instead of falling back to the user's own
            // device.
            var programmiergeraet = await programmiergeraeteManager.GetByIdDtoAsync(programmiergeraetId.Value) ?? throw new ObjectNotFound();

            bxpConnection = await _commConnectionWorker.MakeBxpConnectionAsync(programmiergeraet, userSessionId, ProgrammiergeraetKonfigZugriff.NoConfig);
        }
        else
        {
            if (await programmiergeraeteManager.GetBxpForUserAsync(benutzer) is ProgrammiergeraetDTO userBxp)
            {
                bxpConnection = await _commConnectionWorker.MakeBxpConnectionAsync(userBxp, userSessionId, benutzer.ProgrammiergeraetKonfig);
            }
            else
            {
                var wsConnMgr = ApiEnvironment.ResolveService<IWebSerialConnectionManager>();
                // A BXP Linux over WebSerial counts only when it reported a Lanbenex above 0; null
                // info makes the comparison false.
                if (wsConnMgr.TryGetConnectionForUserSessionId(userSessionId, out var webSerialConn) && webSerialConn != null && webSerialConn.ConnectedBxpLinuxInfo?.Lanbenex > 0)
                {
                    bxpConnection = _commConnectionWorker.MakeBxpConnection(webSerialConn.ConnectionId, webSerialConn.ConnectedBxpLinuxInfo.Lanbenex);
                }
                else if (firmwareupdatePa != null && webSerialConn != null && webSerialConn.ConnectedProgrammieradapterInfo?.Lanbenex > 0
                                && VersionTriplet.TryParse(webSerialConn.ConnectedProgrammieradapterInfo.HardwareVersion.AsSpan(), out var connectedHardwareVersion)
                                && VersionTriplet.TryParse(webSerialConn.ConnectedProgrammieradapterInfo.FirmwareVersion.AsSpan(), out var connectedFirmwareVersion))
                {
                    // Without a BXP, an adapter upload can still go straight to an adapter
                    // attached over WebSerial, if its Lanbenex is above 0 and both version strings
                    // parse; this returns early and skips the BXP flow.
                    var progadaptConnection = _commConnectionWorker.MakeProgadaptConnection(webSerialConn);

                    return await InstallTransparentProgrammieradapterAsync(progadaptConnection, webSerialConn.ConnectedProgrammieradapterInfo.Lanbenex, connectedHardwareVersion, connectedFirmwareVersion,firmwareupdatePa);
                }
                else
                {
                    // Any other upload without a reachable BXP, or an adapter upload whose adapter
                    // info is missing or unparsable, ends here.
                    throw new NoProgrammiergeraetAssigned();
                }
            }
        }


        // Unlike the door flow the total starts at 0, and each planned update adds one.
        int updateCount = 0;
        int updatesApplied = 0;

        IdentifyResponse initialIdentify;

        try
        {
            // The identify result supplies the reported versions of the BXP, its RF frontend and
            // the adapter, which decide what gets updated.
            initialIdentify = await _commProgrammiergeraeteWorker.IdentifyBxpAsync(bxpConnection, benutzer);
        }
        catch (ProgrammiergeraetErrorPing) when (firmwareupdatePa != null)
        {
            // we are recovering from a BXP "self-bricking"-event - the activation-step in IdentifyBxpAsync will throw an exception because BXP cannot communicate with PA anymore
            var progadaptConnection = await _commConnectionWorker.MakeProgadaptConnectionAsync(benutzer, userSessionId);

            // The adapter is reached directly over its own connection path; with a response, its
            // version info is converted and the adapter-only install runs, returning early.
            var progadaptResonse = await _commConnectionWorker.CheckProgrammieradapterConnectionPathAsync(progadaptConnection);
            if (progadaptResonse == null)
            {
                throw; // don't swallow the original exception if the PA is not connected either
            }

            (var connectedHardwareVersion, var connectedFirmwareVersion) = VersionsFromGrpc(progadaptResonse);

            return await InstallTransparentProgrammieradapterAsync(progadaptConnection, progadaptResonse.Lanbenex, connectedHardwareVersion, connectedFirmwareVersion, firmwareupdatePa);
        }

        // The connection is rebuilt from the identify result so later calls use the active
        // connection and the Lanbenex the BXP reported.
        bxpConnection = _commProgrammiergeraeteWorker.MakeBxpConnection(initialIdentify.ActiveConnection, initialIdentify.Lanbenex);
        // An RF frontend upload also pulls in the latest stored BXP Linux update for the BXP's
        // reported versions, and a Linux upload does the same for the RF frontend below; each
        // companion found adds one to updateCount.
        if (firmwareupdateBxpRfFrontend != null)
        {
            updateCount++;


            // CheckUpdateApplicable returns the installed version as Item1; its Minor, cast to
            // HardwareTyp, gives the prefix label.
            VersionTriplet installedVersion = CheckUpdateApplicable(initialIdentify.VersionBxprffe, firmwareupdateBxpRfFrontend).Item1;
            prefixBxpRfFrontend = GlobalEnums.HardwareTypUebersetzen((HardwareTyp)installedVersion.Minor, ApiEnvironment.Loc);

            var (versionBxpHardware, versionBxpFirmware) = VersionsFromGrpc(initialIdentify.VersionBxp);
            firmwareupdateBxpLinux = FindLatestFirmwareupdate(versionBxpHardware, versionBxpFirmware);

            if (firmwareupdateBxpLinux != null)
            {
                prefixBxpLinux = GlobalEnums.HardwareTypUebersetzen((HardwareTyp)versionBxpHardware.Minor, ApiEnvironment.Loc);
                updateCount++;
            }
        }
        else if (firmwareupdateBxpLinux != null)
        {
            updateCount++;

            VersionTriplet installedVersion = CheckUpdateApplicable(initialIdentify.VersionBxp, firmwareupdateBxpLinux).Item1;
            prefixBxpLinux = GlobalEnums.HardwareTypUebersetzen((HardwareTyp)installedVersion.Minor, ApiEnvironment.Loc);

            var (versionBxpRfHardware, versionBxpRfFirmware) = VersionsFromGrpc(initialIdentify.VersionBxprffe);
            firmwareupdateBxpRfFrontend = FindLatestFirmwareupdate(versionBxpRfHardware, versionBxpRfFirmware);

            if (firmwareupdateBxpRfFrontend != null)
            {
                prefixBxpRfFrontend = GlobalEnums.HardwareTypUebersetzen((HardwareTyp)versionBxpRfHardware.Minor, ApiEnvironment.Loc);
                updateCount++;
            }
        }

        // An adapter upload needs the identify result to report both an adapter version and an
        // adapter Lanbenex, otherwise it throws; it pulls in no BXP companions, since the branches
        // above only run for BXP uploads.
        if (firmwareupdatePa != null)
        {
            updateCount++;

            if (initialIdentify.VersionProgadapt == null || !initialIdentify.HasLanbenexProgadapt)
            {
                throw new FwUpdateOnlyConnectedProgrammingComponents("CheckProgrammabilityConnectionPathsAsync returned null");
            }

            VersionTriplet installedVersion = CheckUpdateApplicable(initialIdentify.VersionProgadapt, firmwareupdatePa).Item1;
            prefixPa = GlobalEnums.HardwareTypUebersetzen((HardwareTyp)installedVersion.Minor, ApiEnvironment.Loc);
        }
        else 
        {
            // For BXP uploads a reported adapter is checked for its own latest matching update.
            if (initialIdentify.VersionProgadapt != null && initialIdentify.HasLanbenexProgadapt)
            {
                var (versionPaHardware, versionPaFirmware) = VersionsFromGrpc(initialIdentify.VersionProgadapt);
                // BXP and PA managed separately, PA might be updated standalone
                firmwareupdatePa = FindLatestFirmwareupdate(versionPaHardware, versionPaFirmware);
                if (firmwareupdatePa != null)
                {
                    prefixPa = GlobalEnums.HardwareTypUebersetzen((HardwareTyp)versionPaHardware.Minor, ApiEnvironment.Loc);
                    updateCount++;
                }
            }
        }

        // Transfers run in a fixed order: adapter, then RF frontend, then BXP Linux. The adapter
        // is addressed by its own Lanbenex over the BXP connection.
        if (firmwareupdatePa != null && initialIdentify.VersionProgadapt != null)
        {
            // updatesApplied is read when each callback runs, so with three updates they report 0,
            // 1 and 2 applied against a total of 3.
            await _commProgrammieradapterWorker.UpdateFirmwareAsync(bxpConnection, initialIdentify.LanbenexProgadapt, ByteString.CopyFrom(firmwareupdatePa.Updatedaten), 
                progress => OnFirmwareUpdateProgressAsync(progress, prefixPa, updatesApplied, updateCount));

            updatesApplied++;

            var identifyResponse = await _commProgrammiergeraeteWorker.IdentifyBxpAsync(bxpConnection, benutzer);
        }
        if (firmwareupdateBxpRfFrontend != null)
        {
            await _commProgrammiergeraeteWorker.UpdateBxpFrontendFirmwareAsync(bxpConnection, initialIdentify.Lanbenex, ByteString.CopyFrom(firmwareupdateBxpRfFrontend.Updatedaten), progress => OnFirmwareUpdateProgressAsync(progress, prefixBxpRfFrontend, updatesApplied, updateCount));

            updatesApplied++;

            // After the RF frontend transfer the BXP's time configuration is sent before the next
            // identify.
            await _commProgrammiergeraeteWorker.UpdateBxpTimeConfigAsync(bxpConnection);

            var identifyResponse = await _commProgrammiergeraeteWorker.IdentifyBxpAsync(bxpConnection, benutzer);
        }
        if (firmwareupdateBxpLinux != null)
        {
            // Addressed by the Lanbenex from the first identify, even after the re-identifies
            // above.
            await _commProgrammiergeraeteWorker.UpdateBxpLinuxFirmwareAsync(bxpConnection, initialIdentify.Lanbenex, ByteString.CopyFrom(firmwareupdateBxpLinux.Updatedaten), progress => OnFirmwareUpdateProgressAsync(progress, prefixBxpLinux, updatesApplied, updateCount));

            updatesApplied++;

            var identifyResponse = await _commProgrammiergeraeteWorker.IdentifyBxpAsync(bxpConnection, benutzer);
        }

        // UpdatedEntries is the number of transfers that returned, at most 3.
        return new ImportResultDTO()
        {
            UpdatedEntries = updatesApplied,
        };
    }

    #endregion

}
