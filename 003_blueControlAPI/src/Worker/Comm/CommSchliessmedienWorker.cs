/*
 * Talks to a transponder service over gRPC to identify, read, write, reprogram and firmware-update
 * locking media, and maps transponder data to and from the Schliessmedium database entity.
 * Identify, read, write, reprogram and firmware update each open one bidirectional Sync stream and
 * send SyncRequests that carry the connection, the system number and, mostly, the expected
 * Lanbenex. Except during the firmware update, each request's result is awaited before the next
 * one is sent, and the write side is completed at the end. Reading and writing can first collect
 * the key's pending V-n transactions and events, store them through the data managers and then
 * delete them on the key. Reading the Bauform, importing the activation card, card authentication
 * and command list sizing use single unary calls instead.
 */
using static blueControlAPI.Datamodell.DTO.SchliessmediumDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Converter;
using blueControlAPI.Helper.Grpc;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Worker.MasterData;
using blueControlAPI.WhComm.Connection;
using blueControlAPI.WhComm.Transponder;
using Grpc.Core;
using Grpc.Net.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Transponder = blueControlAPI.WhComm.Transponder.Transponder;
using Datamodell = blueControlAPI.Datamodell;
using blueControlAPI.Resources.ApiStructs.Door.CmdList;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.Helper.DependencyInjection;
using static blueControlAPI.Helper.ApiConst;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.Extensions.Logging;
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Worker.CommClient;
using blueControlAPI.Datamodell.DbModell;
using AutoMapper;
using blueControlAPI.WhComm.Common;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using static blueControlAPI.WhComm.Transponder.ReadActivationCardAndImportActFileResponseOrError;
using blueControlAPI.Helper.Authentication;

namespace blueControlAPI.Worker.Comm;

/// <summary>
/// Each call resolves the transponder connection and the system number from the API environment and
/// the user session. No stream is kept between calls.
/// </summary>
public sealed class CommSchliessmedienWorker : CommBaseWorker, ICommSchliessmedienWorker
{
    /// <summary>
    /// Generated gRPC client. Its Sync stream carries all multi-step conversations with a key, and
    /// its unary methods serve the one-shot calls.
    /// </summary>
    private Transponder.TransponderClient _transponderClient;
    private ILogger<CommSchliessmedienWorker> _logger;
    /// <summary>
    /// Built from the same environment as the base worker. It converts time profile references
    /// between database ids and the numbers stored on the key, in both mapping directions.
    /// </summary>
    private readonly SchliessmedienHelper _identmedienHelper;

    public CommSchliessmedienWorker(IApiEnvironment apiEnv, Transponder.TransponderClient transponderClient, ILogger<CommSchliessmedienWorker> logger)
        : base(apiEnv)
    {
        _transponderClient = transponderClient;
        _logger = logger;
        _identmedienHelper = new(apiEnv);
    }

    /// <summary>
    /// Sends a single Identify request on a fresh stream and returns the key's Lanbenex, NXP id and
    /// design. The design is converted to Bauformen by a plain enum cast, so both enums must share
    /// numeric values. ExpectProgCard is false and no expected Lanbenex is set, so any key can
    /// answer.
    /// </summary>
    public async Task<ValueTuple<uint, string, Bauformen>> IdentifyIdentmediumAsync(Datamodell.DbModell.Benutzer benutzer,
        string userSessionId)
    {
        var transponderConnection = await MakeTranspConnectionAsync(benutzer, userSessionId);
        var systemNumber = ApiEnvironment.GetAnlage().Anlagennummer;

        using var sync = _transponderClient.Sync();
        // Identify
        await sync.WriteAsync(new SyncRequest
        {
            TranspConnection = transponderConnection,
            SystemNumber = systemNumber,
            ExpectProgCard = false,
            Identify = new IdentifyCommand(),
        });
        // Awaits the response to the request just written and selects its Identify result. Only
        // after this is the write side closed.
        var identifyResponse = await sync.GetExpectedResultAsync(r => r.Identify);
        await sync.CompleteWriteAsync();
        return new(identifyResponse.IdentifyData.Lanbenex, identifyResponse.IdentifyData.Nxpid, (Bauformen)identifyResponse.IdentifyData.Design);
    }

    /// <summary>
    /// Reads one key and returns a new entity filled from its data, together with the battery state
    /// for active keys (null otherwise). Optionally, pending transactions and events are processed
    /// first. All steps run in order on one stream, so each request must get its result before the
    /// next is written.
    /// </summary>
    public async Task<ValueTuple<Datamodell.DbModell.Schliessmedium, AktivschluesselAkkuzustand?>> ReadSchliessmediumAsync(Datamodell.DbModell.Benutzer benutzer,
        string userSessionId, bool expectProgCard, bool readVnEventsAndRVnTransactions, uint? expectedLanbenex)
    {
        var transponderConnection = await MakeTranspConnectionAsync(benutzer, userSessionId);
        var systemNumber = ApiEnvironment.GetAnlage().Anlagennummer;
        BeaInfos? beaInfos = null;

        using var sync = _transponderClient.Sync();
        var syncRequest = new SyncRequest
        {
            TranspConnection = transponderConnection,
            SystemNumber = systemNumber,
            ExpectProgCard = expectProgCard,
            ReadTransponder = new()
        };
        // ExpectedLanbenex is only set when the caller supplies one. Otherwise the field stays unset
        // in the request.
        if (expectedLanbenex.HasValue)
        {
            syncRequest.ExpectedLanbenex = expectedLanbenex.Value;
        }
        // Read transponder
        await sync.WriteAsync(syncRequest);
        // The ReadTransponder result provides the identify data used for the later steps and the
        // file data that is later mapped into the entity.
        var readTransponderResponse = await sync.GetExpectedResultAsync(r => r.ReadTransponder);
        var lanbenex = readTransponderResponse.IdentifyData.Lanbenex;

        // Read and handle local and viral V-n transactions and V-n events.
        if (!expectProgCard & readVnEventsAndRVnTransactions)
        {
            // The lookup uses the Lanbenex reported by the key, not the expected one.
            var identmediumDb = await ApiEnvironment.ResolveService<ISchliessmedienManager>().GetByLanbenexAsync(lanbenex);
            // A key that is not yet in the database gets no transaction or event handling. Its
            // data is still read and mapped.
            if (identmediumDb is not null)
            {
                // Transactions are handled before events, and both finish before the battery
                // request, because the stream carries one request/response pair at a time.
                await HandleRVnTransactionsAsync(sync, transponderConnection, systemNumber, identmediumDb);
                await HandleVnEventsAsync(sync, transponderConnection, systemNumber, identmediumDb);
            }
        }

        // Get actuator info (battery level, etc.) if this is an active key.
        if (readTransponderResponse.IdentifyData.Design == WhComm.Common.TransponderDesign.Aktiverschluessel)
        {
            // Battery and version data exist only for active keys. For any other design, beaInfos
            // stays null and the mapper returns no battery state.
            var beaInfosRequest = new SyncRequest()
            {
                TranspConnection = transponderConnection,
                SystemNumber = systemNumber,
                ExpectProgCard = expectProgCard,
                ReadBeaInfosAndSetTime = new ReadBeaInfosAndSetTimeCommand { Lanbenex = lanbenex }
            };
            // The same optional Lanbenex check is repeated for the second request on this stream.
            if (expectedLanbenex.HasValue)
            {
                beaInfosRequest.ExpectedLanbenex = expectedLanbenex.Value;
            }
            await sync.WriteAsync(beaInfosRequest);
            var beaInfosResponse = await sync.GetExpectedResultAsync(r => r.ReadBeaInfosAndSetTime);
            beaInfos = beaInfosResponse.BeaInfos;
        }
        await sync.CompleteWriteAsync();

        // Map data from transponder to identmedium object.
        var identmedium = new Datamodell.DbModell.Schliessmedium();
        // afterWrite is false, so every field, including the identity fields and validity dates,
        // is taken from the key.
        var aktivschluesselZustand = MapTransponderDataIntoIdentmedium(readTransponderResponse, beaInfos, identmedium, false);

        return (identmedium, aktivschluesselZustand);
    }

