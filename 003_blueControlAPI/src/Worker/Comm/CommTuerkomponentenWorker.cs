/*
 * Talks to a door component over gRPC, in both directions. In one direction it reads a component's
 * state and maps the reply onto a CommTuerkomponenteDTO. In the other it builds init, parameter,
 * permission, wipe and firmware-update requests from stored door-component data and streams their
 * progress to a caller-supplied callback. Reading runs a fixed chain of Map* steps, and later
 * steps depend on fields set by earlier ones. The battery lookup, holiday list and time-profile
 * helpers resolve their managers from the API environment on each call. The only state kept across
 * calls is the battery manager, the door client and the logger, resolved once in the constructor.
 */
using blueControl.Interceptors;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Converter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.Grpc;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Worker.CommClient;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Door;
using blueControlAPI.WhComm.EtbMotoreinheit;
using blueControlAPI.WhComm.Info;
using blueControlAPI.WhComm.Steuereinheit;
using Google.Protobuf;
using Grpc.Core;
using Microsoft.Extensions.Logging;
using static blueControlAPI.Datamodell.DTO.AktorDTO;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen;
using static blueControlAPI.WhComm.Door.FreeChoiceOfLockerConfig.Types;
using static blueControlAPI.WhComm.Door.ReadComponentResponse.Types;
using static blueControlAPI.WhComm.Steuereinheit.Steuereinheit;
using DoorConnection = blueControlAPI.WhComm.Connection.DoorConnection;
using SteuereinheitConnection = blueControlAPI.WhComm.Connection.SteuereinheitConnection;
using EtbMotoreinheitConnection = blueControlAPI.WhComm.Connection.EtbMotoreinheitConnection;
using static blueControlAPI.Datamodell.DTO.BatterietypDTO;
using DayChanging = blueControlAPI.WhComm.Common.DayChanging;
using PermanentUnlockingConfig = blueControlAPI.WhComm.Common.PermanentUnlockingConfig;
using CommonTimeProfile = blueControlAPI.WhComm.Common.TimeProfile;
using blueControlAPI.Resources.Localization;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.DataManager;

namespace blueControlAPI.Worker.Comm;

public sealed class CommTuerkomponentenWorker : CommBaseWorker, ICommTuerkomponentenWorker
{

    /// <summary>
    /// Provides the battery table used by FindBatteryTableEntryAsync and the string-to-id lookup
    /// used while mapping version data.
    /// </summary>
    private readonly IBatterietypenManager _batteryManager;
    /// <summary>
    /// Shared client for every door-side call. The control-unit and ETB motor-unit firmware updates
    /// resolve their own clients instead.
    /// </summary>
    private readonly WhComm.Door.Door.DoorClient _doorClient;
    private readonly ILogger<CommTuerkomponentenWorker> _logger;

    public CommTuerkomponentenWorker(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
        _batteryManager = apiEnvironment.ResolveService<IBatterietypenManager>();
        _doorClient = apiEnvironment.ResolveService<WhComm.Door.Door.DoorClient>();
        _logger = apiEnvironment.ResolveService<ILogger<CommTuerkomponentenWorker>>();
    }

    public async Task<CommTuerkomponenteDTO> ReadComponentAsync(Benutzer benutzer, string? userSessionId = null)
    {
        // Each call builds a fresh door connection from the user and optional session. The reply's
        // error is checked before any field of the inner response is read.
        var request = new ReadComponentRequest { DoorConnection = await MakeDoorConnectionAsync(benutzer, userSessionId) };
        var response = await _doorClient.ReadComponentAsync(request);
        response.Error.ThrowIfError();
        var cmpResp = response.Response;

        // The mapping order matters. Manufacturing data sets KomponentenTyp and Bauform. App
        // config sets MitBatteriemanagement, EmaKomponente and MitFreierSchrankwahl. Version data
        // sets the hardware and firmware strings. The battery step needs all of these for its
        // table lookup. MapAppFunctionConfig reads the EMA and locker flags set by
        // MapAppConfigAndAppCapabilitiesConfig.
        CommTuerkomponenteDTO component = new()
        {
            Anlagennummer = cmpResp.SystemNumber,
            Servicekomponente = cmpResp.IsServiceComponent,
            Hotelversion = cmpResp.HotelVersion
        };
        component = MapManufacturingConfig(component, cmpResp.ManufacturingData);
        component = MapAppConfigAndAppCapabilitiesConfig(component, cmpResp.AppConfig, cmpResp.AppCapabilities, cmpResp.Version.HwType);
        component = MapSystemParameter(component, cmpResp.SystemParameter);
        component = MapAppFunctionConfig(component, cmpResp.AppFunctionConfig);
        component = await MapVersionAsync(component, cmpResp.Version);
        // Can throw TuerkomponenteBadBattery for a battery-managed component, in which case the
        // caller receives no DTO at all.
        component = await MapBatteryInfoAsync(component, cmpResp.BatteryInfo);
        // This flag comes from MapAppConfigAndAppCapabilitiesConfig and is true only when the
        // component both supports and is configured for control-unit usage.
        if (component.MitAnbindungSteuereinheit)
        {
            component = MapVersionSteuereinheit(component, cmpResp.Steuereinheit.Response.Version);
        }
        else
        {
            // With no control unit link, BEDR, BEDS and BEDRFS components count as linked when an
            // ETB motor unit replied; its version and LANBENEX then fill the control unit fields.
            switch (component.KomponentenTyp)
            {
                // fuer BEDR und BEDS BEDRFS Motoreinheit muss noch MitSteuereinheit = true sein (wenn es die Steuereinheit gibt)
                case BatterietypDTO.ComponentType.Bedr when cmpResp.EtbMotoreinheit.Response != null:
                case BatterietypDTO.ComponentType.Beds when cmpResp.EtbMotoreinheit.Response != null:
                case BatterietypDTO.ComponentType.Bedrfs when cmpResp.EtbMotoreinheit.Response != null:
                    component = MapVersionSteuereinheit(component, cmpResp.EtbMotoreinheit.Response.Version);
                    // Switching the flag on here also makes later code treat the component as
                    // having a control unit.
                    component.MitAnbindungSteuereinheit = true;
                    component.LanbeNexSteuereinheit = cmpResp.EtbMotoreinheit.Response.Lanbenex;
                    break;
            }
        }

        // Must run after MapSystemParameter, because it overwrites the configuration of actuators
        // that step put into AktorenList.
        if (component.Bauform == Bauformen.Offlineleser)
        {
            component = MapReaderTiConfig(component, cmpResp.ReaderTiConfig);
        }

        // Only the Be61 component type has its Be6x info (installation side and the other knob's
        // LANBENEX) copied.
        if (component.KomponentenTyp == BatterietypDTO.ComponentType.Be61)
        {
            component = MapBe6xInfo(component, cmpResp.Be6XInfo);
        }

        return component;
    }

