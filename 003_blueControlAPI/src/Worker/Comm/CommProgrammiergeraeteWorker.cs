/*
 * Talks to a BXP programming device through the gRPC Bxp and Info clients: it reads and identifies
 * the device, discovers it over USB or a web-serial session, and updates its network, system and
 * time settings and its firmware. Most public methods first build a BxpConnection with the
 * MakeBxpConnection helpers, from a connection DTO, a user, a web-serial id or a device DTO. They
 * then send one request carrying that connection and the installation number from
 * ApiEnvironment.GetAnlage(), and check the result's error before using the response. Moving the
 * device onto the current installation and initializing it is done in three ways: one unary call,
 * a command sequence over a duplex Sync stream, or steps queued on a StepFactory for a larger sync
 * run. After initialization or a battery-parameter update, the Info service version is saved on
 * the device's database row, and a later run compares it to skip resending battery parameters.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.Grpc;
using static blueControlAPI.Helper.Grpc.StreamingCallAutomaton;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;
using blueControlAPI.WebSerial.Connection;
using blueControlAPI.Worker.CommClient;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Connection;
using blueControlAPI.WhComm.Info;
using BxpConnection = blueControlAPI.WhComm.Connection.BxpConnection;
using Google.Protobuf;
using Grpc.Core;
using Microsoft.AspNetCore.Authentication;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.Worker.Comm;

/// <summary>
/// Has no state of its own beyond the three services resolved at construction, so each call builds
/// its connection and request from its arguments and ApiEnvironment.
/// </summary>
public sealed class CommProgrammiergeraeteWorker :
    CommBaseWorker, ICommProgrammiergeraeteWorker
{
    /// <summary>
    /// Generated gRPC clients, resolved once in the constructor and shared by every call on this
    /// instance; the Bxp client handles device commands and the Info client only supplies the
    /// version info.
    /// </summary>
    private readonly WhComm.Bxp.Bxp.BxpClient _commBxpClient;
    private readonly WhComm.Info.Info.InfoClient _commInfoClient;
    /// <summary>
    /// Supplies the battery table that GetComponentBatteryParametersListAsync reduces to one row
    /// per component and battery type.
    /// </summary>
    private readonly IBatterietypenManager _batterietypenManager;

    public CommProgrammiergeraeteWorker(IApiEnvironment apiEnv) : base(apiEnv)
    {
        _commBxpClient = apiEnv.ResolveService<WhComm.Bxp.Bxp.BxpClient>();
        _commInfoClient = apiEnv.ResolveService<WhComm.Info.Info.InfoClient>();
        _batterietypenManager = apiEnv.ResolveService<IBatterietypenManager>();
    }

    /**
     * read BXP Identifier and configuration from BXP
     */
    public async Task<ProgrammiergeraetDTO> ReadBxpAsync(
        ProgrammiergeraetConnectionDTO connection)
    {
        // Only the connection and the installation number are sent; the device answers with its
        // LanbeNex and its current network and system data.
        var request = new ReadBxpRequest()
        {
            BxpConnection = MakeBxpConnection(connection),
            SystemNumber = ApiEnvironment.GetAnlage().Anlagennummer,
        };

        var result = await _commBxpClient.ReadBxpAsync(request);
        // The error part is checked before Response is read, so the mapping below only runs on a
        // result that carries no error.
        result.Error.ThrowIfError();
        var response = result.Response;

        // The cast between the two enum types goes by underlying integer value, so both enums must
        // keep the same numbering for Interface to keep its meaning.
        var systemdaten = new GeraeteSystemdaten()
        {
            Interface = (ProgrammiergeraetDTO.GeraeteSystemdatenInterface)response.SystemDaten.Interface
        };

        // Builds a fresh DTO; only LanbeNex, the two network lists and the system data are filled,
        // and every other field keeps its default.
        var gerate = new ProgrammiergeraetDTO()
        {
            LanbeNex = response.Lanbenex,
            WifiKonfigurationen = response.WifiConfig.ToDtos(),
            EthernetKonfigurationen = response.EthernetConfig.ToDtos(),
            GeraeteSystemdaten = systemdaten,
        };

        return gerate;
    }

    /// <summary>
    /// Uses the principal's user session id to find the connection for this user; the other
    /// overloads differ only in how the connection is built.
    /// </summary>
    public async Task<IdentifyResponse> IdentifyBxpAsync(Benutzer benutzer, IBlueControlPrincipal principal)
    {
        var bxpConnection = await MakeBxpConnectionAsync(benutzer, principal.UserSessionId);
        return await IdentifyBxpAsync(bxpConnection, benutzer);
    }

    /// <summary>
    /// A null or empty id both fall back to the user-based connection, so "" behaves like no
    /// web-serial session; any other value is used as a web-serial connection id.
    /// </summary>
    public async Task<IdentifyResponse> IdentifyBxpAsync(Benutzer benutzer, string? webSerialConnectionId = null)
    {
        var bxpConnection = string.IsNullOrEmpty(webSerialConnectionId)
            ? await MakeBxpConnectionAsync(benutzer)
            : MakeBxpConnection(webSerialConnectionId);

        return await IdentifyBxpAsync(bxpConnection, benutzer);
    }

    /// <summary>
    /// zuErstVersuchen is handed to the connection builder, and the identify response is stored for
    /// the current user from ApiEnvironment rather than for a given one.
    /// </summary>
    public async Task<IdentifyResponse> IdentifyBxpAsync(ProgrammiergeraetDTO programmiergeraetDto,
        string? userSessionId, ProgrammiergeraetKonfigZugriff zuErstVersuchen, CancellationToken cancellationToken = default)
    {
        var bxpConnection = await MakeBxpConnectionAsync(programmiergeraetDto, userSessionId, zuErstVersuchen);
        return await IdentifyBxpAsync(bxpConnection, ApiEnvironment.GetUser(), cancellationToken);
    }

    public async Task<IdentifyResponse> IdentifyBxpAsync(ProgrammiergeraetConnectionDTO connection, string? userSessionId = null)
    {
        var bxpConnection = MakeBxpConnection(connection, userSessionId);
        return await IdentifyBxpAsync(bxpConnection, ApiEnvironment.GetUser());
    }

    /// <summary>
    /// Shared identify step for all overloads: it sends the request, checks the error, then stores
    /// the response for the given user, so a failed identify stores nothing.
    /// </summary>
    public async Task<IdentifyResponse> IdentifyBxpAsync(BxpConnection bxpConnection, Benutzer benutzer, CancellationToken cancellationToken = default)
    {
        var request = new IdentifyRequest
        {
            BxpConnection = bxpConnection,
            SystemNumber = ApiEnvironment.GetAnlage().Anlagennummer,
        };

        // The two nulls are the optional headers and deadline of the generated client method; only
        // this overload passes a cancellation token through.
        var result = await _commBxpClient.IdentifyAsync(request, null, null, cancellationToken);
        result.Error.ThrowIfError();

        // Runs only after the error check, so the stored data always comes from a successful
        // response.
        await ProgrammiergeraeteManager.StoreIdentifyResponseAsync(benutzer, result.Response);

        return result.Response;
    }

    /// <summary>
    /// Maps a connection back to a DTO: IP connections keep host and port, while USB, serial and
    /// gRPC-stream connections are all reported as the Usb connection type with no address; any
    /// other case, such as an unset oneof, returns null.
    /// </summary>
    public ProgrammiergeraetConnectionDTO? BxpConnectionToDto(BxpConnection.Types.Connection connection, long lanbenex)
    {
        return connection.ConnectionCase switch
        {
            BxpConnection.Types.Connection.ConnectionOneofCase.ViaIp => new ProgrammiergeraetConnectionDTO()
            {
                Host = connection.ViaIp.Host,
                Port = (int)connection.ViaIp.Port,
                LanbeNex = lanbenex,
            },
            BxpConnection.Types.Connection.ConnectionOneofCase.ViaUsb or
            BxpConnection.Types.Connection.ConnectionOneofCase.ViaSerial or
            BxpConnection.Types.Connection.ConnectionOneofCase.ViaGrpcStream => new ProgrammiergeraetConnectionDTO()
            {
                ConnectionType = ProgrammiergeraetConnectionDTO.ProgrammiergeraetConnectionType.Usb,
                LanbeNex = lanbenex
            },
            _ => null
        };
    }
    
    /// <summary>
    /// Ethernet and Wi-Fi settings travel together in one request, and nothing from the response is
    /// used beyond the error check.
    /// </summary>
    public async Task UpdateBxpNetworkConfigAsync(
        ProgrammiergeraetDTO programmiergeraetDto, string? userSessionId, EthernetBxp ethConfigs,
        WifiBxp wifiConfigs, ProgrammiergeraetKonfigZugriff zuErstVersuchen)
    {
        var bxpConnection = await MakeBxpConnectionAsync(programmiergeraetDto, userSessionId, zuErstVersuchen);
        var request = new UpdateNetworkConfigRequest()
        {
            BxpConnection = bxpConnection,
            SystemNumber = ApiEnvironment.GetAnlage().Anlagennummer,
            EthernetConfig = ethConfigs,
            WifiConfig = wifiConfigs
        };

        var result = await _commBxpClient.UpdateNetworkConfigAsync(request);
        result.Error.ThrowIfError();
    }

    /// <summary>
    /// Sends a SystemConfig with only ActiveFlag set; the other system settings are left unset in
    /// this message.
    /// </summary>
    public async Task SetSystemdatenEventNotActiveAsync(ProgrammiergeraetDTO programmiergeraetDto,
        string? userSessionId, SystemConfig.Types.EventNotActiveFlag value, ProgrammiergeraetKonfigZugriff zuErstVersuchen)
    {
        var bxpConnection = await MakeBxpConnectionAsync(programmiergeraetDto, userSessionId, zuErstVersuchen);
        var request = new UpdateSystemConfigRequest()
        {
            BxpConnection = bxpConnection,
            SystemNumber = ApiEnvironment.GetAnlage().Anlagennummer,
            SystemConfig = new SystemConfig()
            {
                ActiveFlag = value,
            }
        };

        var result = await _commBxpClient.UpdateSystemConfigAsync(request);
        result.Error.ThrowIfError();
    }

    /// <summary>
    /// Both parts are optional: a null flag or null pin tuple leaves that field unset in the
    /// SystemConfig, and passing both null sends an empty SystemConfig.
    /// </summary>
    public async Task UpdateSystemConfigAsync(
        ProgrammiergeraetDTO connection, string? userSessionId,
        SystemConfig.Types.EventNotActiveFlag? eventNotActiveFlag,
        (bool mitPinSichern, string pin)? pinConfig, ProgrammiergeraetKonfigZugriff zuErstVersuchen)
    {
        var bxpConnection = await MakeBxpConnectionAsync(connection, userSessionId, zuErstVersuchen);
        var request = new UpdateSystemConfigRequest()
        {
            BxpConnection = bxpConnection,
            SystemNumber = ApiEnvironment.GetAnlage().Anlagennummer,
            SystemConfig = new SystemConfig()
        };

        if (eventNotActiveFlag is { } val)
        {
            request.SystemConfig.ActiveFlag = val;
        }

        // LockWithPin is true only when locking is asked for and the pin has visible characters;
        // for example (true, "  ") sends LockWithPin false while still sending the pin "  ", and
        // (false, "1234") sends false with "1234".
        if (pinConfig is (var mitPinSichern, var pin))
        {
            request.SystemConfig.PinConfig = new()
            {
                LockWithPin = mitPinSichern && !string.IsNullOrWhiteSpace(pin),
                Pin = pin,
            };
        }

        var result = await _commBxpClient.UpdateSystemConfigAsync(request);
        result.Error.ThrowIfError();
    }

    /// <summary>
    /// The principal may be null here, which passes a null session id to the connection builder.
    /// </summary>
    public async Task UpdateBxpTimeConfigAsync(Benutzer benutzer, IBlueControlPrincipal principal)
    {
        var bxpConnection = await MakeBxpConnectionAsync(benutzer, principal?.UserSessionId);
        await UpdateBxpTimeConfigAsync(bxpConnection);
    }

    public async Task UpdateBxpTimeConfigAsync(ProgrammiergeraetConnectionDTO connection)
    {
        var bxpConnection = MakeBxpConnection(connection);
        await UpdateBxpTimeConfigAsync(bxpConnection);
    }

    /// <summary>
    /// Sends the installation's time zone config and gets back the clock the device had before the
    /// update, which is compared with the current UTC time.
    /// </summary>
    public async Task UpdateBxpTimeConfigAsync(BxpConnection bxpConnection)
    {
        var request = new UpdateTimeConfigRequest
        {
            BxpConnection = bxpConnection,
            SystemNumber = ApiEnvironment.GetAnlage().Anlagennummer,
            Config = await TimeZoneConfigAsync(),
        };

        var result = await _commBxpClient.UpdateTimeConfigAsync(request);
        result.Error.ThrowIfError();
        var response = result.Response;

        var oldBxpDate = response.OldBxpDate.ToDateTimeUtc();
        // Positive when the device clock was behind; for example a device at 09:40 UTC with the
        // server at 10:00 gives +20 minutes.
        var timeDifference = TimeProvider.GetUtcNow().UtcDateTime - oldBxpDate;
        var differenceInMinutes = timeDifference.TotalMinutes;
        // Only a gap of more than 15 minutes either way is written to the system protocol, with an
        // empty text and the current principal; a gap of exactly 15 or of 10 minutes writes
        // nothing.
        if (differenceInMinutes is < -15d or > 15d)
        {
            var systemprotokollWriter = new SystemprotokollWriter(ApiEnvironment);
            await systemprotokollWriter.WriteProtokollAsync(SystemEreignisGruppe.Kommunikation,
                                                            SystemEreignis.KommunikationBxpTimeDifference15Min,
                                                            "",
                                                            ApiEnvironment.GetUserPrincipal());
        }
    }

    /// <summary>
    /// Devices whose connection attempt failed are dropped; every remaining device becomes a
    /// GeraeteDTO of type Bxp labelled "BXP" with its LanbeNex.
    /// </summary>
    public async Task<List<GeraeteDTO>> DiscoverUsbBxpsAsync()
    {
        var result = await _commBxpClient.DiscoverUsbBxpsAsync(new DiscoverUsbDevicesRequest());
        result.Error.ThrowIfError();

        var geraete = result.Response.Devices
            .Where(it => it.ConnectionSuccessful)
            .Select(device => new GeraeteDTO(
                1,
                device.Lanbenex,
                GeraeteType.Bxp,
                null,
                "BXP"
            ));

        // ToList runs the deferred query once, so the returned list no longer depends on the
        // response.
        return geraete.ToList();
    }

    /// <summary>
    /// Works only for the current session's web-serial link: with no connection for the session, or
    /// a connected device that is not a BxpLinux, it returns null without contacting anything.
    /// </summary>
    public async Task<GeraeteDTO?> DiscoverWebSerialBxpAsync(Benutzer benutzer, IBlueControlPrincipal principal)
    {
        var connectionManager = ApiEnvironment.ResolveService<IWebSerialConnectionManager>();
        if (!connectionManager
                .TryGetConnectionForUserSessionId(principal.UserSessionId, out var connection)
            || !connection.SerialPortDeviceInfo.Equals(SerialPortDeviceInfo.BxpLinux))
        {
            return null;
        }

        // Identifying through the session's connection id also stores the identify response for
        // this user as a side effect.
        var bxp = await IdentifyBxpAsync(benutzer, connection.ConnectionId);

        return new GeraeteDTO(
            1,
            bxp.Lanbenex,
            GeraeteType.Bxp,
            null,
            "BXP"
        );
    }

    /// <summary>
    /// Opens one duplex Sync stream, identifies the device on it and, if the device reports another
    /// installation number, moves and initializes it on that same stream before finishing the write
    /// side.
    /// </summary>
    public async Task CheckIfAnlageDiffersAsync(
        Benutzer benutzer, string? webSerialConnectionId = null)
    {
        var bxpConnection = string.IsNullOrEmpty(webSerialConnectionId)
            ? await MakeBxpConnectionAsync(benutzer)
            : MakeBxpConnection(webSerialConnectionId);
        var anlage = ApiEnvironment.GetAnlage();
        // The stream is disposed in the finally block on every path, including when the
        // wrong-system exception below is thrown before CompleteWriteAsync.
        var sync = _commBxpClient.Sync();
        try
        {
            await sync.WriteAsync(
                SyncBxpRequestFactory.IdentifyCommand(bxpConnection, anlage));
            // Waits for the next reply on the stream and takes its IdentifyResponse part; the
            // request and reply order on this stream must match.
            var identifyResponse =
                await sync.GetExpectedResultAsync(r => r.IdentifyResponse);
            var alteAnlagennummer = identifyResponse.SystemNumber;
            var anlagennummer = anlage.Anlagennummer;
            if (anlagennummer != alteAnlagennummer)
            {
                // there is this case usually when the BXP got reused
                // and by that another connected system than the current one
                // thus BXP needs to initialize anew or we need to check if it was already initialized
                if (webSerialConnectionId is not null && (await ProgrammiergeraeteManager.GetBxpForUserAsync(benutzer))?.LanbeNex != identifyResponse.Lanbenex)
                {
                    throw new ProgrammiergeraetWrongSystemConnected(anlagennummer, alteAnlagennummer, $"found: {alteAnlagennummer}; expected: {anlagennummer}");
                }

                // Reuses the open stream, so the change and initialize commands follow the
                // identify exchange in order.
                await ChangeSystemAndInitializeAsync(sync, bxpConnection, anlage);

                ApiEnvironment.Log.LogInformation("Changed Anlagennummer from {previousAnlagennummer} to {anlagennummer} on BXP with LanbeNex {LANBENEX}", alteAnlagennummer, anlagennummer, identifyResponse.Lanbenex);
            }

            // Closes the request side only after every command has been answered.
            await sync.CompleteWriteAsync();
        }
        finally
        {
            sync.Dispose();
        }
    }

    /// <summary>
    /// Stream-based change sequence used by CheckIfAnlageDiffersAsync; each command is written and
    /// its expected reply awaited before the next one is sent.
    /// </summary>
    private async Task ChangeSystemAndInitializeAsync(
        AsyncDuplexStreamingCall<SyncBxpRequest, SyncBxpResponse> sync,
        BxpConnection bxpConnection,
        Anlage anlage)
    {
        await sync.WriteAsync(
            SyncBxpRequestFactory.CheckChangeSystemStatusCommand(bxpConnection, anlage));
        var checkChangeSystemStatusResponse = await sync.GetExpectedResultAsync(r => r.CheckChangeSystemStatusResponse);

        // The change command is sent only for status NotStarted; it does not ignore open transactions
        // or events, and the initialize step follows as a separate command.
        if (checkChangeSystemStatusResponse.Status == CheckChangeSystemStatusResponse.Types.Status.NotStarted)
        {
            await sync.WriteAsync(SyncBxpRequestFactory.ChangeSystemCommand(bxpConnection, anlage, ignoreOpenTransactionsAndEvents: false));
            await sync.GetExpectedResultAsync(r => r.ChangeSystemResponse);
        }

        // Initialization runs after a successful change and also for any status other than
        // Finished, so a device already on this installation but not
        // initialized is still initialized here.
        if (checkChangeSystemStatusResponse.Status != CheckChangeSystemStatusResponse.Types.Status.Finished)
        {
            // The initialize request is built from the database row for the expected LanbeNex, so
            // a device with no row throws ObjectNotFound here, before anything is written.
            var initializeAfterChangeSystemRequest = await BuildInitializeAfterChangeSystemCommandAsync(bxpConnection, anlage);
            await sync.WriteAsync(initializeAfterChangeSystemRequest);
            await sync.GetExpectedResultAsync(r => r.InitializeAfterChangeSystemResponse);

            // When no row matches, initialization still counts as done but no version is recorded.
            var programmiergeraet = await ApiEnvironment.DbContext.Programmiergeraete
                .FirstOrDefaultAsync(pg => pg.LanbeNex == bxpConnection.ExpectedLanbenex);

            if (programmiergeraet != null)
            {
                await StoreLastBatteryValuesWriteBcsVersionAsync(ApiEnvironment.DbContext, programmiergeraet);
            }
        }
    }

    /// <summary>
    /// Single-call variant used by InitBxpOnAnlageAsync: the server changes the system, applies
    /// time zone and battery parameters, and returns fresh identify, network and system data.
    /// </summary>
    private async Task<ProgrammiergeraetDTO> ChangeSystemAndInitializeAsync(BxpConnection bxpConnection,
        ProgrammiergeraetDTO? bxpDto)
    {
        var componentBatteryParametersList = await GetComponentBatteryParametersListAsync();

        var request = new ChangeSystemAndInitializeRequest()
        {
            BxpConnection = bxpConnection,
            NewSystemNumber = ApiEnvironment.GetAnlage().Anlagennummer,
            TimeZoneConfig = await TimeZoneConfigAsync(),
        };

        // Adds every entry of the lazily built sequence to the repeated field, which is when the
        // projection from the battery table actually runs.
        request.ComponentBatteryParametersList.Add(componentBatteryParametersList);
        request.IgnoreOpenTransactionsAndEvents = false;

        var result = await _commBxpClient.ChangeSystemAndInitializeAsync(request);

        // The open-transactions case is turned into its own exception, carrying the device's
        // current system number, before the general error check can raise a generic one.
        if (result.Error?.InfoCase == ErrorResponse.InfoOneofCase.BxpHasOpenTransactionsOrEventsError)
        {
            throw new ProgrammiergeraetHasOpenTransactions(result.Error.BxpHasOpenTransactionsOrEventsError.CurrentSystemNumber, null);
        }

        result.Error.ThrowIfError();
        // After a successful call the response is expected to carry the identify data; the LanbeNex
        // reported there, not the requested one, is used for the database lookup.
        var lanbenex = result.Response.Identify!.Lanbenex;

        var dbContext = ApiEnvironment.DbContext;
        var programmiergeraet = await dbContext.Programmiergeraete
            .FirstOrDefaultAsync(pg => pg.LanbeNex == lanbenex);

        if (programmiergeraet != null)
        {
            await StoreLastBatteryValuesWriteBcsVersionAsync(dbContext, programmiergeraet);
        }

        // The caller's DTO is copied, not changed; fields other than LanbeNex and the network and
        // system data keep the caller's values.
        var geraeteDetails = bxpDto?.CopyDTO() ?? new ProgrammiergeraetDTO();
        // Set from the device's answer, so a DTO passed with another LanbeNex gets the reported
        // value.
        geraeteDetails.LanbeNex = lanbenex;

        geraeteDetails.WifiKonfigurationen = result.Response.WifiConfig.ToDtos();
        geraeteDetails.EthernetKonfigurationen = result.Response.EthernetConfig.ToDtos();
        geraeteDetails.GeraeteSystemdaten = new GeraeteSystemdaten()
        {
            Interface = (ProgrammiergeraetDTO.GeraeteSystemdatenInterface)result.Response.SystemDaten.Interface,
        };

        return geraeteDetails;
    }

    /// <summary>
    /// Returns the Info service response as it is, with no error check.
    /// </summary>
    public async Task<VersionInfoResponse> GetVersionInfoAsync()
    {
        var response = await _commInfoClient.GetVersionInfoAsync(new VersionInfoRequest());
        return response;
    }

    private async Task StoreLastBatteryValuesWriteBcsVersionAsync(ApiDbContext dbContext, Programmiergeraet programmiergeraet)
    {
        var versionInfoResponse = await GetVersionInfoAsync();
        await StoreLastBatteryValuesWriteBcsVersionAsync(dbContext, programmiergeraet, versionInfoResponse);
    }

    /// <summary>
    /// Update marks the whole entity as modified, and SaveChangesAsync then persists every pending
    /// change tracked by this context, not only this field.
    /// </summary>
    private static async Task StoreLastBatteryValuesWriteBcsVersionAsync(ApiDbContext dbContext, Programmiergeraet programmiergeraet, VersionInfoResponse versionInfoResponse)
    {
        programmiergeraet.LastBatteryValuesWriteBcsVersion = versionInfoResponse.Version;
        dbContext.Programmiergeraete.Update(programmiergeraet);
        await dbContext.SaveChangesAsync();
    }

    public async Task<StepFactory<SyncBxpRequest, SyncBxpResponse, TContext>>
        QueueUpdateComponentBatteryParametersIfNeededAsync<TContext>(
            StepFactory<SyncBxpRequest, SyncBxpResponse, TContext> stepFactory,
            TContext context,
            long? bxpLanbeNex,
            VersionInfoResponse versionInfoResponse)
        where TContext : CommTransaktionenWorker.ISyncBxpContext
    {
        // Battery parameters are skipped when no LanbeNex is given, when the device is not in the
        // database, or when the last write was made with the same version, compared ordinally.
        if (
            bxpLanbeNex is not {} lanbeNex
            || await ApiEnvironment.DbContext.Programmiergeraete
                .FirstOrDefaultAsync(pg => pg.LanbeNex == lanbeNex) is not { } programmiergeraet
            || string.Equals(versionInfoResponse.Version,
                programmiergeraet.LastBatteryValuesWriteBcsVersion, StringComparison.Ordinal)
        )
        {
            return stepFactory;
        }

        // Reached only when the stored version differs from the current one, for example stored
        // "1.2" and current "1.3", or nothing stored yet.
        var componentBatteryParametersList = await GetComponentBatteryParametersListAsync();
        // Captured here because the response handler runs later, when the queued step receives its
        // reply.
        var dbContext = ApiEnvironment.DbContext;
        return stepFactory.Queue(await stepFactory.SendRequestThenProcess(
                SyncBxpRequestFactory.UpdateComponentBatteryParametersCommand(
                    context.BxpConnection, context.Anlage, componentBatteryParametersList),
                async (factory, _, response) =>
                {
                    // The version is stored only after the device confirmed the update, so a
                    // failed step leaves the old version and the parameters are sent again on the
                    // next run; after success "1.3" is stored and the next run skips.
                    response.AssertExpectedResultCase(r => r.UpdateComponentBatteryParametersResponse);

                    await StoreLastBatteryValuesWriteBcsVersionAsync(dbContext, programmiergeraet, versionInfoResponse);

                    return await factory.NextFromQueueOrStop();
                }));
    }

    /// <summary>
    /// Keeps, for each pair of component type and battery type, only the row with the highest
    /// TableVersion; for example rows (A,1,v2), (A,1,v5) and (B,1,v3) give two entries, A/1 at v5
    /// and B/1 at v3.
    /// </summary>
    private async Task<IEnumerable<ComponentBatteryParameters>> GetComponentBatteryParametersListAsync()
    {
        var componentBatteryParametersList =
            (await _batterietypenManager.GetBatteryTableAsync())
            .GroupBy(bt => new { bt.CompType, bt.BatteryTypeId })
            .Select(g => g.MaxBy(bt => bt.TableVersion)!)
            .Select(bt => new ComponentBatteryParameters()
            {
                CompType = bt.CompType,
                BatteryTypeId = bt.BatteryTypeId,
                AllowedBatteryChangeCount = bt.AllowedBatteryChangeCount,
                TableVersion = bt.TableVersion,
                BatteryMinCapacity = bt.BatteryMinCapacity,
                BatteryCapPercentWarningLimit = bt.BatteryCapPercentWarningLimit,
                MinOperationVoltage = bt.MinOperationVoltage,
                LowVoltThreshold = bt.LowVoltThreshold,
                WarningLimitVoltage = bt.WarningLimitVoltage,
                BreakdownLimitsVoltage = bt.BreakdownLimitsVoltage,
                MaxTotalAggregationTime = bt.MaxTotalAggregationTime,
                MaxIterationNot0 = bt.MaxIterationNot0,
                HighCbTemp = bt.HighCbTemp,
                LowCbTemp = bt.LowCbTemp,
                MaxChargingCycles = bt.MaxChargingCycles,
                TempDependence = bt.TempDependence,
                SlopeFromPeakCurrent = bt.SlopeFromPeakCurrent,
                SlopeFromApproxEndCurrent = bt.SlopeFromApproxEndCurrent,
                ConstChargingCurrent = bt.ConstChargingCurrent,
                MaxChargingCurrent = bt.MaxChargingCurrent,
                BatteryMinVoltage = bt.BatteryMinVoltage,
                ExtendedTestTimeDay = bt.ExtendedTestTimeDay,
                ChargingSelectorValue = bt.ChargingSelectorValue
            });

        return componentBatteryParametersList;
    }

    /// <summary>
    /// Both overloads differ only in how the connection is built; the unary change-and-initialize
    /// call does the rest and returns an updated copy of bxpDto.
    /// </summary>
    public async Task<ProgrammiergeraetDTO> InitBxpOnAnlageAsync(
        ProgrammiergeraetConnectionDTO connection, ProgrammiergeraetDTO bxpDto, string? userSessionId = null)
    {
        var bxpConnection = MakeBxpConnection(connection, userSessionId);
        return await ChangeSystemAndInitializeAsync(bxpConnection, bxpDto);
    }

    public async Task<ProgrammiergeraetDTO> InitBxpOnAnlageAsync(ProgrammiergeraetDTO bxpDto,
        string? userSessionId,
        ProgrammiergeraetKonfigZugriff zuErstVersuchen)
    {
        var bxpConnection = await MakeBxpConnectionAsync(bxpDto, userSessionId, zuErstVersuchen);
        return await ChangeSystemAndInitializeAsync(bxpConnection, bxpDto);
    }

    /// <summary>
    /// Server-streaming update: every message must be a Progress message, and the callback is
    /// awaited for each one before the next is read.
    /// </summary>
    public async Task UpdateBxpFrontendFirmwareAsync(BxpConnection bxpConnection, uint lanbeNex, ByteString updateFile,
        Func<FirmwareUpdateProgress, Task> onUpdateProgress)
    {
        var request = new UpdateFirmwareRequest()
        {
            BxpConnection = bxpConnection,
            Lanbenex = lanbeNex,
            SystemNumber = ApiEnvironment.GetAnlage().Anlagennummer,
            UpdateFile = updateFile
        };

        var result = _commBxpClient.UpdateBxpFrontend(request);

        // Each progress message is passed on before the status is checked; the version step also
        // stores the reported frontend version for this LanbeNex.
        await foreach (var response in result.ResponseStream.ReadAllAsync())
        {
            var progress = response.AssertExpectedResultCase(p => p.Progress);
            await onUpdateProgress(progress);
            if (progress is { Step: FirmwareUpdateProgress.Types.Step.NewVersion, Version: { } version })
            {
                var webSerialConnectionManager = ApiEnvironment.ResolveService<IWebSerialConnectionManager>();
                webSerialConnectionManager.SetBxpRfFrontendFirmwareVersion(lanbeNex, version.Version_);
            }
        }

        // The status is read only after the stream has been fully consumed; any status other than
        // OK ends in a CommGeneralError.
        var status = result.GetStatus();
        if (status.StatusCode != StatusCode.OK)
        {
            throw new CommGeneralError("Firmware update failed");
        }
    }

    /// <summary>
    /// Same flow as the frontend update, but through the Linux update call, and the reported
    /// version is recorded as the Linux firmware version.
    /// </summary>
    public async Task UpdateBxpLinuxFirmwareAsync(BxpConnection bxpConnection, uint lanbeNex, ByteString updateFile,
        Func<FirmwareUpdateProgress, Task> onUpdateProgress)
    {
        var request = new UpdateFirmwareRequest
        {
            BxpConnection = bxpConnection,
            Lanbenex = lanbeNex,
            SystemNumber = ApiEnvironment.GetAnlage().Anlagennummer,
            UpdateFile = updateFile
        };

        var result = _commBxpClient.UpdateBxpLinux(request);

        // Each progress message is forwarded first; the NewVersion step also records the reported
        // version for this LanbeNex.
        await foreach (var response in result.ResponseStream.ReadAllAsync())
        {
            var progress = response.AssertExpectedResultCase(p => p.Progress);
            await onUpdateProgress(progress);
            if (progress is { Step: FirmwareUpdateProgress.Types.Step.NewVersion, Version: { } version })
            {
                var webSerialConnectionManager = ApiEnvironment.ResolveService<IWebSerialConnectionManager>();
                webSerialConnectionManager.SetBxpLinuxFirmwareVersion(lanbeNex, version.Version_);
            }
        }

        var status = result.GetStatus();
        if (status.StatusCode != StatusCode.OK)
        {
            throw new CommGeneralError("Firmware update failed");
        }
    }

    /// <summary>
    /// Queues a check step whose handler decides at run time whether change and initialize steps
    /// follow; every branch ends by continuing with the next queued step or stopping.
    /// </summary>
    public async Task<StepFactory<SyncBxpRequest, SyncBxpResponse, TContext>>
        QueueChangeSystemIfNeededAsync<TContext>(
            StepFactory<SyncBxpRequest, SyncBxpResponse, TContext> stepFactory,
            TContext context)
        where TContext : CommTransaktionenWorker.ISyncBxpContext =>
        stepFactory.Queue(await stepFactory.SendRequestThenProcess(
            SendCheckChangeSystemStatusCommand, ProcessCheckChangeSystemStatusResponse));

    /// <summary>
    /// The progress message is published before the request is returned, so the user sees the step
    /// before the device is asked.
    /// </summary>
    private async Task<SyncBxpRequest> SendCheckChangeSystemStatusCommand<TContext>(TContext context)
        where TContext : CommTransaktionenWorker.ISyncBxpContext
    {
        context.Progress.Message = ApiEnvironment.Loc.ValueForKey(L10n.BxpCheckChangeSystemStatus);
        await context.OnUpdateProgress.Invoke(context.Progress);
        return SyncBxpRequestFactory.CheckChangeSystemStatusCommand(context.BxpConnection, context.Anlage);
    }

    private async Task<Step<SyncBxpRequest, SyncBxpResponse, TContext>>
        ProcessCheckChangeSystemStatusResponse<TContext>(
            StepFactory<SyncBxpRequest, SyncBxpResponse, TContext> factory,
            TContext context,
            SyncBxpResponse response)
        where TContext : CommTransaktionenWorker.ISyncBxpContext
    {
        var checkChangeSystemStatusResponse = response
            .AssertExpectedResultCase(r => r.CheckChangeSystemStatusResponse);

        // NotStarted leads to change then initialize; Incomplete leads straight to
        // initialize; any other status, including already initialized, does nothing more.
        switch (checkChangeSystemStatusResponse.Status)
        {
            case CheckChangeSystemStatusResponse.Types.Status.NotStarted:
                return await factory.SendRequestThenProcess(
                    SendChangeSystemCommand, ProcessChangeSystemResult);
            case CheckChangeSystemStatusResponse.Types.Status.Incomplete:
                return await factory.SendRequestThenProcess(
                    SendInitializeAfterChangeSystemCommand,
                    ProcessInitializeAfterChangeSystemResult);
            default:
                return await factory.NextFromQueueOrStop();
        }
    }

    /// <summary>
    /// Open transactions or events are not ignored; the initialize step is chained by
    /// ProcessChangeSystemResult only after the change reply passes its check.
    /// </summary>
    private async Task<SyncBxpRequest> SendChangeSystemCommand<TContext>(TContext context)
        where TContext : CommTransaktionenWorker.ISyncBxpContext
    {
        context.Progress.Message = ApiEnvironment.Loc.ValueForKey(L10n.BxpChangeSystem);
        await context.OnUpdateProgress.Invoke(context.Progress);
        return SyncBxpRequestFactory.ChangeSystemCommand(context.BxpConnection, context.Anlage, ignoreOpenTransactionsAndEvents: false);
    }

    /// <summary>
    /// Asserts that the reply is a change-system response before moving on, so any other reply does
    /// not lead to initialization.
    /// </summary>
    private async Task<Step<SyncBxpRequest, SyncBxpResponse, TContext>>
        ProcessChangeSystemResult<TContext>(
            StepFactory<SyncBxpRequest, SyncBxpResponse, TContext> factory,
            TContext context,
            SyncBxpResponse response)
        where TContext : CommTransaktionenWorker.ISyncBxpContext
    {
        response
            .AssertExpectedResultCase(r => r.ChangeSystemResponse);

        return await factory.SendRequestThenProcess(
            SendInitializeAfterChangeSystemCommand, ProcessInitializeAfterChangeSystemResult);
    }

    /// <summary>
    /// The request is built before the progress message is set, so a missing device row throws
    /// ObjectNotFound without reporting this step.
    /// </summary>
    private async Task<SyncBxpRequest> SendInitializeAfterChangeSystemCommand<TContext>(TContext context)
        where TContext : CommTransaktionenWorker.ISyncBxpContext
    {
        var request = await BuildInitializeAfterChangeSystemCommandAsync(context.BxpConnection, context.Anlage);
        context.Progress.Message = ApiEnvironment.Loc.ValueForKey(L10n.BxpInitializeAfterChangeSystem);
        await context.OnUpdateProgress.Invoke(context.Progress);
        return request;
    }

    /// <summary>
    /// Last step of the change chain; after checking the reply it goes back to the queue.
    /// </summary>
    private async Task<Step<SyncBxpRequest, SyncBxpResponse, TContext>>
        ProcessInitializeAfterChangeSystemResult<TContext>(
            StepFactory<SyncBxpRequest, SyncBxpResponse, TContext> factory,
            TContext context,
            SyncBxpResponse response)
        where TContext : CommTransaktionenWorker.ISyncBxpContext
    {
        response
            .AssertExpectedResultCase(r => r.InitializeAfterChangeSystemResponse);

        return await factory.NextFromQueueOrStop();
    }

    /// <summary>
    /// Reads only the LanbeNex, event mode and pin fields of the device row matching the expected
    /// LanbeNex, and throws ObjectNotFound when there is none.
    /// </summary>
    private async Task<SyncBxpRequest> BuildInitializeAfterChangeSystemCommandAsync(BxpConnection bxpConnection,
                                                                                    Anlage anlage)
    {
        var protgSchutzModul = ApiEnvironment.ResolveService<IAnlagenInfo>();

        var prg = await ApiEnvironment.DbContext.Programmiergeraete.Select(pg => new
        {
            pg.LanbeNex,
            pg.EreignismodeCbNr,
            pg.MitPinSichern,
            pg.Pin,
        }).FirstOrDefaultAsync(pg => pg.LanbeNex == bxpConnection.ExpectedLanbenex) ?? throw new ObjectNotFound();

        // While the data protection module is active, the event mode sent is always Deaktiviert,
        // whatever mode is stored for the device.
        var ereignisModus = await protgSchutzModul.DatenschutzModulIsActiveAsync()
            ? ProgrammiergeraetEreignismode.Deaktiviert
            : prg.EreignismodeCbNr;

        // The pin is sent only when locking is enabled; otherwise, or when no pin is stored, an
        // empty string is sent.
        var pin = prg.MitPinSichern
            ? prg.Pin ?? string.Empty
            : string.Empty;


        var componentBatteryParametersList = await GetComponentBatteryParametersListAsync();

        // The event mode is cast to EventNotActiveFlag by integer value. The stored lock flag is
        // passed unchanged, so a locked device with no stored pin sends (true, empty), unlike the
        // blank-pin check in UpdateSystemConfigAsync.
        var request = SyncBxpRequestFactory.InitializeAfterChangeSystemCommand(
            bxpConnection,
            anlage,
            eventNotActiveFlag: (SystemConfig.Types.EventNotActiveFlag)ereignisModus,
            pinConfig: (prg.MitPinSichern, pin),
            timeZoneConfig: await TimeZoneConfigAsync(),
            componentBatteryParameters: componentBatteryParametersList);

        return request;
    }
}