    /// <summary>
    /// Uses the connection of the logged-in user session. The shared private overload does the
    /// work.
    /// </summary>
    public async Task<ValueTuple<Bauformen, string, uint, string>> ReadBauformAsync(Datamodell.DbModell.Benutzer benutzer, string userSessionId, Bauformen expectedBauform)
    {
        var transponderConnection = await MakeTranspConnectionAsync(benutzer, userSessionId);
        return await ReadBauformAsync(transponderConnection, expectedBauform);
    }

    /// <summary>
    /// Used before login: the connection comes straight from the web serial connection id, without
    /// resolving a session.
    /// </summary>
    public async Task<ValueTuple<Bauformen, string, uint, string>> ReadBauformPreLoginAsync(Datamodell.DbModell.Benutzer benutzer, string webSerialConnectionId, Bauformen expectedBauform)
    {
        var transponderConnection = MakeTranspConnection(webSerialConnectionId);
        return await ReadBauformAsync(transponderConnection, expectedBauform);
    }

    /// <summary>
    /// Issues a unary ReadBauform with the expected design. Returns the reported design, NXP id,
    /// Lanbenex and the system number found on the key.
    /// </summary>
    private async Task<ValueTuple<Bauformen, string, uint, string>> ReadBauformAsync(TranspConnection transponderConnection, Bauformen expectedBauform)
    {
        var cmd = new ReadBauformRequest
        {
            TranspConnection = transponderConnection,
            SystemNumber = ApiEnvironment.GetAnlage().Anlagennummer,
            ExpectDesign = (WhComm.Common.TransponderDesign)expectedBauform,
        };
        var response = await _transponderClient.ReadBauformAsync(cmd);
        if (response.Error is { } error)
        {
            // A wrong card type becomes ActivationcardNotFound. Any other error goes through
            // ThrowError.
            if (error.KeyWrongCardTypeError is not null)
            {
                throw new ActivationcardNotFound();
            }
            error.ThrowError();
        }
        var message = response.Response;
        // Response is read only when Error was null, because both branches above throw.
        return new((Bauformen)message.IdentifyData.Design, message.IdentifyData.Nxpid, message.IdentifyData.Lanbenex, message.SystemNumber);
    }