    /// <summary>
    /// Sends the service component's system parameters to resume a system change. Each streamed
    /// progress message is forwarded in arrival order, and the first message carrying an error
    /// stops the loop with an exception.
    /// </summary>
    public async Task ContinueIncompleteChangeSystemAsync(Benutzer benutzer,
        SystemParameter serviceComponentSystemParams,
        Func<ComponentWriteProgressResponse, Task> onUpdateProgress)
    {

        var request = new ContinueIncompleteChangeSystemRequest();
        // No session id is passed here, so the connection is built from the user alone.
        request.DoorConnection = await MakeDoorConnectionAsync(benutzer, null);
        request.ServiceComponentSystemParams = serviceComponentSystemParams;
        var result = _doorClient.ContinueIncompleteChangeSystem(request);
        // The callback is awaited before the next message is read, so a slow callback slows down
        // consumption of the stream.
        await foreach (var currentResponse in result.ResponseStream.ReadAllAsync())
        {
            currentResponse.Error.ThrowIfError();
            await onUpdateProgress(currentResponse.Response);
        }
    }

    /// <summary>
    /// Assembles a full initialization request from the stored component and the precomputed lists
    /// in initParameters, then streams progress back like the other write operations.
    /// </summary>
    public async Task InitComponentAsync(Benutzer benutzer, string? userSessionId, Tuerkomponente tuerkomponente,
        ICommTuerkomponentenWorker.ComponentInitParameters initParameters,
        Func<ComponentWriteProgressResponse, Task> onUpdateProgress, long? tuerkomponenteLanbenex = null)
    {
        var request = new InitializeComponentRequest();
        request.DoorConnection = await MakeDoorConnectionAsync(benutzer, userSessionId);
        // The system number always comes from the current installation, not from the component
        // record.
        request.Anlagennummer = ApiEnvironment.GetAnlage().Anlagennummer;
        request.AppFunctionConfig = await MakeAppFunctionConfigAsync(tuerkomponente, initParameters.TimeZoneOffset, initParameters.MaxAnzahlIdentmediumSchrankbelegungen);
        request.PassiveCylinder = GetPassiveCylinder(tuerkomponente);
        // MakeOfflineReaderActuatorConfig returns null for any design other than Offlineleser.
        request.ReaderTiConfig = MakeOfflineReaderActuatorConfig(tuerkomponente);
        // An explicit LANBENEX takes precedence over the stored one. The cast to uint does not check
        // for overflow.
        request.Lanbenex = (uint)(tuerkomponenteLanbenex ?? tuerkomponente.LanbeNex);
        // Each of these lists is copied from the init parameters as given, without filtering or
        // ordering.
        request.DstIntervalList.Add(initParameters.DstIntervals);
        request.DayChangingList.Add(initParameters.DayChangings);
        request.TimeProfileList.Add(initParameters.TimeProfiles);
        request.DfgCalendarList.Add(initParameters.DfgCalendars);
        request.PermissionActuatorList1.Add(initParameters.PermissionsActuator1);
        request.PermissionActuatorList2.Add(initParameters.PermissionsActuator2);
        request.ServiceComponentSystemParams = initParameters.ServiceComponentSystemParams;
        request.HotelVersion = initParameters.HotelVersion;
        // The actuator count is only sent for offline readers that have at least one of the two
        // counts set. Otherwise the request keeps the protobuf default.
        if (tuerkomponente.Bauform == Offlineleser)
        {
            if (tuerkomponente.AnzahlAktoren != null || tuerkomponente.AnzahlVerwendeteAktoren != null)
            {
                // A missing count is treated as 0, so the smaller value wins. For example,
                // AnzahlAktoren 2 and AnzahlVerwendeteAktoren 1 send 1, while AnzahlAktoren 2 and
                // a null used count send 0.
                request.NumberOfActuators = Math.Min(tuerkomponente.AnzahlVerwendeteAktoren ?? 0, tuerkomponente.AnzahlAktoren ?? 0);
            }
        }

        var result = _doorClient.InitializeComponent(request);
        await foreach (var currentResponse in result.ResponseStream.ReadAllAsync())
        {
            currentResponse.Error.ThrowIfError();
            await onUpdateProgress(currentResponse.Response);
        }
    }


    /// <summary>
    /// Writes only the two actuator permission lists, plus the LANBENEX, to the connected door.
    /// </summary>
    public async Task UpdateComponentPermissionAsync(Benutzer benutzer, string? userSessionId, Tuerkomponente tuerkomponente, IReadOnlyList<PermissionActuator> permissionActuator1List, IReadOnlyList<PermissionActuator> permissionActuator2List, Func<ComponentWriteProgressResponse, Task> onUpdateProgress)
    {
        var request = new UpdateComponentPermissionRequest();
        request.DoorConnection = await MakeDoorConnectionAsync(benutzer, userSessionId);

        request.Lanbenex = (uint)tuerkomponente.LanbeNex;
        // AddRange appends the permissions in the order the caller supplied them.
        request.PermissionActuatorList1.AddRange(permissionActuator1List);
        request.PermissionActuatorList2.AddRange(permissionActuator2List);
        var result = _doorClient.UpdateComponentPermission(request);
        await foreach (var currentResponse in result.ResponseStream.ReadAllAsync())
        {
            currentResponse.Error.ThrowIfError();
            await onUpdateProgress(currentResponse.Response);
        }
    }

    /// <summary>
    /// Builds a parameter update that reuses the same app-function, passive-cylinder and reader
    /// helpers as initialization. On top of those it adds the component name, the EMA and presence
    /// flags, permanent unlocking and the calendar-related lists.
    /// </summary>
    public async Task UpdateComponentParameterAsync(Benutzer benutzer, string? userSessionId, Tuerkomponente tuerkomponente,
        ICommTuerkomponentenWorker.ComponentParameters parameters, Func<ComponentWriteProgressResponse, Task> onUpdateProgress)
    {
        // The name is looked up through the database context before any connection is opened.
        var tuerkomponenteName = TransaktionenDatenWorker.GetTuerKompBezeichnung(ApiEnvironment.DbContext, tuerkomponente);

        var request = new UpdateComponentParameterRequest();
        request.DoorConnection = await MakeDoorConnectionAsync(benutzer, userSessionId);
        request.AppFunctionConfig = await MakeAppFunctionConfigAsync(tuerkomponente, parameters.TimeZoneOffset, parameters.MaxAnzahlIdentmediumSchrankbelegungen);
        request.PassiveCylinder = GetPassiveCylinder(tuerkomponente);
        request.ReaderTiConfig = MakeOfflineReaderActuatorConfig(tuerkomponente);
        request.ComponentName = tuerkomponenteName;
        request.Lanbenex = (uint)tuerkomponente.LanbeNex;
        // EMA counts as attached only when the component is an EMA component and its operating
        // mode is EmaBerechtigung. Either condition alone sends false.
        request.EmaAttached = tuerkomponente is { EmaKomponente: true, Betriebsart: Betriebsarten.EmaBerechtigung };
        request.PresenceAuthorisation = tuerkomponente.Betriebsart == Betriebsarten.Praesenzberechtigung;
        request.PermanentUnlocking = CommonRequestFactory.Parameter.GetPermanentUnlocking(tuerkomponente);
        request.DayChangingList.Add(parameters.DayChangings);
        request.DstIntervalList.Add(parameters.DstIntervals);
        request.TimeProfileList.Add(parameters.TimeProfiles);
        request.DfgCalendarList.Add(parameters.DfgCalendars);

        // Same rule as in InitComponentAsync: only offline readers with at least one known count
        // get the smaller of the two counts.
        if (tuerkomponente.Bauform == Offlineleser)
        {
            if (tuerkomponente.AnzahlAktoren != null || tuerkomponente.AnzahlVerwendeteAktoren != null)
            {
                request.NumberOfActuators = Math.Min(tuerkomponente.AnzahlVerwendeteAktoren ?? 0, tuerkomponente.AnzahlAktoren ?? 0);
            }
        }

        var result = _doorClient.UpdateComponentParameter(request);
        await foreach (var currentResponse in result.ResponseStream.ReadAllAsync())
        {
            currentResponse.Error.ThrowIfError();
            await onUpdateProgress(currentResponse.Response);
        }
    }