    /// <summary>
    /// Writes the entity to its key on one stream: optional V-n handling, then the write, then
    /// booking of the delivered commands, then battery data for active keys. The entity is updated
    /// from the key's reply. Returns the battery state, or null for keys that are not active.
    /// </summary>
    public async Task<AktivschluesselAkkuzustand?> WriteSchliessmediumAsync(Datamodell.DbModell.Benutzer benutzer,
        string userSessionId, Datamodell.DbModell.Schliessmedium identmedium,
        bool initializeIdentmedium, bool neutralizeIdentmedium = false, bool readVnEventsAndRVnTransactions = true)
    {
        var transponderConnection = await MakeTranspConnectionAsync(benutzer, userSessionId);
        var systemNumber = ApiEnvironment.GetAnlage().Anlagennummer;
        // LanbeNex is narrowed to uint, so values above uint.MaxValue wrap.
        var lanbenex = (uint)identmedium.LanbeNex;
        BeaInfos? beaInfos = null;

        // Every request below is sent on this one stream. Disposing it at the end of the method
        // also ends the call if an exception leaves early.
        using var sync = _transponderClient.Sync();
        // Handle local and viral V-n transactions and V-n events.
        if (readVnEventsAndRVnTransactions)
        {
            // Uses the entity's own LanbeNex as the expected key, not a value read from the key,
            // because nothing is read before this point.
            await HandleRVnTransactionsAsync(sync, transponderConnection, systemNumber, identmedium);
            await HandleVnEventsAsync(sync, transponderConnection, systemNumber, identmedium);
        }

        // Write new data to transponder.
        WriteTransponderCommand command = new()
        {
            InitializeNewTransponder = initializeIdentmedium,
            IdentifyData = new()
            {
                Nxpid = identmedium.NXPId,
                Lanbenex = lanbenex,
                Design = (WhComm.Common.TransponderDesign)identmedium.Bauform,
            },
            IdentmediumId = identmedium.WHSchliessmediumId,
            Zusatzkennung = identmedium.Zusatzkennung,
            F2Header = MapIntoF2Header(identmedium)
        };
        // Access matrix, single closures, V-n command lists and time profiles are added only when
        // Aufbuchung is set. Otherwise only the identify data, ids and F2 header are sent.
        if (identmedium.Aufbuchung)
        {
            // "Sperrflag" only matters if identmedium is new on transponder.
            command.Sperrflag = identmedium.Gesperrt;
            // Must run after the initializer, because it overwrites the time profile numbers in
            // the F2Header that MapIntoF2Header just created.
            await InitWriteTransponderCommandAsync(command, identmedium, neutralizeIdentmedium);
        }
        // For an entity not yet stored (Id below 1), any viral commands gathered by
        // InitWriteTransponderCommandAsync are replaced with an empty list before the write. Local
        // commands are kept.
        if (identmedium.Id < 1 && command.ViralVnCommands != null && command.ViralVnCommands.Items.Count > 0)
        {
            command.ViralVnCommands = new ViralCVnTransactions();
        }
        // Write.
        await sync.WriteAsync(new SyncRequest
        {
            TranspConnection = transponderConnection,
            SystemNumber = systemNumber,
            ExpectProgCard = false,
            ExpectedLanbenex = lanbenex,
            WriteTransponder = command
        });

        // Commands are marked as booked only after this write result has been received.
        var writeResponse = await sync.GetExpectedResultAsync(r => r.WriteTransponder);
        if (command != null && command.LocalVnCommands is { Items.Count: > 0 } localCommands)
        {
            // Marks every local transaction id sent to the key as booked for this medium and this
            // Aufbuchung, using the current UTC time and the current principal. Duplicate ids
            // collapse in the hash set.
            await ApiEnvironment.ResolveService<IVnBefehleLocalManager>().AlsAufgebuchtMarkierenAsync(localCommands.Items.Select(vb => vb.TransactionId).ToHashSet(),
                identmedium.Id, identmedium.AId, TimeProvider.GetUtcNow().UtcDateTime, ApiEnvironment.GetUserPrincipal());
        }
        // Runs whenever a viral list exists, including an empty one, and passes true as the extra
        // flag that the local call does not take.
        if (command != null && command.ViralVnCommands is { Items: { } viralItems })
        {
            await ApiEnvironment.ResolveService<IVnBefehleGlobalManager>().AlsAufgebuchtMarkierenAsync(viralItems.Select(vb => vb.TransactionId).ToHashSet(),
                identmedium.Id, identmedium.AId, TimeProvider.GetUtcNow().UtcDateTime, ApiEnvironment.GetUserPrincipal(), true);
        }

        // Get actuator info (battery level, etc.) if this is an active key.
        if (writeResponse.TransponderData.IdentifyData.Design == WhComm.Common.TransponderDesign.Aktiverschluessel)
        {
            await sync.WriteAsync(new SyncRequest()
            {
                TranspConnection = transponderConnection,
                SystemNumber = systemNumber,
                ExpectProgCard = false,
                ReadBeaInfosAndSetTime = new ReadBeaInfosAndSetTimeCommand { Lanbenex = lanbenex }
            });
            var beaInfosResponse = await sync.GetExpectedResultAsync(r => r.ReadBeaInfosAndSetTime);
            beaInfos = beaInfosResponse.BeaInfos;
        }
        await sync.CompleteWriteAsync();

        // Map new data from transponder info into identmedium object.
        var aktivschluesselZustand = MapTransponderDataIntoIdentmedium(writeResponse.TransponderData, beaInfos, identmedium, true);

        return aktivschluesselZustand;
    }

    /// <summary>
    /// Local transactions are processed before viral ones. Each step is a full read, validate,
    /// store and delete cycle on the shared stream.
    /// </summary>
    private async Task HandleRVnTransactionsAsync(AsyncDuplexStreamingCall<SyncRequest, SyncResponse> sync,
        TranspConnection transponderConnection, string systemNumber,
        Datamodell.DbModell.Schliessmedium identmedium)
    {
        await HandleLocalRVnTransactionsAsync(sync, transponderConnection, systemNumber, identmedium);
        await HandleViralRVnTransactionsAsync(sync, transponderConnection, systemNumber, identmedium);
    }

    /// <summary>
    /// Reads the transaction ids the key holds, looks up the matching local commands and their door
    /// component, sends back id and component Lanbenex pairs, stores the key's responses and
    /// finally clears the list on the key. With no ids, only the read request is sent.
    /// </summary>
    private async Task HandleLocalRVnTransactionsAsync(AsyncDuplexStreamingCall<SyncRequest, SyncResponse> sync,
        TranspConnection transponderConnection, string systemNumber,
        Datamodell.DbModell.Schliessmedium identmedium)
    {
        var vnBefehleLocalManager = ApiEnvironment.ResolveService<IVnBefehleLocalManager>();
        // Read local V-n transactions.
        await sync.WriteAsync(new SyncRequest()
        {
            TranspConnection = transponderConnection,
            SystemNumber = systemNumber,
            ExpectProgCard = false,
            ExpectedLanbenex = (uint)identmedium.LanbeNex,
            ReadLocalRVnTransactions = new()
        });
        var readLocalRVnTransactionsResponse = await sync.GetExpectedResultAsync(r => r.ReadLocalRVnTransactions);

        // Handle local V-n transactions, if any were received.
        if (readLocalRVnTransactionsResponse.TransactionIdList.Count > 0)
        {
            // Database lookup to create response.
            var vnBefehle = new Dictionary<uint, (VnBefehlLocal VnBefehl, VnBefehlLocalIdentmedium VnBefehlIdentmedium)>();
            var cmdsForTransponder = new List<TransactionIdAndLanbenexPair>();
            // Contains on the id list becomes a membership filter in the query. The unfiltered
            // base query is used, so the lookup is not narrowed by the manager's default filters.
            await foreach (var vnStuff in vnBefehleLocalManager.UnfilteredEntityQueryBase
                .Where(vb => readLocalRVnTransactionsResponse.TransactionIdList.Contains(vb.TransactionId))
                .Include(vb => vb.Transaktionen)
                .Include(vb => vb.Tuerkomponente)
                .Select(vb => new
                {
                    VnBefehl = vb,
                    Lanbenex = (uint)vb.Tuerkomponente.LanbeNex,
                    VnBefehlIdentmedium = vb.Identmedien.FirstOrDefault(vbi => vbi.IdentmediumId == identmedium.Id)
                }).AsAsyncEnumerable())
            {
                var transactionId = vnStuff.VnBefehl.TransactionId;
                vnBefehle.Add(transactionId, (vnStuff.VnBefehl, vnStuff.VnBefehlIdentmedium));
                // Ids the database does not know are simply not sent back, so the key receives
                // pairs only for known commands.
                cmdsForTransponder.Add(new() { TransactionId = transactionId, Lanbenex = vnStuff.Lanbenex });
            }
            // Tell transponder about V-n transactions that we have responses for.
            await sync.WriteAsync(new SyncRequest()
            {
                TranspConnection = transponderConnection,
                SystemNumber = systemNumber,
                ExpectProgCard = false,
                ExpectedLanbenex = (uint)identmedium.LanbeNex,
                ValidateLocalRVnTransactions = new() { Map = { cmdsForTransponder } }
            });
            var validateLocalRVnTransactionsResponse = await sync.GetExpectedResultAsync(r => r.ValidateLocalRVnTransactions);
            // Joins each response from the key with its database command. Example: the key answers
            // for ids 5 and 7 but only 5 was found, so 7 is logged and dropped and a single tuple
            // for 5 is stored.
            var responsesToStore = validateLocalRVnTransactionsResponse.VnResponses.SelectMany(vnResponse =>
            {
                // Look up data in dictionary returned by database.
                if (!vnBefehle.TryGetValue(vnResponse.TransactionId, out var vnBefehlData))
                {
                    Datamodell.DataManager.VnBefehleLocalManager.LogResponseForUnknownLocalCommand(_logger, (uint)identmedium.LanbeNex, vnResponse.TransactionId);
                    return Array.Empty<(LocalRVnTransaction, VnBefehlLocal, VnBefehlLocalIdentmedium)>();
                }
                return new[] { (vnResponse, vnBefehlData.VnBefehl, vnBefehlData.VnBefehlIdentmedium) };
            }).AsReadOnlyCollection();
            // Save responses to database.
            await vnBefehleLocalManager.StoreTransponderResponsesAsync(identmedium, responsesToStore);
            // Delete local V-n transactions on transponder.
            await sync.WriteAsync(new SyncRequest()
            {
                TranspConnection = transponderConnection,
                SystemNumber = systemNumber,
                ExpectProgCard = false,
                ExpectedLanbenex = (uint)identmedium.LanbeNex,
                DeleteLocalRVnTransactions = new()
            });
            await sync.GetExpectedResultAsync(r => r.DeleteLocalRVnTransactions);
        }
    }

    /// <summary>
    /// Same cycle as the local variant, but keyed by component id: the key lists component ids, the
    /// matching door components supply their Lanbenex, and the responses are stored together with
    /// the component lookup.
    /// </summary>
    private async Task HandleViralRVnTransactionsAsync(AsyncDuplexStreamingCall<SyncRequest, SyncResponse> sync,
        TranspConnection transponderConnection, string systemNumber,
        Datamodell.DbModell.Schliessmedium identmedium)
    {
        var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
        var vnBefehleGlobalManager = ApiEnvironment.ResolveService<IVnBefehleGlobalManager>();
        // Read viral V-n transactions.
        await sync.WriteAsync(new SyncRequest()
        {
            TranspConnection = transponderConnection,
            SystemNumber = systemNumber,
            ExpectProgCard = false,
            ExpectedLanbenex = (uint)identmedium.LanbeNex,
            ReadViralRVnTransactions = new()
        });
        var readViralRVnTransactionsResponse = await sync.GetExpectedResultAsync(r => r.ReadViralRVnTransactions);

        // Handle viral V-n transactions, if any were received.
        if (readViralRVnTransactionsResponse.ComponentIdList.Count > 0)
        {
            // Database lookup to create response.
            var tuerkomponenten = new Dictionary<uint, Datamodell.DbModell.Tuerkomponente>();
            var cmdsForTransponder = new List<ComponentIdAndLanbenexPair>();
            // Uses EntityQueryBase, unlike the local variant's unfiltered query, so only
            // components visible through that query are matched.
            await foreach (var tuerkomponente in tuerkomponentenManager.EntityQueryBase
                .Where(tk => readViralRVnTransactionsResponse.ComponentIdList.Contains((uint)tk.KomponentenId))
                .AsAsyncEnumerable())
            {
                var komponentenId = (uint)tuerkomponente.KomponentenId;
                // Add throws if two components share a KomponentenId after the uint cast.
                tuerkomponenten.Add(komponentenId, tuerkomponente);
                cmdsForTransponder.Add(new() { ComponentId = komponentenId, Lanbenex = (uint)tuerkomponente.LanbeNex });
            }
            // Tell transponder about V-n transactions that we have responses for.
            await sync.WriteAsync(new SyncRequest()
            {
                TranspConnection = transponderConnection,
                SystemNumber = systemNumber,
                ExpectProgCard = false,
                ExpectedLanbenex = (uint)identmedium.LanbeNex,
                ValidateViralRVnTransactions = new() { Map = { cmdsForTransponder } }
            });
            var validateViralRVnTransactionsResponse = await sync.GetExpectedResultAsync(r => r.ValidateViralRVnTransactions);
            // Save responses to database.
            await vnBefehleGlobalManager.StoreTransponderResponsesAsync(identmedium,
                validateViralRVnTransactionsResponse.VnResponses, tuerkomponenten);
            // Delete viral V-n transactions on transponder.
            await sync.WriteAsync(new SyncRequest()
            {
                TranspConnection = transponderConnection,
                SystemNumber = systemNumber,
                ExpectProgCard = false,
                ExpectedLanbenex = (uint)identmedium.LanbeNex,
                DeleteViralRVnTransactions = new()
            });
            await sync.GetExpectedResultAsync(r => r.DeleteViralRVnTransactions);
        }
    }