    /// <summary>
    /// Streams a firmware image to the connected door component, forwarding each progress message.
    /// After the stream ends, it turns any non-OK call status into CommGeneralError.
    /// </summary>
    public async Task UpdateComponentFirmwareAsync(Benutzer benutzer, string? userSessionId, uint tuerkomponenteLanbeNex,
        ByteString updateFile, Func<FirmwareUpdateProgress, Task> onUpdateProgress)
    {
        var request = new WhComm.Door.UpdateFirmwareRequest
        {
            DoorConnection = await MakeDoorConnectionAsync(benutzer, userSessionId),
            Lanbenex = tuerkomponenteLanbeNex,
            UpdateFile = updateFile,
            SystemNumber = ApiEnvironment.GetAnlage().Anlagennummer
        };
        var result = _doorClient.UpdateFirmware(request);
        await foreach (var currentResponse in result.ResponseStream.ReadAllAsync())
        {
            // Every streamed message goes through AssertExpectedResultCase with the Progress
            // selector, and the returned progress is handed to the callback.
            var updateProgress = currentResponse.AssertExpectedResultCase(p => p.Progress);
            await onUpdateProgress(updateProgress);
        }

        // The status is read only after the response stream has been fully consumed, because the
        // gRPC call status becomes available only once the call has finished.
        var status = result.GetStatus();
        if (status.StatusCode != Grpc.Core.StatusCode.OK)
        {
            throw new CommGeneralError("Firmware update failed");
        }
    }

    /// <summary>
    /// Same flow as UpdateComponentFirmwareAsync, but it targets a control unit reached through the
    /// door. The connection and the request both carry the control unit's LANBENEX.
    /// </summary>
    public async Task UpdateControlUnitFirmwareViaDoorAsync(Benutzer benutzer, string? userSessionId, uint controlUnitLanbeNex,
        ByteString updateFile, Func<FirmwareUpdateProgress, Task> onUpdateProgress)
    {
        var request = new WhComm.Steuereinheit.UpdateFirmwareRequest
        {
            Connection = await MakeControlUnitViaDoorConnectionAsync(benutzer, userSessionId, controlUnitLanbeNex),
            Lanbenex = controlUnitLanbeNex,
            UpdateFile = updateFile,
            SystemNumber = ApiEnvironment.GetAnlage().Anlagennummer
        };
        // The control-unit client is resolved per call rather than held as a field.
        var client = ApiEnvironment.ResolveService<SteuereinheitClient>();
        var result = client.UpdateFirmware(request);
        await foreach (var currentResponse in result.ResponseStream.ReadAllAsync())
        {
            var updateProgress = currentResponse.AssertExpectedResultCase(p => p.Progress);
            await onUpdateProgress(updateProgress);
        }

        var status = result.GetStatus();
        if (status.StatusCode != Grpc.Core.StatusCode.OK)
        {
            throw new CommGeneralError("Firmware update failed");
        }
    }

    /// <summary>
    /// Same flow again, this time for an ETB motor unit reached through the door, using its own
    /// resolved client.
    /// </summary>
    public async Task UpdateEtbMotorUnitFirmwareViaDoorAsync(Benutzer benutzer, string? userSessionId,
    uint etbMotorUnitLanbeNex, ByteString updateFile, Func<FirmwareUpdateProgress, Task> onUpdateProgress)
    {
        var request = new WhComm.EtbMotoreinheit.UpdateFirmwareRequest
        {
            Connection = await MakeEtbMotorUnitViaDoorConnectionAsync(benutzer, userSessionId, etbMotorUnitLanbeNex),
            Lanbenex = etbMotorUnitLanbeNex,
            UpdateFile = updateFile,
            SystemNumber = ApiEnvironment.GetAnlage().Anlagennummer
        };
        var client = ApiEnvironment.ResolveService<WhComm.EtbMotoreinheit.EtbMotoreinheit.EtbMotoreinheitClient>();
        var result = client.UpdateFirmware(request);
        await foreach (var currentResponse in result.ResponseStream.ReadAllAsync())
        {
            var updateProgress = currentResponse.AssertExpectedResultCase(p => p.Progress);
            await onUpdateProgress(updateProgress);
        }

        var status = result.GetStatus();
        if (status.StatusCode != Grpc.Core.StatusCode.OK)
        {
            throw new CommGeneralError("Firmware update failed");
        }
    }

    /// <summary>
    /// Wipes the connected component using the service component's system parameters. Streamed
    /// errors are checked even when no progress callback is supplied.
    /// </summary>
    public async Task WipeComponentAsync(long tuerkomponenteLanbenex, Benutzer benutzer, string? userSessionId,
        SystemParameter serviceComponentSystemParams, Func<ComponentWriteProgressResponse, Task>? onUpdateProgress = null)
    {
        var request = new WipeComponentRequest();
        request.DoorConnection = await MakeDoorConnectionAsync(benutzer, userSessionId);
        // Throws OverflowException if the LANBENEX is negative or larger than uint.MaxValue.
        request.Lanbenex = uint.CreateChecked(tuerkomponenteLanbenex);
        request.ServiceComponentSystemParams = serviceComponentSystemParams;
        var result = _doorClient.WipeComponent(request);
        await foreach (var currentResponse in result.ResponseStream.ReadAllAsync())
        {
            currentResponse.Error.ThrowIfError();
            // A null callback simply skips progress reporting. The stream is still read to the
            // end.
            if (onUpdateProgress != null)
            {
                await onUpdateProgress(currentResponse.Response);
            }
        }
    }

    /// <summary>
    /// Parses the component's hardware and firmware version strings, then picks the best matching
    /// battery-table entry for its component type. If none matches, it falls back to the external
    /// power supply entry and writes a system-log event.
    /// </summary>
    public async Task<BatteryTableEntry> FindBatteryTableEntryAsync(uint batteryTypeId, int tableVersion, CommTuerkomponenteDTO component)
    {
        // An unparsable version throws before the battery table is loaded.
        if (!VersionTriplet.TryParse(component.Hardwareversion.AsSpan(), out var hwVersion))
        {
            throw new HwVersionStringInvalid($"Hardware version string '{component.Hardwareversion}' invalid");
        }

        if (!VersionTriplet.TryParse(component.Firmwareversion.AsSpan(), out var fwVersion))
        {
            throw new FwVersionStringInvalid($"Firmware version string '{component.Firmwareversion}' invalid");
        }

        var batteryTableEntries = await _batteryManager.GetBatteryTableAsync();
        // The rank orders candidates as follows: same battery type and same table version is 0,
        // same battery type with another table version is 1, any other type is 2. Ties are broken
        // by the highest TableVersion. For example, requesting type 7 version 3 prefers (7,3),
        // then (7,5) over (7,2), then other types.
        var batteryTyp = batteryTableEntries
            .Where(GetBatteryTypeByVersionsBaseCondition(hwVersion, fwVersion))
            .Where(bat => bat.CompType == (uint)component.KomponentenTyp)
            .OrderBy(bat => bat.BatteryTypeId == batteryTypeId ? bat.TableVersion != tableVersion ? 1 : 0 : 2)
            .ThenByDescending(bat => bat.TableVersion)
            .FirstOrDefault();

        // The fallback entry is returned to the caller just like a found one, so the caller cannot
        // tell the two apart except through the system log.
        if (batteryTyp == null)
        {
            batteryTyp = _batteryManager.GetExterneSpannungsversorgung();
            // The log text combines localized labels with the LANBENEX, the upper-cased component
            // type, the requested battery type id and the table version.
            string message = $"{ApiEnvironment.Loc.ValueForKey(L10n.LANBENEX)}: {component.LanbeNex}, " +
                $"{ApiEnvironment.Loc.ValueForKey(L10n.Komponententyp)}: {component.KomponentenTyp.ToStringComponentType().ToUpper()}, " +
                $"{ApiEnvironment.Loc.ValueForKey(L10n.BatterietypID)}: {batteryTypeId}, {ApiEnvironment.Loc.ValueForKey(L10n.Tabellenversion)}: {tableVersion}";
            var syslogWriter = ApiEnvironment.ResolveService<ISystemprotokollWriter>(); //Must not be member field, use service resolving!
            await syslogWriter.WriteProtokollAsync(
                SystemEreignisGruppe.Tuerkomponenten,
                SystemEreignis.TuerkomponenteBatteryTypeNotFound,
                message,
                ApiEnvironment.GetSystemUserPrincipal());
        }

        return batteryTyp;
    }

    /// <summary>
    /// Builds the version filter for battery-table rows. HwTypeId must equal the hardware version's
    /// Minor. The hardware Patch must lie within the inclusive iteration range. The firmware
    /// version must lie within the inclusive Min..Max triplet range.
    /// </summary>
    internal static Func<BatteryTableEntry, bool> GetBatteryTypeByVersionsBaseCondition(VersionTriplet hwVersion, VersionTriplet fwVersion)
    {
        // Example: hardware Minor 4, Patch 2 matches a row with HwTypeId 4 and iterations 1..3.
        // Firmware 2.1.0 then needs MajorMin/MinorMin/PatchMin at or below it and the Max triplet
        // at or above it.
        return bat => bat.HwTypeId == hwVersion.Minor
                   && bat.HwIterationMax >= hwVersion.Patch
                   && bat.HwIterationMin <= hwVersion.Patch
                   && new VersionTriplet((int)bat.MajorMin, (int)bat.MinorMin, (int)bat.PatchMin) <= fwVersion
                   && new VersionTriplet((int)bat.MajorMax, (int)bat.MinorMax, (int)bat.PatchMax) >= fwVersion;
    }

    /// <summary>
    /// Builds up to listSize day changings ordered by date. They are drawn from general holidays,
    /// regional holidays and installation-specific special days, each covering the given number of
    /// years.
    /// </summary>
    public List<DayChanging> GetDayChangingsSorted(long regionId, TimeZoneInfo timeZone, int numberOfYears, int listSize)
    {
        //Datenaufbereitung
        //Sortieren der Sondertage / Feiertage nach Datum
        var configuredDays = new SortedDictionary<DateOnly, bool>();

        //Allgemeine Feiertage holen
        var feiertageAllgemeinManager = ApiEnvironment.ResolveService<IFeiertageAllgemeinManager>();
        // The holiday lists are added before special days. Because TryAdd keeps the first entry
        // for a date, a date that is both a holiday and a special day stays marked as a holiday.
        AddConfiguredDays(configuredDays, feiertageAllgemeinManager.GetFeiertagslisteForHardware(numberOfYears), true);

        //Regionale Feiertage der Anlage holen 
        var feiertageRegionalManager = ApiEnvironment.ResolveService<IFeiertageRegionalManager>();
        AddConfiguredDays(configuredDays, feiertageRegionalManager.GetFeiertagslisteForHardware(numberOfYears, regionId), true);

        //Anlagenspezifische Sondertage holen
        var sondertageManager = ApiEnvironment.ResolveService<ISondertageManager>();
        // Special days are added with false, so they are emitted as Sondertag.
        AddConfiguredDays(configuredDays, sondertageManager.GetSondertagslisteForHardware(numberOfYears, regionId, false), false);

        //Filterung der ersten n Feiertage und Sondertage (alle Einträge aus bis zu 3 Listen), umwandeln in DayChanging für die Componentenkonfiguration (gRPC)
        var dayChangings = new List<DayChanging>(Math.Min(listSize, configuredDays.Count));
        // Take stops the lazy enumeration once listSize items have been produced, so later dates
        // are never converted.
        dayChangings.AddRange(ToDayChangings(configuredDays, timeZone).Take(listSize));
        return dayChangings;
    }

    /// <summary>
    /// Copies every date from every non-null entry with a non-empty date list into the sorted map.
    /// Null entries and empty lists are skipped, and duplicate dates keep their first flag.
    /// </summary>
    private static void AddConfiguredDays(SortedDictionary<DateOnly, bool> configuredDays, IReadOnlyList<BasicFeiertagDTO> feiertagList, bool isFeiertag)
    {
        foreach (var feiertag in feiertagList)
        {
            if (feiertag?.FeiertagListe is { Count: > 0 } datesList)
            {
                foreach (var datum in datesList)
                {
                    configuredDays.TryAdd(datum, isFeiertag);
                }
            }
        }
    }