    /// <summary>
    /// Reads the key's events, stores each one and then deletes them on the key. With no events,
    /// nothing is stored and no delete is sent.
    /// </summary>
    private async Task HandleVnEventsAsync(AsyncDuplexStreamingCall<SyncRequest, SyncResponse> sync,
       TranspConnection transponderConnection, string systemNumber,
       Datamodell.DbModell.Schliessmedium identmedium)
    {
        // Read V-n events.
        await sync.WriteAsync(new SyncRequest()
        {
            TranspConnection = transponderConnection,
            SystemNumber = systemNumber,
            ExpectProgCard = false,
            ExpectedLanbenex = (uint)identmedium.LanbeNex,
            ReadVnEvents = new()
        });
        var readVnEventsResponse = await sync.GetExpectedResultAsync(r => r.ReadVnEvents);
        if (readVnEventsResponse.Events.Count < 1)
        {
            return;
        }

        // Save V-n events into database
        var eventManager = ApiEnvironment.ResolveService<IEventManager>();
        // Events are stored one at a time in the order the key returned them. If one store fails,
        // the rest stay unstored and the delete below is not sent.
        foreach (var transponderEvent in readVnEventsResponse.Events)
        {
            await eventManager.StoreTransponderVnEventAsync(transponderEvent);
        }

        // Delete V-n events on transponder.
        await sync.WriteAsync(new SyncRequest()
        {
            TranspConnection = transponderConnection,
            SystemNumber = systemNumber,
            ExpectProgCard = false,
            ExpectedLanbenex = (uint)identmedium.LanbeNex,
            DeleteVnEvents = new()
        });
        await sync.GetExpectedResultAsync(r => r.DeleteVnEvents);
    }


    /// <summary>
    /// Sends the whole activation file and the current UTC time as the activation date in one unary
    /// call. Returns the activation date, the key data list and the system number from the reply.
    /// Every non-success result case maps to its own exception.
    /// </summary>
    public async Task<ValueTuple<DateTime, IReadOnlyList<WhComm.Transponder.ReadActivationCardAndImportActFileResponse.Types.ActKeyData>, string>> ReadAktivierungskarteAndImportActFileAsync(Datamodell.DbModell.Benutzer benutzer,
       string userSessionId, Stream actFileStream, byte[]? divAllgAActKey = null)
    {
        var timeProvider = ApiEnvironment.ResolveService<TimeProvider>();
        // The whole stream is read into memory. The caller keeps ownership of the stream.
        ByteString actFileAsBytes = await ByteString.FromStreamAsync(actFileStream);
        ReadActivationCardAndImportActFileRequest cmd = new()
        {
            TranspConnection = await MakeTranspConnectionAsync(benutzer, userSessionId),
            ActFile = actFileAsBytes,
            ActivationDate = WhCommHelper.ToCheckedTimestamp(timeProvider.GetUtcNow().UtcDateTime),
        };
        // The extra key is optional. When it is null, the field stays unset in the request.
        if (divAllgAActKey != null)
        {
            cmd.DivAllgAActKey = ByteString.CopyFrom(divAllgAActKey);
        }
        var response = await _transponderClient.ReadActivationCardAndImportActFileAsync(cmd);
        // Generic errors are thrown first. Only then is the oneof result inspected.
        response.Error.ThrowIfError();
        switch (response.ResultCase)
        {
            case ResultOneofCase.Response:
                // A success without any keys is treated as a failure.
                if (response.Response.Keys.Count == 0)
                {
                    throw new ActKryptokeyListIsEmpty();
                }
                return new(response.Response.ActivationDate.ToDateTimeUtc(), response.Response.Keys, response.Response.SystemNumber);
            case ResultOneofCase.ErrorJsonValidationFailed:
                throw new JsonValidationFailed();
            case ResultOneofCase.ErrorSignatureInvalid:
                throw new SignaturIsWrong();
            case ResultOneofCase.ErrorDecryptionFailed:
                throw new DecryptionError();
            case ResultOneofCase.ErrorSystemNumberWrong:
                throw new AnlagennummerIsWrong();
            case ResultOneofCase.ErrorVersionMismatch:
                throw new ActVersionMismatch();
            default:
                // An unset or unexpected result case reuses the empty-key-list exception.
                throw new ActKryptokeyListIsEmpty();
        }
    }
    /// <summary>
    /// Authenticates the programming device with a card. A non-empty web serial id takes precedence
    /// over the session connection, which is resolved with a null session id. On success it only
    /// checks the device clock and writes a protocol entry on drift, and it returns nothing.
    /// </summary>
    public async Task AuthenticateWithCardAsync(Datamodell.DbModell.Benutzer benutzer, Datamodell.DbModell.Programmierkarte karte, DateTime anmeldeDatum, string webSerialConnectionId)
    {
        var cmd = new AuthenticateWithCardRequest
        {
            TranspConnection = !string.IsNullOrEmpty(webSerialConnectionId) ?
                MakeTranspConnection(webSerialConnectionId) :
                await MakeTranspConnectionAsync(benutzer, userSessionId: null),
            SystemNumber = ApiEnvironment.GetAnlage().Anlagennummer,
            Lanbenex = (uint)karte.LanbeNex,
            Smid = karte.WHSchliessmediumId,
            RegistrationDatetime = WhCommHelper.ToCheckedTimestamp(anmeldeDatum)
        };

        var response = await _transponderClient.AuthenticateWithCardAsync(cmd);
        if (response.Error is { } error)
        {
            // Missing device, missing transponder and a differing login timestamp all count as
            // card not found. Wrong card and wrong card type keep the service message. Other
            // errors fall through to ThrowError.
            switch (error.InfoCase)
            {
                case ErrorResponse.InfoOneofCase.NoDeviceFoundError:
                case ErrorResponse.InfoOneofCase.KeyLoginTimestampIsDifferentError:
                case ErrorResponse.InfoOneofCase.NoTransponderFoundError:
                    throw new ProgrammierkarteNotFound();
                case ErrorResponse.InfoOneofCase.KeyWrongCardError:
                case ErrorResponse.InfoOneofCase.KeyWrongCardTypeError:
                    throw new WrongProgrammiekarteOnPg(error.Message);
            }
            error.ThrowError();
        }
        var message = response.Response;
        var bxpDateTime = TimeProvider.GetUtcNow();
        // Minutes between now and the device time reported as OldBxpDatetime. Example: now 10:00
        // UTC, old time 09:40, so the difference is 20, which is over 15 and gets logged. At
        // exactly ±15 nothing is logged.
        var bxpDifference = (bxpDateTime.UtcDateTime - message.OldBxpDatetime.ToDateTimeUtc()).TotalMinutes;
        if (bxpDifference < -15 || bxpDifference > 15)
        {
            // The device lookup happens only on drift, so NoProgrammiergeraetAssigned can be
            // thrown only when the clocks differ.
            var bxp = await ProgrammiergeraeteManager.GetBxpForUserAsync(benutzer) ?? throw new NoProgrammiergeraetAssigned();
            var systemprotokollWriter = ApiEnvironment.ResolveService<ISystemprotokollWriter>();
            await systemprotokollWriter.WriteProtokollAsync(Helper.GlobalEnums.SystemEreignisGruppe.Kommunikation,
                Helper.GlobalEnums.SystemEreignis.KommunikationBxpTimeDifference15Min, bxp.LanbeNex.ToString(),
                new BlueControlPrincipal(benutzer.Id, ApiEnvironment.GetAnlagenId()));
        }
    }