    /// <summary>
    /// Turns each date into a full local day converted to UTC. The day runs from local midnight to
    /// TimeOnly.MaxValue, just before the next midnight, in the given time zone. Dates outside the
    /// Min/Max BlueEvo range are left out.
    /// </summary>
    private static IEnumerable<DayChanging> ToDayChangings(SortedDictionary<DateOnly, bool> configuredDays, TimeZoneInfo timeZone)
    {
        foreach (var (datum, isFeiertag) in configuredDays)
        {
            // The date is built with Unspecified kind so ConvertTimeToUtc interprets it in the
            // supplied time zone rather than as local or UTC time.
            DateTime startTimeUtc = TimeZoneInfo.ConvertTimeToUtc(datum.ToDateTime(TimeOnly.MinValue, DateTimeKind.Unspecified), timeZone);
            if (startTimeUtc > ApiConst.MaxBlueEvoDate)
            {
                yield break; //Die Feiertage/Sondertage sind sortiert. Somit sind alle weiteren jünger als das aktuelle.  
                            //Da die nächsten ja eh nicht mehr gebraucht werden, gleich raus und somit ggf die Ermittlung weiter eingeschränkt! 
            }
            // A day whose end already lies before the minimum date is skipped. A day that
            // straddles the minimum is still emitted in full.
            DateTime endTimeUtc = TimeZoneInfo.ConvertTimeToUtc(datum.ToDateTime(TimeOnly.MaxValue, DateTimeKind.Unspecified), timeZone);
            if (endTimeUtc < ApiConst.MinBlueEvoDate)
            {
//Denn wir suchen alle Feiertage/Sondertage ab einem gewissen Zeitpunkt in der Zukunft, Daher Obsolete Datum kicken. 
                continue;
            }
            // Both times pass through ToCheckedTimestamp, and the day kind is taken from the flag
            // stored in the map.
            var dayChanging = new DayChanging()
            {
                StartTime = startTimeUtc.ToCheckedTimestamp(),
                EndTime = endTimeUtc.ToCheckedTimestamp(),
                Day = isFeiertag ? DayChanging.Types.Day.Feiertag : DayChanging.Types.Day.Sondertag
            };
            yield return dayChanging;
        }
    }

    //Zeitprofile für die Komponenten anreichern
    public CommonTimeProfile GetTimeProfileByNr(int zeitprofilNr)
    {
        // Looks up the profile by its number and hands the DTO to TimeProfilConverter for
        // validation and conversion.
        var zeitprofilHeaderManager = ApiEnvironment.ResolveService<IZeitprofilHeaderManager>();
        var profile = zeitprofilHeaderManager.GetByZeitprofilNrDto(zeitprofilNr);
        return TimeProfilConverter.ValidateAndConvertZeitprofil(profile);
    }

    /// <summary>
    /// Same as GetTimeProfileByNr, but the lookup is by database id.
    /// </summary>
    public CommonTimeProfile GetTimeProfileById(long zeitprofilId)
    {
        var zeitprofilHeaderManager = ApiEnvironment.ResolveService<IZeitprofilHeaderManager>();
        var profile = zeitprofilHeaderManager.GetByIdDto(zeitprofilId);
        return TimeProfilConverter.ValidateAndConvertZeitprofil(profile);
    }

    public List<CommonTimeProfile> GetGlobalTimeProfiles()
    {
        // Global profile numbers are collected from 2 up to and including the maximum count
        // reported by the manager.
        const int firstGlobalTimeprofileNo = 2;
        var zeitprofilHeaderManager = ApiEnvironment.ResolveService<IZeitprofilHeaderManager>();
        var profiles = zeitprofilHeaderManager.GetZeitprofile([ZeitprofilHeaderDTO.Zeitprofiltypen.Global], out int maxZeitprofileCount);
        // One slot per number. For example, a maximum of 5 gives numbers 2, 3, 4 and 5 and a
        // capacity of 4.
        var timeprofiles = new List<CommonTimeProfile>((maxZeitprofileCount - firstGlobalTimeprofileNo) + 1);
        for (int i = firstGlobalTimeprofileNo; i <= maxZeitprofileCount; i++)
        {
            // Find returns null for a number with no stored profile, and that null is passed to
            // the converter unchanged. The list position therefore follows the profile number, not
            // the order of the stored profiles.
            var zp = profiles.Find(e => e.Zeitprofilnummer == i);
            timeprofiles.Add(TimeProfilConverter.ValidateAndConvertZeitprofil(zp));
        }

        return timeprofiles;
    }