    /// <summary>
    /// Starts one firmware update request and then reads every streamed progress message,
    /// forwarding each to the callback, until Done arrives or the server closes the stream. Returns
    /// the version reported in the NewVersion step.
    /// </summary>
    public async Task<VersionTriplet> UpdateFirmwareAsync(Datamodell.DbModell.Benutzer benutzer, string userSessionId,
        uint lanbeNex, ByteString updateFile, Func<FirmwareUpdateProgress, Task> onUpdateProgress)
    {
        var transponderConnection = await MakeTranspConnectionAsync(benutzer, userSessionId);
        var systemNumber = ApiEnvironment.GetAnlage().Anlagennummer;

        VersionTriplet? installedVersion = null;
        using var sync = _transponderClient.Sync();
        // Start firmware update
        await sync.WriteAsync(new SyncRequest
        {
            TranspConnection = transponderConnection,
            SystemNumber = systemNumber,
            ExpectProgCard = false,
            ExpectedLanbenex = lanbeNex,
            UpdateBeaFirmware = new()
            {
                Lanbenex = lanbeNex,
                UpdateFile = updateFile,
            }
        });
        // Wait for responses
        await foreach (var response in sync.ResponseStream.ReadAllAsync())
        {
            // An error response throws out of the loop. The using declaration still disposes the
            // stream.
            response.Error.ThrowIfError();
            var progress = response.UpdateBeaFirmware;
            // The callback sees every progress message, including the NewVersion one, before the
            // step is checked.
            await onUpdateProgress(progress.Progress);
            // The progress step that carries the installed version is remembered and the loop
            // keeps reading. The loop ends at Done or when the server closes the stream.
            if (progress.Progress is { Step: FirmwareUpdateProgress.Types.Step.NewVersion, Version.Version_: { } versionString }
                && VersionTriplet.TryParse(versionString, out installedVersion))
            {
                // Skips the Done check for this message. A NewVersion whose version does not parse
                // falls through to the Done check instead.
                continue;
            }
            if (progress.Progress.Step == FirmwareUpdateProgress.Types.Step.Done)
            {
                break;
            }
        }
        await sync.CompleteWriteAsync();
        // Without a parseable installed version, the update counts as failed even if Done was
        // received.
        if (installedVersion == null)
        {
            throw new CommGeneralError("Firmware update failed");
        }
        return installedVersion;
    }

    /// <summary>
    /// Public mapping without type or battery data: runs in read mode, so all identity and validity
    /// fields come from the given data, and the battery result is discarded.
    /// </summary>
    public Datamodell.DbModell.Schliessmedium MapTransponderDataIntoIdentmedium(TransponderIdentifyData identifyData,
        TransponderFileData transponderFileData)
    {
        var identmedium = new Datamodell.DbModell.Schliessmedium();
        MapTransponderDataIntoIdentmedium(identifyData, transponderFileData, null, null, identmedium, false);
        return identmedium;
    }

    /// <summary>
    /// Unpacks a read or write response into the full mapping overload.
    /// </summary>
    private AktivschluesselAkkuzustand? MapTransponderDataIntoIdentmedium(ReadTransponderResponse data,
        BeaInfos? beaInfos, Datamodell.DbModell.Schliessmedium identmedium, bool afterWrite) =>
        MapTransponderDataIntoIdentmedium(data.IdentifyData, data.TransponderData, data.TransponderType, beaInfos, identmedium, afterWrite);

    /// <summary>
    /// Copies the key's data into the entity. afterWrite decides which fields may change: when
    /// reading, everything is taken, and after a write, identity and validity fields stay, and
    /// unknown values or reserved time profile numbers keep the stored value. Returns the battery
    /// state only when battery infos are present.
    /// </summary>
    private AktivschluesselAkkuzustand? MapTransponderDataIntoIdentmedium(TransponderIdentifyData identifyData,
        TransponderFileData transponderFileData, TransponderType? transponderType, BeaInfos? beaInfos,
        Datamodell.DbModell.Schliessmedium identmedium, bool afterWrite)
    {
        // If this is the result of a write, never change these values.
        if (!afterWrite)
        {
            identmedium.NXPId = identifyData.Nxpid;
            identmedium.LanbeNex = identifyData.Lanbenex;
            identmedium.WHSchliessmediumId = transponderFileData.F1General.IdentmediumId;
            identmedium.Zusatzkennung = transponderFileData.F1General.Zusatzkennung;
        }
        if (transponderType != null)
        {
            // After a write, a reported type of Unknown leaves the stored type unchanged. When
            // reading, the reported type is always taken.
            if (!afterWrite || transponderType != TransponderType.Unknown)
            {
                // Converted through byte to Transpondertypen, so both enums must agree
                // numerically.
                identmedium.Transpondertyp = (Transpondertypen)(byte)transponderType;
            }
        }
        // The same rule applies to the design: Undefined after a write keeps the stored design.
        if (!afterWrite || identifyData.Design != TransponderDesign.Undefined)
        {
            identmedium.Bauform = (Bauformen)(byte)identifyData.Design;
        }

        // Convert.ToByte throws for a value outside 0 to 255, and the whole mapping then stops.
        identmedium.Sicherheitsbereich = Convert.ToByte(transponderFileData.F31Fci.SicherheitsBereichId);
        identmedium.AnzahlTeilsicherheitsbereiche = 2;
        identmedium.TeilsicherheitsbereichId1 = transponderFileData.F31Fci.TeilsicherheitsbereichId1;
        identmedium.TeilsicherheitsbereichId2 = transponderFileData.F31Fci.TeilsicherheitsbereichId2;
        // These header flags and times are always overwritten, in both modes.
        identmedium.General = transponderFileData.F2Header.Generalschluessel;
        identmedium.Freigabezeit = transponderFileData.F2Header.FreigabezeitSecs;
        identmedium.Dfgberechtigt = transponderFileData.F2Header.DfgBerechtigt;
        identmedium.Zeitereignisse = transponderFileData.F2Header.KomponentenSchliessEreignisse;
        if (!afterWrite)
        {
            identmedium.GueltigVon = transponderFileData.F2Header.GueltigVon.ToDateTimeUtc();
            identmedium.GueltigBis = transponderFileData.F2Header.GueltigBis.ToDateTimeUtc();
            identmedium.Freieschrankwahl = transponderFileData.F2Header.Freieschrankwahl;
            identmedium.Emaberechtigt = transponderFileData.F2Header.EmaBerechtigt;
        }
        // After a write, numbers 124 to 126 do not replace the stored reference. Example: Zp1 =
        // 125 keeps Zeitprofilreferenz1Id, Zp1 = 3 is converted to an id. When reading, the number
        // is always converted.
        if (!afterWrite || transponderFileData.F2Header.Zp1 is < 124 or > 126)
        {
            identmedium.Zeitprofilreferenz1Id = _identmedienHelper.ZeitprofilNumber2Id(transponderFileData.F2Header.Zp1);
        }
        if (!afterWrite || transponderFileData.F2Header.Zp2 is < 124 or > 126)
        {
            identmedium.Zeitprofilreferenz2Id = _identmedienHelper.ZeitprofilNumber2Id(transponderFileData.F2Header.Zp2);
        }
        if (!afterWrite || transponderFileData.F2Header.Zp3 is < 124 or > 126)
        {
            identmedium.Zeitprofilreferenz3Id = _identmedienHelper.ZeitprofilNumber2Id(transponderFileData.F2Header.Zp3);
        }

        // Needs the Bauform set above, because the validation returns null for designs other than
        // the active key.
        return beaInfos != null ? ValidateAndSetAktivschluesselTransponderData(identmedium, beaInfos) : null;
    }

    /// <summary>
    /// Checks the active key's versions and copies them into the entity, then builds the battery
    /// state. The hardware version must parse with major 0 and minor 144, and the firmware version
    /// must parse. Each failure throws its own exception before anything is written to the entity.
    /// </summary>
    private static AktivschluesselAkkuzustand? ValidateAndSetAktivschluesselTransponderData(Datamodell.DbModell.Schliessmedium identmedium, BeaInfos beaInfos)
    {
        if (identmedium.Bauform != Bauformen.AktiverSchluessel)
        {
            return null;
        }
        // Parse failure and a non-zero major both give HwVersionStringInvalid. A wrong minor gives
        // SchliessmediumWrongBauform.
        if (!VersionTriplet.TryParse(beaInfos.Version.HwVersion, out var hwVersion) || hwVersion.Major != 0)
        {
            throw new HwVersionStringInvalid();
        }
        if (hwVersion.Minor != 144)
        {
            throw new SchliessmediumWrongBauform();
        }
        if (!VersionTriplet.TryParse(beaInfos.Version.FwVersion, out var fwVersion))
        {
            throw new FwVersionStringInvalid();
        }

        identmedium.Bootloaderversion = beaInfos.Version.BlVersion;
        identmedium.HardwareversionSystemId = hwVersion.Major;
        identmedium.HardwareversionTypId = hwVersion.Minor;
        identmedium.HardwareversionIteration = hwVersion.Patch;
        identmedium.FirmwareversionMajor = fwVersion.Major;
        identmedium.FirmwareversionMinor = fwVersion.Minor;
        identmedium.FirmwareversionPatch = fwVersion.Patch;
        // A missing BeaTime gives a null time. The capacity is clamped before the byte cast: 130
        // becomes 100, and a negative value becomes 0.
        var akkuzustand = new AktivschluesselAkkuzustand(
            beaInfos.BeaTime?.ToDateTimeUtc(),
            RestkapazitaetProzent: (byte)Math.Clamp(beaInfos.RemainingBatteryCapacityInPercentage, 0, 100),
            LadungNiedrig: beaInfos.WarningBatteryLow,
            Ladezyklen: beaInfos.BatteryChargeCycles);
        // Only the clamped capacity is also stored on the entity. Low warning and cycle count stay
        // in the returned value.
        identmedium.AkkuRestkapazitaetProzent = akkuzustand.RestkapazitaetProzent;
        return akkuzustand;
    }

    /// <summary>
    /// Builds the key's F2 header from the entity. Time profile ids become key numbers, the reverse
    /// of ZeitprofilNumber2Id. Zeitereignisse fills both the closing event flag and the status
    /// message flag.
    /// </summary>
    private File2Header MapIntoF2Header(Datamodell.DbModell.Schliessmedium identmedium)
    {
        return new()
        {
            Zp1 = _identmedienHelper.ZeitprofilId2Number(identmedium.Zeitprofilreferenz1Id),
            Zp2 = _identmedienHelper.ZeitprofilId2Number(identmedium.Zeitprofilreferenz2Id),
            Zp3 = _identmedienHelper.ZeitprofilId2Number(identmedium.Zeitprofilreferenz3Id),
            FreigabezeitSecs = identmedium.Freigabezeit,
            DfgBerechtigt = identmedium.Dfgberechtigt,
            Freieschrankwahl = identmedium.Freieschrankwahl,
            EmaBerechtigt = identmedium.Emaberechtigt,
            Generalschluessel = identmedium.General,
            KomponentenSchliessEreignisse = identmedium.Zeitereignisse,
            KomponentenStatusMeldungen = identmedium.Zeitereignisse,
            GueltigBis = identmedium.GueltigBis.ToCheckedTimestamp(),
            GueltigVon = identmedium.GueltigVon.ToCheckedTimestamp(),
            TkBerechtigungenIgnorieren = MasterDataWorker.GetTkBerechtigungenIgnorieren(identmedium)
        };
    }