    public async Task<bool> IsComponentConnectedAsync(long lanbenex, Benutzer benutzer, string? userSessionId = null)
    {
        // Any failure, including an unreachable path, counts as not connected. The result is true
        // only when the connected door has exactly this LANBENEX.
        try
        {
            var connectionWorker = ApiEnvironment.ResolveService<ICommConnectionWorker>();
            var doorConnectionInfo = await connectionWorker.CheckDoorConnectionPathAsync(benutzer, userSessionId);
            if (doorConnectionInfo is not null)
            {
                return doorConnectionInfo.Lanbenex == lanbenex;
            }

            return false;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Only the Offlineleser design gets a reader config. Every other design returns null.
    /// </summary>
    private static ReaderTiConfig? MakeOfflineReaderActuatorConfig(Tuerkomponente tuerkomponente)
    {
        if (tuerkomponente.Bauform != Offlineleser)
        {
            return null;
        }

        // The list patterns read KonfigurationCbNr from the first and second actuator when present
        // and non-null. A missing actuator, a null configuration or a null list all give 0 for
        // that relay.
        ReaderTiConfig result = new()
        {
            Relay1DefinitionDefaultState = (ActuatorConfiguration)(tuerkomponente.AktorenList is [{ KonfigurationCbNr: { } cfg }, ..] ? cfg : 0),
            Relay2DefinitionDefaultState = (ActuatorConfiguration)(tuerkomponente.AktorenList is [_, { KonfigurationCbNr: { } cfg2 }, ..] ? cfg2 : 0)
        };
        return result;
    }

    /// <summary>
    /// Converts stored component settings into the door's app-function config. Missing unlock times
    /// default to 5 and are multiplied by 1000, so a stored value of 3 is sent as 3000 and a null
    /// as 5000.
    /// </summary>
    private async Task<WhComm.Door.AppFunctionConfig> MakeAppFunctionConfigAsync(Tuerkomponente tuerkomponente, int timeZoneOffset, byte maxAnzahlIdentmediumSchrankbelegungen)
    {
        WhComm.Door.AppFunctionConfig appFunctionConfig = new()
        {
            UnlockTime = (tuerkomponente.Freigabezeit ?? 5) * 1000,
            UnlockTime2 = (tuerkomponente.Freigabezeit2 ?? 5) * 1000,
            UseKeyUnlockTime = tuerkomponente.UseKeyUnlockTime,
            TimeZoneOffsetMinutes = timeZoneOffset,
            TkEventConfig = new WhComm.Door.AppFunctionConfig.Types.TkEventConfig
            {
                Access = !tuerkomponente.EreignisseAus
            },
            VnEventConfig = new WhComm.Door.AppFunctionConfig.Types.VnEventConfig
            {
                AccessEvents = tuerkomponente.EreignisseTransport,
                DayDifferenceAccessAttempts = tuerkomponente.Intervallereignisse
            },
            PermanentUnlockingConfig = await CommonRequestFactory.PermanentUnlockingConfigAsync(ApiEnvironment, tuerkomponente),
            IgnoreValidUntil = tuerkomponente.DisableGueltigBis,
            PowerAdapterInvalidTimeIgnoreValidity = tuerkomponente.DisableGueltigBisFuerPoweradapterschliessung,
            EmaConfig = tuerkomponente.EmaKomponente is true ? CommonRequestFactory.EmaConfig(tuerkomponente) : null,
            FreeChoiceOfLockerConfig = CommonRequestFactory.FreeChoiceOfLockerConfig(tuerkomponente, maxAnzahlIdentmediumSchrankbelegungen),
            SupportAccessWithVersionControl = tuerkomponente.Hotelkomponente
        };

        return appFunctionConfig;
    }

    /// <summary>
    /// True only when the component's hardware is reported as Supported for passive cylinders and
    /// the stored flag is set. An unsupported component never sends true, even if the flag is set.
    /// </summary>
    private static bool GetPassiveCylinder(Tuerkomponente tuerkomponente)
    {
        return TuerkomponentenManager.CanBePassiveCylinder(tuerkomponente) == FeatureCheckResult.Supported && tuerkomponente.PassivZylinder;
    }

    /// <summary>
    /// Overwrites the NormallyOpen defaults set by MapSystemParameter with the relay default states
    /// read from the reader. Only existing list positions 0 and 1 are touched.
    /// </summary>
    private static CommTuerkomponenteDTO MapReaderTiConfig(CommTuerkomponenteDTO component, ReaderTiConfig readerTiConfig)
    {
        if (component.AktorenList is { } aktoren)
        {
            if (aktoren.Count > 0)
            {
                aktoren[0].KonfigurationCbNr = (AktorDTO.AktorKonfiguration)readerTiConfig.Relay1DefinitionDefaultState;
            }

            if (aktoren.Count > 1)
            {
                aktoren[1].KonfigurationCbNr = (AktorDTO.AktorKonfiguration)readerTiConfig.Relay2DefinitionDefaultState;
            }
        }

        return component;
    }

    private static CommTuerkomponenteDTO MapBe6xInfo(CommTuerkomponenteDTO component, Be6xInfo be6XInfo)
    {
        component.InstallationSide = be6XInfo.InstallationSide;
        component.LanbeNexOtherKnob = be6XInfo.LanbenexOtherKnob;

        return component;
    }

    /// <summary>
    /// Copies the battery counters. A component without battery management gets BatterietypId 1 and
    /// skips the lookup. Otherwise the method sets the last change time, resolves and applies the
    /// battery table entry, then checks the battery.
    /// </summary>
    private async Task<CommTuerkomponenteDTO> MapBatteryInfoAsync(CommTuerkomponenteDTO component, BatteryInfo batteryInfo)
    {
        component.BatterieRestkapazitaet = batteryInfo.RemainingBatteryCapacityInPercentage;
        component.Batterieanzahlschliessungen = batteryInfo.NumberOfAccessAttemptsSinceLastBatteryChange;
        component.Anzahlschliessungen = batteryInfo.NumberOfAccessAttempts;
        if (!component.MitBatteriemanagement)
        {
            component.BatterietypId = 1;
        }
        else
        {
            component.BatterieLetzterWechsel = batteryInfo.LastBatteryChangeTime.ToDateTimeUtc();

            // Relies on Hardwareversion, Firmwareversion and KomponentenTyp already being mapped,
            // because the lookup parses the first two and filters on the third.
            var batteryTableEntry = await FindBatteryTableEntryAsync((uint)batteryInfo.BatteryTypeId, batteryInfo.TableVersion, component);
            SetBatteryTypeInTuerkomponente(batteryTableEntry, component);
            // The exception is thrown after the battery fields have been filled in. It fires when
            // the device flags the battery or the remaining capacity is below 38.
            if (batteryInfo.BadBatteryFlags.BatterieSchlecht || component.BatterieRestkapazitaet < 38)
            {
                throw new TuerkomponenteBadBattery();
            }
        }

        return component;
    }

    /// <summary>
    /// Sets the battery type id and derives the expiry from the last battery change plus the
    /// lifetime in months from the entry's table data. If there is no last change, the expiry
    /// becomes null.
    /// </summary>
    public void SetBatteryTypeInTuerkomponente(BatteryTableEntry batteryTableEntry, ITuerkomponenteBatteryInfos component)
    {
        component.BatterietypId = batteryTableEntry.Id;

        if (batteryTableEntry.TableData is { Length: > 0 })
        {
            // Only the first 68 bytes are parsed, so non-empty table data must be at least that
            // long. For example, a lifetime of 24 months moves a March change to March two years
            // later.
            BatteryTableData data = BatteryTableData.FromSpan(batteryTableEntry.TableData.Span[..68]);
            ushort lifetimeInMonth = data.LifeCycleInMonths;
            component.BatterieVerfallszeit = component.BatterieLetzterWechsel?.AddMonths(lifetimeInMonth);
        }
        else
        {
            // With empty table data the type id is still set, but the expiry is left unchanged.
            _logger.LogError("TableData for batterytype {batteryType} with Id {batteryTypeId} is empty", batteryTableEntry.BatteryTypeId, (int)batteryTableEntry.BatteryTypeId);
        }
    }

    /// <summary>
    /// Copies the component's version strings and dimensions. A non-empty battery type string is
    /// resolved to an id through the battery manager, while an empty one leaves BatterietypId as it
    /// was.
    /// </summary>
    private async Task<CommTuerkomponenteDTO> MapVersionAsync(CommTuerkomponenteDTO component, WhComm.Common.Version version)
    {
        component.Bootloaderversion = version.BlVersion;
        component.Faerbung = version.Color;
        component.Firmwareversion = version.FwVersion;
        component.Hardwareversion = version.HwVersion;
        component.Laengea = version.LengthA;
        component.Laengeb = version.LengthB;
        if (!String.IsNullOrEmpty(version.BatteryType))
        {
            component.BatterietypId = await _batteryManager.GetIdByBatterietypenStringAsync(version.BatteryType);
        }

        return component;
    }
    /// <summary>
    /// Used both for a real control unit and for an ETB motor unit standing in for one. It only
    /// touches the three control-unit version fields.
    /// </summary>
    private static CommTuerkomponenteDTO MapVersionSteuereinheit(
        CommTuerkomponenteDTO component,
        WhComm.Common.Version version)
    {
        component.BootloaderversionSteuereinheit = version.BlVersion;
        component.FirmwareversionSteuereinheit = version.FwVersion;
        component.HardwareversionSteuereinheit = version.HwVersion;

        return component;
    }

    private static CommTuerkomponenteDTO MapSystemParameter(CommTuerkomponenteDTO component, SystemParameter systemParameter)
    {
        // Convert.ToByte throws OverflowException for values outside 0 to 255 instead of
        // truncating them.
        component.Sicherheitsbereich = Convert.ToByte(systemParameter.SecurityArea);
        component.Teilsicherheitsbereich = Convert.ToByte(systemParameter.SubSecurityArea);
        component.KomponentenId = systemParameter.ComponentId;
        // The actuator list is rebuilt on every read. An actuator id of 0 means no actuator, so
        // the list ends up with zero, one or two entries.
        component.AktorenList = new List<AktorDTO>(2);
        if (systemParameter.ActuatorId1 != 0)
        {
            var actuator1 = new AktorDTO
            {
                Aktornummer = systemParameter.ActuatorId1,
                KonfigurationCbNr = AktorKonfiguration.NormallyOpen
            };
            component.AktorenList.Add(actuator1);
        }

        if (systemParameter.ActuatorId2 != 0)
        {
            var actuator2 = new AktorDTO
            {
                Aktornummer = systemParameter.ActuatorId2,
                KonfigurationCbNr = AktorKonfiguration.NormallyOpen
            };
            component.AktorenList.Add(actuator2);
        }

        return component;
    }

    /// <summary>
    /// Combines what the device can do (capabilities) with what is switched on (config). Features
    /// tied to the control unit are only true when control-unit usage is both supported and
    /// configured.
    /// </summary>
    internal static CommTuerkomponenteDTO MapAppConfigAndAppCapabilitiesConfig(
        CommTuerkomponenteDTO component,
        AppConfig appConfig,
        AppCapabilities appCapabilities,
        HardwareType hardwareType)
    {
        // For example, a device capable of control-unit usage but not configured for it gets false
        // here. That in turn makes EMA, relay boxes and door state detection false regardless of
        // their own capability bits.
        bool controlUnitUsage = appCapabilities.ControlUnitUsage && appConfig.ControlUnitUsage;
        component.AnzahlAktoren = appCapabilities.NumberOfActuators;
        // The used actuator count is set to the full capability count. The device reply holds no
        // separate value for it.
        component.AnzahlVerwendeteAktoren = appCapabilities.NumberOfActuators;
        component.MitDauerfreigabe = appCapabilities.PermanentUnlocking;
        component.MitPraesenzberechtigung = appCapabilities.PresenceAuthorisation;
        component.EmaKomponente = controlUnitUsage && appCapabilities.EmaUsage;
        component.MitFreierSchrankwahl = appCapabilities.FreeChoiceOfLocker && appConfig.FreeChoiceOfLocker;
        component.MitBatteriemanagement = appCapabilities.BatteryManagement;
        component.MitAkustischerSignalisierung = appCapabilities.AcousticSignaling;
        component.MitOptischerSignalisierung = appCapabilities.OpticalSignaling;
        component.MitAnbindungSteuereinheit = controlUnitUsage;
        component.MitAnbindungPINTerminal = appConfig.PinTerminalUsage && appCapabilities.PinTerminalUsage;
        component.MitRelaisboxen = controlUnitUsage && appConfig.RelayBoxesUsage && appCapabilities.RelayBoxUsage;
        component.MitTuerzustandserkennung = controlUnitUsage && appCapabilities.DoorStateDetection;
        component.MitFunkvernetzung = appCapabilities.WirelessNetworking;
        // Passive cylinder needs hardware-type support as well as the configured flag.
        component.PassivZylinder =
            TuerkomponentenManager.CanBePassiveCylinder(CommConnectionWorker.FromWhCommVersionHardwareType(hardwareType)) &&
            appConfig.PassiveCylinder;
        return component;
    }

    private CommTuerkomponenteDTO MapManufacturingConfig(CommTuerkomponenteDTO component, ManufacturingData manufacturingData)
    {
        component.Produktname = manufacturingData.ProductName;
        // Design and component type are plain enum casts, so unknown device values are kept as
        // they are.
        component.Bauform = (Bauformen)manufacturingData.Design;
        component.VdsKomponente = manufacturingData.VdsInfo;
        component.ExKomponente = manufacturingData.ExExplosionProtectionInfo;
        component.LanbeNex = manufacturingData.Lanbenex;
        component.Zusatzkennung = manufacturingData.AdditionalIdentifier;
        // Key unlock time is enabled exactly when the component is not a VdS component.
        component.UseKeyUnlockTime = !component.VdsKomponente;
        component.ProduktTyp = manufacturingData.ProductTyp;
        component.Sonderausfuehrung = manufacturingData.SpecialVariant;
        component.KomponentenTyp = (BatterietypDTO.ComponentType)manufacturingData.ComponentType;
        // An undefined component type is only logged. Mapping continues with the raw value, which
        // then fails to match in the battery lookup and type checks.
        if (!component.KomponentenTyp.IsDefined())
        {
            _logger.LogError("manufacturingData.ComponentType {componentType} unknown", manufacturingData.ComponentType);
        }

        return component;
    }

    private CommTuerkomponenteDTO MapAppFunctionConfig(CommTuerkomponenteDTO component, ReadComponentResponse.Types.AppFunctionConfig appFunctionConfig)
    {
        // The device sends milliseconds. Integer division drops the remainder, so 2500 ms is
        // stored as 2.
        component.Freigabezeit = appFunctionConfig.UnlockTime / 1000;
        component.Freigabezeit2 = appFunctionConfig.UnlockTime2 / 1000;
        component.DisableGueltigBis = appFunctionConfig.IgnoreValidUntil;
        component.Hotelkomponente = appFunctionConfig.SupportAccessWithVersionControl;

        // EMA details are read only when MapAppConfigAndAppCapabilitiesConfig has already marked
        // the component as EMA-capable.
        if (component.EmaKomponente)
        {
            EmaConfig emaConfig = appFunctionConfig.EmaConfig;
            component.EmaUmschaltmodusCbNr = (TuerkomponenteDTO.EmaUmschaltmodus)emaConfig.ToggleMode;
            component.EmaUmschaltzeitMs = emaConfig.ToggleControlTimeMs;
            component.EmaUmschaltungPraesenzzeitMs = emaConfig.ToggleRequestPresenceTimeMs;
            component.EmaPegelBeiAlarmCbNr = (TuerkomponenteDTO.EmaPegelAlarm)emaConfig.LevelDefinitionAlarm;
            component.EmaPegelWennScharfgeschaltetCbNr = (TuerkomponenteDTO.EmaPegelScharfgeschaltet)emaConfig.LevelDefinitionArmed;
            component.EmaPegelWennScharfschaltbereitCbNr = (TuerkomponenteDTO.EmaPegelScharfschaltbereit)emaConfig.LevelDefinitionArmingPossible;
            component.EmaPulslaengeMs = emaConfig.PulseTimeMs;
        }

        if (component.MitFreierSchrankwahl)
        {
            var freeChoiceOfLockerConfig = appFunctionConfig.FreeChoiceOfLockerConfig;
            // An unknown device mode throws ArgumentOutOfRangeException from the converter and
            // aborts the whole read.
            component.FreieSchrankwahlModeCbNr = FromWhCommFreeChoiceOfLockerMode(freeChoiceOfLockerConfig.Mode);

            if (component.FreieSchrankwahlModeCbNr != null && component.FreieSchrankwahlModeCbNr != FreieSchrankwahlModes.Disabled)
            {
                // The absolute minute of day is turned into ticks. For example, 90 gives 01:30. A
                // value of 1440 or more is a full day or beyond and makes the TimeOnly constructor
                // throw.
                component.FreieSchrankwahlAutoOpenOrLockFixedTime = component.FreieSchrankwahlModeCbNr is FreieSchrankwahlModes.AutoOpenFixedTime or FreieSchrankwahlModes.AutoLockFixedTime
                    ? new TimeOnly(freeChoiceOfLockerConfig.AutoOpenOrBlockAbsoluteMinute * TimeSpan.TicksPerMinute)
                    : null;

                // Relative minutes are only kept for the relative modes. Convert.ToUInt16 throws
                // for values above 65535.
                component.FreieSchrankwahlAutoOpenOrLockRelativeMinutes = component.FreieSchrankwahlModeCbNr is FreieSchrankwahlModes.AutoOpenRelativeTime or FreieSchrankwahlModes.AutoLockRelativeTime
                    ? Convert.ToUInt16(freeChoiceOfLockerConfig.AutoOpenOrBlockRelativeMinutes)
                    : null;

                component.FreieSchrankwahlDisplayMode = FromWhCommFreeChoiceOfLockerDisplayMode(freeChoiceOfLockerConfig.DisplayConfiguration);
                // When the display mode is not Disabled, the interval is cast to byte without a
                // range check, and the start and stop minutes are converted like the fixed time
                // above.
                component.FreieSchrankwahlDisplayIntervalSeconds = component.FreieSchrankwahlDisplayMode == FreieSchrankwahlDisplayModes.Disabled ? null : (byte)freeChoiceOfLockerConfig.DisplayIntervalSecs;
                component.FreieSchrankwahlDisplayStartTime = component.FreieSchrankwahlDisplayMode == FreieSchrankwahlDisplayModes.Disabled ?
                    null : new TimeOnly(freeChoiceOfLockerConfig.DisplayStartMinuteOfDay * TimeSpan.TicksPerMinute);

                component.FreieSchrankwahlDisplayStopTime = component.FreieSchrankwahlDisplayMode == FreieSchrankwahlDisplayModes.Disabled ?
                    null : new TimeOnly(freeChoiceOfLockerConfig.DisplayStopMinuteOfDay * TimeSpan.TicksPerMinute);
            }
        }

        var pul = appFunctionConfig.PermanentUnlockingConfig;
        // A DFG-calendar based permanent unlocking config is only logged. No unlocking settings
        // are taken over from the reply.
        if (pul?.UseDfgCalendar == true)
        {
            _logger.LogWarning("ReadComponent response for component: '{componentId}' contains PermanentUnlockingConfig with UseDfgCalendar = true," +
                "which cannot be mapped to an existing DfgKalender and is therefore ignored while importing component data", component.LanbeNex);
        }

        return component;
    }

    /// <summary>
    /// Maps the device's locker mode onto the local enum. The device's AutoBlock names become
    /// AutoLock, and any other numeric value throws.
    /// </summary>
    internal static FreieSchrankwahlModes FromWhCommFreeChoiceOfLockerMode(FreeChoiceOfLockerConfig.Types.Mode mode) =>
        mode switch
        {
            FreeChoiceOfLockerConfig.Types.Mode.Disabled => FreieSchrankwahlModes.Disabled,
            FreeChoiceOfLockerConfig.Types.Mode.Standard => FreieSchrankwahlModes.Standard,
            FreeChoiceOfLockerConfig.Types.Mode.AutoOpenRelativeTime => FreieSchrankwahlModes.AutoOpenRelativeTime,
            FreeChoiceOfLockerConfig.Types.Mode.AutoOpenFixedTime => FreieSchrankwahlModes.AutoOpenFixedTime,
            FreeChoiceOfLockerConfig.Types.Mode.AutoBlockRelativeTime => FreieSchrankwahlModes.AutoLockRelativeTime,
            FreeChoiceOfLockerConfig.Types.Mode.AutoBlockFixedTime => FreieSchrankwahlModes.AutoLockFixedTime,
            _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
        };

    /// <summary>
    /// Reverse of the mapping above. A null mode is sent as Disabled, and an undefined enum value
    /// throws.
    /// </summary>
    internal static FreeChoiceOfLockerConfig.Types.Mode ToWhCommFreeChoiceOfLockerMode(FreieSchrankwahlModes? mode) =>
        mode switch
        {
            null or FreieSchrankwahlModes.Disabled => FreeChoiceOfLockerConfig.Types.Mode.Disabled,
            FreieSchrankwahlModes.Standard => FreeChoiceOfLockerConfig.Types.Mode.Standard,
            FreieSchrankwahlModes.AutoOpenRelativeTime => FreeChoiceOfLockerConfig.Types.Mode.AutoOpenRelativeTime,
            FreieSchrankwahlModes.AutoOpenFixedTime => FreeChoiceOfLockerConfig.Types.Mode.AutoOpenFixedTime,
            FreieSchrankwahlModes.AutoLockRelativeTime => FreeChoiceOfLockerConfig.Types.Mode.AutoBlockRelativeTime,
            FreieSchrankwahlModes.AutoLockFixedTime => FreeChoiceOfLockerConfig.Types.Mode.AutoBlockFixedTime,
            _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
        };

    /// <summary>
    /// Maps the device's display setting one-to-one onto the local enum and throws for values it
    /// does not list.
    /// </summary>
    internal static FreieSchrankwahlDisplayModes FromWhCommFreeChoiceOfLockerDisplayMode(FreeChoiceOfLockerConfig.Types.Display displayMode) =>
        displayMode switch
        {
            FreeChoiceOfLockerConfig.Types.Display.Disabled => FreieSchrankwahlDisplayModes.Disabled,
            FreeChoiceOfLockerConfig.Types.Display.Occupied => FreieSchrankwahlDisplayModes.Occupied,
            FreeChoiceOfLockerConfig.Types.Display.Free => FreieSchrankwahlDisplayModes.Free,
            FreeChoiceOfLockerConfig.Types.Display.OccupiedAndFree => FreieSchrankwahlDisplayModes.OccupiedAndFree,
            _ => throw new ArgumentOutOfRangeException(nameof(displayMode), displayMode, null)
        };

    /// <summary>
    /// Reverse display mapping, where null is sent as Disabled, the same as the explicit Disabled
    /// value.
    /// </summary>
    internal static FreeChoiceOfLockerConfig.Types.Display ToWhCommFreeChoiceOfLockerDisplayMode(FreieSchrankwahlDisplayModes? displayMode) =>
        displayMode switch
        {
            null or FreieSchrankwahlDisplayModes.Disabled => FreeChoiceOfLockerConfig.Types.Display.Disabled,
            FreieSchrankwahlDisplayModes.Occupied => FreeChoiceOfLockerConfig.Types.Display.Occupied,
            FreieSchrankwahlDisplayModes.Free => FreeChoiceOfLockerConfig.Types.Display.Free,
            FreieSchrankwahlDisplayModes.OccupiedAndFree => FreeChoiceOfLockerConfig.Types.Display.OccupiedAndFree,
            _ => throw new ArgumentOutOfRangeException(nameof(displayMode), displayMode, null)
        };

}