    /// <summary>
    /// Fills the parts of a write that go with an Aufbuchung: booking id, access matrix, single
    /// closures, local and viral command lists, time profile numbers and specific profiles.
    /// Requires command.F2Header to be set already.
    /// </summary>
    private async Task InitWriteTransponderCommandAsync(WriteTransponderCommand command,
        Datamodell.DbModell.Schliessmedium identmedium, bool neutralizeIdentmedium)
    {
        command.AufbuchungsId = (uint)identmedium.AId;
        command.AccessMatrix = new();
        command.Einzelschliessungen = new();
        command.LocalVnCommands = new();
        command.ViralVnCommands = new();
        var masterDataWorker = new MasterDataWorker(ApiEnvironment);
        // A normal write loads the full matrix, single closures and both command lists.
        // Neutralizing leaves all four empty.
        if (!neutralizeIdentmedium)
        {
            var berechtigungsmatrix = await masterDataWorker.GetBerechtigungsMatrixAsync(identmedium.Id, komplett: true);
            command.AccessMatrix.AktoridBerechtigungMap.Add(berechtigungsmatrix);
            var einzelschliessungen = await masterDataWorker.GetVnIdentmediumAnOfflineTuerkomponentenEinzelschliessungenAsync(identmedium.Id);
            command.Einzelschliessungen.Items.AddRange(einzelschliessungen);
            command.LocalVnCommands.Items.AddRange(await masterDataWorker.GetLocalVnCommandListAsync(identmedium));
            command.ViralVnCommands.Items.AddRange(await masterDataWorker.GetViralVnCommandListAsync());
        }
        else
        {
            // The lists were created empty above, so after this the key receives empty command
            // lists.
            command.LocalVnCommands.Items.Clear();
            command.ViralVnCommands.Items.Clear();
        }
        var timeProfileData = await masterDataWorker.GetTimeProfileDataAsync(identmedium);
        // Replaces the Zp values that MapIntoF2Header derived from the entity with those from the
        // time profile data.
        command.F2Header.Zp1 = timeProfileData.SpecificReferences.TimeprofileRef1;
        command.F2Header.Zp2 = timeProfileData.SpecificReferences.TimeprofileRef2;
        command.F2Header.Zp3 = timeProfileData.SpecificReferences.TimeprofileRef3;
        // Specific profiles are sent when there are any. When neutralizing, an empty profile list
        // is sent, so Zeitprofile is set either way. Otherwise the field stays unset.
        if (timeProfileData.SpecificProfiles.Count > 0 || neutralizeIdentmedium)
        {
            command.Zeitprofile = new()
            {
                Items = { timeProfileData.SpecificProfiles }
            };
        }
    }

    /// <summary>
    /// Asks the service how large the given door commands would be as a command list. Each command
    /// is converted to a local transaction with the per-transaction fields fixed, so only the
    /// command content varies between items.
    /// </summary>
    public async Task<CalculateCommandListSizeResponse> CalculateCommandListSizeAsync(IEnumerable<IApiDoorCmdData> commands)
    {
        var anlagennummer = ApiEnvironment.GetAnlage().Anlagennummer;
        var dummyValidTo = WhCommHelper.ToCheckedTimestamp(MaxBlueEvoDate);
        var response = await _transponderClient.CalculateCommandListSizeAsync(new CalculateCommandListSizeRequest()
        {
            VnCommands = { commands.Select(c => {
                var cmd = Helper.Converter.IApiDoorCmdDataConverter.ConvertToLocalCVnTransaction(c);
                // Transaction id, access flag, validity, component id and component Lanbenex get
                // constant values. Validity is set to MaxBlueEvoDate. The real system number is
                // kept.
                cmd.TransactionId = 0;
                cmd.TransactionBeforeAccess = false;
                cmd.ValidTo = dummyValidTo;
                cmd.ComponentId = 0;
                cmd.ComponentLanbenex = 0;
                cmd.Anlagennummer = anlagennummer;
                return cmd;
            }) }
        });
        // The response payload is returned only if ThrowIfError did not throw.
        response.Error.ThrowIfError();
        return response.Response;
    }

    /// <summary>
    /// Changes the medium id and Zusatzkennung on a key. The key is identified by NXP id, Lanbenex,
    /// design and the current values, and one ReprogramIdentmedium request is sent on a fresh
    /// stream. Nothing is returned or stored in the database here.
    /// </summary>
    public async Task ReprogramIdentmediumAsync(Datamodell.DbModell.Benutzer benutzer, string userSessionId,
        string nxpId, long lanbeNex, Bauformen bauform, int currentWhSchliessmediumId, string currentZusatzkennung,
        int newWhSchliessmediumId, string newZusatzkennung)
    {
        var transponderConnection = await MakeTranspConnectionAsync(benutzer, userSessionId);
        var systemNumber = ApiEnvironment.GetAnlage().Anlagennummer;
        // The long Lanbenex is cast to uint, the same narrowing as in the write path.
        var lanbenex = (uint)lanbeNex;

        ReprogramIdentmediumCommand command = new()
        {
            IdentifyData = new()
            {
                Nxpid = nxpId,
                Lanbenex = lanbenex,
                Design = (WhComm.Common.TransponderDesign)bauform,
            },
            IdentmediumId = currentWhSchliessmediumId,
            Zusatzkennung = currentZusatzkennung,
            NewIdentmediumId = newWhSchliessmediumId,
            NewZusatzkennung = newZusatzkennung,
        };

        using var sync = _transponderClient.Sync();
        // Reprogram
        await sync.WriteAsync(new SyncRequest
        {
            TranspConnection = transponderConnection,
            SystemNumber = systemNumber,
            ExpectProgCard = false,
            ExpectedLanbenex = lanbenex,
            ReprogramIdentmedium = command
        });
        // The result content is not used. Awaiting it ensures the key replied before the write
        // side is closed.
        await sync.GetExpectedResultAsync(r => r.ReprogramIdentmedium);
        await sync.CompleteWriteAsync();
    }
}
