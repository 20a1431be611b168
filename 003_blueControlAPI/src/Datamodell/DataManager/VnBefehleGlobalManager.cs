/*
 * Keeps global virtual-network commands, including viral lock commands for locked identmedia, in
 * the database and serves them as DTOs and paged lists. It also records the results that door
 * components report back for these commands, either one at a time or as a batch read from a
 * transponder. Each successful result can move a command's status forward, update a door
 * component's lock state and acknowledge alarms. The caller-facing methods save once at the end,
 * after the private response helper has queued its adds and updates on the shared DbContext. The
 * add hooks cap how many unexpired commands may exist, and the add and delete hooks publish a
 * change notice and rebuild the viral command transaction when viral commands are involved. Bulk
 * status and book-up/book-down updates are keyed by transaction id or entity id.
 */
using System.Linq.Expressions;
using AutoMapper;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.DependencyInjection;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using static blueControlAPI.Resources.ApiStructs.Door.CmdList.Authorisation;
using blueControlAPI.Resources.ApiStructs.Door.Types;
using blueControlAPI.Worker;
using blueControlAPI.Worker.Berechtigungen;
using blueControlAPI.WhComm.Common;
using static blueControlAPI.WhComm.Events.TapEvents.Types;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.Datamodell.DataManager;

public sealed partial class VnBefehleGlobalManager(IApiEnvironment apiEnvironment, TimeProvider timeProvider)
    : BaseDataManager<VnBefehlGlobal, VnBefehlGlobalDTO>(apiEnvironment), IVnBefehleGlobalManager
{
    /// <summary>
    /// Clock for every "now" used in this class's queries and limits, except the private response
    /// helper, which resolves a TimeProvider from the environment.
    /// </summary>
    private TimeProvider timeProvider = timeProvider;

    /// <summary>
    /// Runs through the DTO projection and returns null when no command has this id; the internal
    /// variants below use the same query.
    /// </summary>
    public override VnBefehlGlobalDTO GetByIdDto(long id)
    {
        return EntityDtoQueryBase.FirstOrDefault(p => p.Id == id);
    }

    public override async Task<VnBefehlGlobalDTO> GetByIdDtoAsync(long id)
    {
        return await EntityDtoQueryBase.FirstOrDefaultAsync(p => p.Id == id);
    }

    /// <summary>
    /// Returns null for an unknown id; otherwise the command's DTO is copied into a status DTO
    /// whose change status the commands manager then fills.
    /// </summary>
    public async Task<VnBefehlGlobalMitAenderungStatusDTO> GetByIdWithStatusDtoAsync(long id)
    {
        var command = await EntityDtoQueryBase.FirstOrDefaultAsync(p => p.Id == id);
        if (command == null)
            return null;

        var vnBefehlManager = ApiEnvironment.ResolveService<IVnBefehleManager>();

        // yes, this can be done at db level, but with the unsupported nullable fields and with the json-field this would be a little bit tricky
        var statusDTO = Mapper.Map<VnBefehlGlobalDTO, VnBefehlGlobalMitAenderungStatusDTO>(command);
        // The status DTO is returned right after this call, so whatever the call writes into
        // AenderungsStatus is what the caller receives; an empty collection is passed as the
        // second argument.
        await vnBefehlManager.PopulateAenderungStatusAsync(statusDTO.AenderungsStatus, [], command);

        return statusDTO;
    }

    public override VnBefehlGlobalDTO GetByIdDtoInternal(long id)
    {
        return EntityDtoQueryBase.FirstOrDefault(p => p.Id == id);
    }

    public override async Task<VnBefehlGlobalDTO> GetByIdDtoInternalAsync(long id)
    {
        return await EntityDtoQueryBase.FirstOrDefaultAsync(p => p.Id == id);
    }

    public async Task<PagedResult<VnBefehlGlobalDTO>> GetItemsAsync(VnBefehlGlobalDTO.ListQueryParameters queryParameters)
    {
        // Applies the filters shared with the commands manager, which take the clock for
        // time-based conditions, then adds the viral filter only when IsViral has a value; with
        // null, viral and non-viral commands are both listed.
        var query = VnBefehleManager.FilterByBaseQueryParameters(EntityDtoQueryBase, queryParameters, timeProvider)
            .IfHasValueThenWhere(queryParameters.IsViral, (bool isViral) =>
                vb => vb.IsViral == isViral);
        var pagedResult = await PagedResult.GetPagedResultAsync(query, queryParameters);

        return pagedResult;
    }

    public async Task<PagedResult<VnBefehlGlobalIdentmediumDTO>> GetIdentmedienItemsAsync(long id,
        VnBefehlGlobalIdentmediumDTO.ListQueryParameters queryParameters)
    {
        // Lists the identmedia linked to this command, projected to DTOs; an unknown id yields an
        // empty result rather than an error.
        var result = EntityQueryBase.Where(vb => vb.Id == id)
            .SelectMany(vb => vb.Identmedien)
            .SafeProjectTo<VnBefehlGlobalIdentmedium, VnBefehlGlobalIdentmediumDTO>(Mapper);

        // Aggregates this command's responses per identmedium: the latest execution time and the
        // number of response rows. For example, three responses at 10:00, 10:05 and 10:02 give
        // 10:05 and 3. The nullable casts match the left side's key type and let unmatched rows
        // carry null.
        var identmediumResponses = DbContext.VnBefehlGlobalResponses
            .Where(vbr => vbr.VnBefehlGlobalId == id && vbr.IdentmediumId != null)
            .Select(vbr => new { IdentmediumId = vbr.IdentmediumId!.Value, vbr.ExecutionTime })
            .GroupBy(vbr => vbr.IdentmediumId, (identmediumId, vbrs) => new
            {
                IdentmediumId = (long?)identmediumId,
                ExecutionTime = vbrs.Max(vbr => vbr.ExecutionTime),
                ProgrammierteTuerkomponenten = (int?)vbrs.Count()
            });

        // Left join that overwrites only the two aggregated properties; an identmedium without any
        // response gets the default execution time and 0 programmed door components.
        result = result
            .LeftJoinOverridingProperties(identmediumResponses, vbi => new { IdentmediumId = (long?)vbi.IdentmediumId },
                vbr => new { vbr.IdentmediumId },
                (vbi, vbr) => new VnBefehlGlobalIdentmediumDTO
                {
                    ExecutionTime = vbr != null ? vbr.ExecutionTime : default,
                    ProgrammierteTuerkomponenten = vbr != null ? vbr.ProgrammierteTuerkomponenten ?? 0 : 0
                });

        // Paging runs on the joined query, so each page already carries its aggregated values.
        var pagedResult = await PagedResult.GetPagedResultAsync(result, queryParameters);

        return pagedResult;
    }

    public async Task<PagedResult<VnBefehlGlobalResponseDTO>> GetResponseItemsAsync(long id,
        VnBefehlGlobalResponseDTO.ListQueryParameters queryParameters)
    {
        // Loads the door component with each response before projection; responses are selected
        // only by command id, whether or not they name an identmedium.
        var result = ApiEnvironment.DbContext.VnBefehlGlobalResponses
            .Where(vbr => vbr.VnBefehlGlobalId == id)
            .Include(vb => vb.Tuerkomponente)
            .SafeProjectTo<VnBefehlGlobalResponse, VnBefehlGlobalResponseDTO>(Mapper);

        var pagedResult = await PagedResult.GetPagedResultAsync(result, queryParameters);

        return pagedResult;
    }

    /// <summary>
    /// Only a locked identmedium is accepted; otherwise VnViralIdentmediumNotLocked is thrown
    /// before any database access.
    /// </summary>
    public async Task<VnBefehlGlobal> AddOrGetViraleSperrungAsync(Schliessmedium identmedium, DateTime validUntil, IBlueControlPrincipal principal,
        bool withTransaction = true)
    {
        if (!identmedium.Gesperrt)
            throw new VnViralIdentmediumNotLocked();

        var commSchliessmedienWorker = ApiEnvironment.ResolveService<ICommSchliessmedienWorker>();

        // The command carries the identmedium's number as access medium id, and the lookup below
        // uses this value to find an existing command.
        var command = new SetLockBit.CmdData
        {
            AccessMediumId = (uint)identmedium.WHSchliessmediumId
        };

        var now = timeProvider.GetUtcNow().UtcDateTime;
        // Reuses the newest viral command with identical command data that is still valid. In that
        // case the identmedium's ViralGesperrt is left unchanged and no action is logged.
        var vnBefehl = await EntityDbSet.OrderByDescending(e => e.Id).FirstOrDefaultAsync(e => e.IsViral && e.ValidUntil > now && e.Command == command);
        if (vnBefehl != null)
            return vnBefehl;

        var schliessmedienAktionenManager = ApiEnvironment.ResolveService<ISchliessmedienAktionenManager>();

        // The transaction may be null when withTransaction is false, so the commit further down
        // runs only when one was opened here.
        await using var transaction = await ApiEnvironment.DbContext.BeginTransactionIfNeededAsync(withTransaction);

        var entity = new VnBefehlGlobal { Daten = identmedium.WHSchliessmediumId.ToString(), Command = command };
        // The transaction id is taken as the next value over the existing TransactionId column;
        // responses are matched to their command by it later.
        entity.TransactionId = await EntityDbSet.GetNextValueAsync(e => e.TransactionId, 1u);
        entity.IsViral = true;
        entity.ExecuteBeforeAccessCheck = false;
        // The expiry is normalised to UTC so that it compares consistently with the UTC "now" used
        // in the validity filters.
        entity.ValidUntil = validUntil.AssumeUtcKind().ToUniversalTime();
        entity.CommandType = VnBefehlType.BlockIdentmedium;
        entity.CommandStatus = VnBefehlStatus.Offen;
        // Asks the worker for the size of a command list holding only this command; if no size
        // comes back, FirstOrDefault gives 0.
        var response = await commSchliessmedienWorker.CalculateCommandListSizeAsync([command]);
        entity.CommandSizeOnIdentmedium = (ushort)response.VnCommandSizes.FirstOrDefault();
        entity.Identmedien = [];
        entity.Responses = [];

        var createdEntity = entity;

        // Marks the identmedium as virally locked until the command expires, before the command
        // and the action log entry are added.
        identmedium.ViralGesperrt = createdEntity.ValidUntil;
        await AddAsync(createdEntity, principal, withTransaction);
        await schliessmedienAktionenManager.LogAktionAsync(SchliessmediumAktionDTO.Type.LockedViral, identmedium.Id, principal: principal);

        if (transaction != null)
            await transaction.CommitAsync();

        return createdEntity;
    }

    public async Task<VnBefehlGlobal> GetViraleSperrungAsync(int whSchliessmediumId)
    {
        // Matches by command type and by Daten holding the medium number as text, without any
        // ValidUntil condition, so an expired command can be returned.
        return await EntityDbSet.FirstOrDefaultAsync(e => e.IsViral && e.CommandType == VnBefehlType.BlockIdentmedium && e.Daten == whSchliessmediumId.ToString());
    }

    public async Task<VnBefehlResult> StoreResponseAsync(RVnTransactGlobalViral vnResponse)
    {
        // Finds the command by the reported transaction id; an unknown id is only logged, and the
        // caller still receives the result derived from the details.
        var vnBefehl = await EntityQueryBase.FirstOrDefaultAsync(vb => vb.TransactionId == vnResponse.Details.TransactionId);

        if (vnBefehl == null)
        {
            LogResponseForUnknownViralCommand(vnResponse.IdMedium, vnResponse.Details.TransactionId, vnResponse.Details.ComponentId);
            return ToResult(vnResponse.Details);
        }

        // Both the door component and the identmedium must be known; if either is missing, nothing
        // is stored and only the derived result is returned.
        var tuerkomponente = await DbContext.Tuerkomponenten.FirstOrDefaultAsync(tk => tk.KomponentenId == vnResponse.Details.ComponentId);
        var schliessmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
        var identmedium = await schliessmedienManager.GetByWhSchliessmediumIdAsync((int)vnResponse.IdMedium);
        if (tuerkomponente == null || identmedium == null)
        {
            LogResponseForViralCommandFromUnknownDoorComponent(vnResponse.IdMedium, vnResponse.Details.TransactionId,
                vnResponse.Details.ComponentId);
            return ToResult(vnResponse.Details);
        }

        // Looks up the existing link and the response for this command, identmedium and door
        // component, so that the helper updates them instead of inserting duplicates.
        var existingVnBefehlIdentmedium = await DbContext.VnBefehlGlobalIdentmedien.FirstOrDefaultAsync(
            vbi => vbi.VnBefehlGlobalId == vnBefehl.Id && vbi.IdentmediumId == identmedium.Id);

        var identmediumResponse = await DbContext.VnBefehlGlobalResponses.FirstOrDefaultAsync(
            vbi => vbi.VnBefehlGlobalId == vnBefehl.Id &&
                   vbi.IdentmediumId == identmedium.Id &&
                   vbi.TuerkomponenteId == tuerkomponente.Id);
        // The helper only queues its adds and updates, except on its success path, so the save
        // below persists everything before the change notice goes out.
        var result = await StoreResponseAsync(vnResponse.Details, vnBefehl, identmedium, tuerkomponente, existingVnBefehlIdentmedium, identmediumResponse);

        await ApiEnvironment.DbContext.SaveChangesAsync(ApiEnvironment.GetUser());
        var aenderungenWorker = ApiEnvironment.ResolveService<IAenderungenWorker>();
        await aenderungenWorker.SendTransactionStatusChangedAsync();
        return result.Result;
    }

    public async Task StoreTransponderResponsesAsync(Schliessmedium identmedium, IReadOnlyCollection<ViralRVnTransaction> vnResponses,
        Dictionary<uint, Tuerkomponente> tuerkomponenten)
    {
        // Collects the distinct transaction ids so that all matching commands are loaded in one
        // query.
        var transactionIds = vnResponses.Select(vr => vr.TransactionId).ToHashSet();

        // Per command, loads only this identmedium's link and responses. The dictionary is keyed
        // by transaction id, and ToDictionaryAsync throws if two commands share one.
        var existingVnBefehle = await EntityQueryBase
            .Where(vb => transactionIds.Contains(vb.TransactionId))
            .Select(vb => new
            {
                VnBefehl = vb,
                VnBefehlIdentdmedium = vb.Identmedien.FirstOrDefault(vbi => vbi.IdentmediumId == identmedium.Id),
                VnBefehlResponses = vb.Responses.Where(vbr => vbr.IdentmediumId == identmedium.Id).ToList(),
            })
            .ToDictionaryAsync(vb => vb.VnBefehl.TransactionId);


        foreach (var vnResponse in vnResponses)
        {
            // Responses for unknown transactions or for door components missing from the supplied
            // dictionary are logged and skipped; the rest of the batch continues.
            if (!existingVnBefehle.TryGetValue(vnResponse.TransactionId, out var vnBefehlObjects))
            {
                LogResponseForUnknownViralCommand((uint)identmedium.LanbeNex, vnResponse.TransactionId, vnResponse.ComponentId);
                continue;
            }

            if (!tuerkomponenten.TryGetValue(vnResponse.ComponentId, out var tuerkomponente))
            {
                LogResponseForViralCommandFromUnknownDoorComponent((uint)identmedium.LanbeNex, vnResponse.TransactionId, vnResponse.ComponentId);
                continue;
            }

            // A new response is added to the in-memory list, so a later response in the same batch
            // for the same command and door component updates that row instead of adding another.
            var existingResponse = vnBefehlObjects.VnBefehlResponses.FirstOrDefault(vbr => vbr.TuerkomponenteId == tuerkomponente.Id);
            var storedResponse = await StoreResponseAsync(vnResponse, vnBefehlObjects.VnBefehl, identmedium, tuerkomponente, vnBefehlObjects.VnBefehlIdentdmedium,
                existingResponse);
            if (existingResponse == null)
                vnBefehlObjects.VnBefehlResponses.Add(storedResponse);
        }
        // One save for the whole batch, followed by a single change notice.
        await ApiEnvironment.DbContext.SaveChangesAsync(ApiEnvironment.GetUser());

        var aenderungenWorker = ApiEnvironment.ResolveService<IAenderungenWorker>();
        await aenderungenWorker.SendTransactionStatusChangedAsync();
    }

    /// <summary>
    /// Queues the link and response rows, advances the status and, on success, may finalise the
    /// command; the caller is responsible for the final save.
    /// </summary>
    private async Task<VnBefehlGlobalResponse> StoreResponseAsync(ViralRVnTransaction vnResponse,
        VnBefehlGlobal vnBefehl, Schliessmedium identmedium, Tuerkomponente tuerkomponente,
        VnBefehlGlobalIdentmedium existingVnBefehlIdentmedium, VnBefehlGlobalResponse existingVnBefehlResponse)
    {
        // A null identmedium skips the link row, and the response then has no identmedium id.
        if (identmedium != null)
        {
            var vnBefehlIdentmedium = existingVnBefehlIdentmedium ?? new VnBefehlGlobalIdentmedium
            {
                VnBefehlGlobalId = vnBefehl.Id,
                VnBefehlGlobal = vnBefehl,
                IdentmediumId = identmedium.Id,
                Identmedium = identmedium
            };

            if (existingVnBefehlIdentmedium == null)
                await ApiEnvironment.DbContext.VnBefehlGlobalIdentmedien.AddAsync(vnBefehlIdentmedium);
            else
                ApiEnvironment.DbContext.VnBefehlGlobalIdentmedien.Update(vnBefehlIdentmedium);
        }

        // Reuses an existing response for this door component, so a repeated report overwrites its
        // time and result.
        var identmediumResponse = existingVnBefehlResponse ?? new VnBefehlGlobalResponse
        {
            VnBefehlGlobalId = vnBefehl.Id,
            VnBefehlGlobal = vnBefehl,
            TuerkomponenteId = tuerkomponente.Id,
            Tuerkomponente = tuerkomponente,
            IdentmediumId = identmedium?.Id,
            Identmedium = identmedium
        };

        identmediumResponse.ExecutionTime = vnResponse.ExecutionTime.ToDateTimeUtc();
        var currentResult = ToResult(vnResponse);
        identmediumResponse.Result = currentResult;

        if (existingVnBefehlResponse == null)
            await ApiEnvironment.DbContext.VnBefehlGlobalResponses.AddAsync(identmediumResponse);
        else
            ApiEnvironment.DbContext.VnBefehlGlobalResponses.Update(identmediumResponse);

        // Early statuses move to InAusfuehrung, and any later status is left as it is. For
        // example, Verteilt becomes InAusfuehrung on the first response.
        if (vnBefehl.CommandStatus is VnBefehlStatus.Offen or VnBefehlStatus.Vorbereitet or VnBefehlStatus.Verteilt)
            vnBefehl.CommandStatus = VnBefehlStatus.InAusfuehrung;

        EntityDbSet.Update(vnBefehl);

        // Only lock-bit commands change the door component's lock state: Gesperrt on success,
        // SperrungFehler otherwise.
        var command = vnBefehl.Command as SetLockBit.CmdData;
        if (command != null)
        {
            var sperrStatus = vnResponse.Successful
                ? BerechtigungsSperrStatus.Gesperrt
                : BerechtigungsSperrStatus.SperrungFehler;
            await BerechtigungenZuordnenWorker.UpdateSperrstatusAsync(ApiEnvironment, tuerkomponente, command.AccessMediumId, sperrStatus);
        }

        var now = ApiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime;
        // Runs after a successful response when the command has expired or its status is
        // Aufgebucht, InAusfuehrung or Erfolgreich; because of the promotion above, a first
        // success on a Verteilt command qualifies.
        if (currentResult == VnBefehlResult.Success
            && (vnBefehl.ValidUntil <= now
                || vnBefehl.CommandStatus is VnBefehlStatus.Aufgebucht or VnBefehlStatus.InAusfuehrung or VnBefehlStatus.Erfolgreich))
        {
            // Flushes the queued rows first, so anything the status recomputation reads from the
            // database already includes this response.
            await DbContext.SaveChangesAsync(ApiEnvironment.GetUser());

            await CleanUpVnBefehleAnlagenScheduledTask.UpdateGlobalCommandStatusAsync(ApiEnvironment, vnBefehl, now, false);

            // Once the recomputation reports success, open alarms about a failed viral lock that
            // refer to this command are acknowledged.
            if (vnBefehl.CommandStatus == VnBefehlStatus.Erfolgreich)
            {
                var alarmeManager = ApiEnvironment.ResolveService<IAlarmeManager>();
                var alarmeToAknowledge = await alarmeManager.GetOffeneAlarme()
                    .Where(a => a.Alarmeinstellung != null
                                && a.Alarmeinstellung.Alarmtyp == Alarmtypen.FailedToLockIdentMediumVirally
                                && a.AlarmRefId == vnBefehl.Id)
                    .ToListAsync();
                await alarmeManager.AlarmQuittierungAsync(alarmeToAknowledge);
            }
        }

        return identmediumResponse;
    }

    /// <summary>
    /// Successful maps to Success, otherwise ExecutionError maps to ExecutionError, and anything
    /// else, null included, maps to InternalError.
    /// </summary>
    private static VnBefehlResult ToResult(ViralRVnTransaction vnResponse)
    {
        return vnResponse is { Successful: true }
            ? VnBefehlResult.Success
            : vnResponse is { ExecutionError: true } ? VnBefehlResult.ExecutionError : VnBefehlResult.InternalError;
    }

    /// <summary>
    /// At most 2 unexpired viral and 20 unexpired non-viral commands may exist, counted by
    /// ValidUntil alone. With 2 active viral commands, a third throws VnViralTooManyCommands.
    /// </summary>
    protected override async Task CheckEntityBeforeAddingAsync(VnBefehlGlobal entity)
    {
        var now = timeProvider.GetUtcNow().UtcDateTime;
        if (entity.IsViral)
        {
            var countViralCommands = await EntityDbSet.CountAsync(vb => vb.IsViral && vb.ValidUntil > now);
            if (countViralCommands >= 2)
                throw new VnViralTooManyCommands();
        }
        else
        {
            var countGlobalCommands = await EntityDbSet.CountAsync(vb => !vb.IsViral && vb.ValidUntil > now);
            if (countGlobalCommands >= 20)
                throw new VnGlobalTooManyCommands();
        }
    }

    /// <summary>
    /// Counts the new entities per kind and checks existing plus new against the same limits. For
    /// example, 1 active viral command plus 2 new ones gives 3, which is over 2 and throws.
    /// </summary>
    protected override async Task CheckEntityBeforeAddingRangeAsync(IReadOnlyList<VnBefehlGlobal> entityList)
    {
        var now = timeProvider.GetUtcNow().UtcDateTime;
        foreach (var (isViral, count) in entityList.CountBy(vb => vb.IsViral))
        {
            if (isViral)
            {
                var countViralCommands = await EntityDbSet.CountAsync(vb => vb.IsViral && vb.ValidUntil > now);
                if (countViralCommands + count > 2)
                    throw new VnViralTooManyCommands();
            }
            else
            {
                var countGlobalCommands = await EntityDbSet.CountAsync(vb => !vb.IsViral && vb.ValidUntil > now);
                if (countGlobalCommands + count > 20)
                    throw new VnGlobalTooManyCommands();
            }
        }
    }

    /// <summary>
    /// Publishes the change notice first; a viral command also triggers a rebuild of the viral
    /// transaction.
    /// </summary>
    protected override async Task AfterAddingAsync(VnBefehlGlobal entity, IBlueControlPrincipal principal)
    {
        var aenderungenWorker = ApiEnvironment.ResolveService<IAenderungenWorker>();
        await aenderungenWorker.SendTransactionStatusChangedAsync();

        if (entity.IsViral)
        {
            var transaktionenWorker = new TransaktionenWorker(ApiEnvironment);
            await transaktionenWorker.ErzeugeViralVirtualNetworkCommandsTransaktionAsync();
        }
    }

    /// <summary>
    /// Rebuilds the viral transaction once if any entity in the range is viral.
    /// </summary>
    protected override async Task AfterAddingRangeAsync(IReadOnlyList<VnBefehlGlobal> entityList, IBlueControlPrincipal principal)
    {
        var aenderungenWorker = ApiEnvironment.ResolveService<IAenderungenWorker>();
        await aenderungenWorker.SendTransactionStatusChangedAsync();

        if (entityList.Any(e => e.IsViral))
        {
            var transaktionenWorker = new TransaktionenWorker(ApiEnvironment);
            await transaktionenWorker.ErzeugeViralVirtualNetworkCommandsTransaktionAsync();
        }
    }

    /// <summary>
    /// Updates only publish the change notice; the viral transaction is not rebuilt here.
    /// </summary>
    protected override async Task AfterUpdateAsync(VnBefehlGlobal entityToDB, VnBefehlGlobal oldEntityDB, IBlueControlPrincipal principal)
    {
        var aenderungenWorker = ApiEnvironment.ResolveService<IAenderungenWorker>();
        await aenderungenWorker.SendTransactionStatusChangedAsync();
    }

    /// <summary>
    /// Same as after adding: removing a viral command requires a rebuild of the viral transaction.
    /// </summary>
    protected override async Task AfterDeleteAsync(VnBefehlGlobal entity, IBlueControlPrincipal principal)
    {
        var aenderungenWorker = ApiEnvironment.ResolveService<IAenderungenWorker>();
        await aenderungenWorker.SendTransactionStatusChangedAsync();

        if (entity.IsViral)
        {
            var transaktionenWorker = new TransaktionenWorker(ApiEnvironment);
            await transaktionenWorker.ErzeugeViralVirtualNetworkCommandsTransaktionAsync();
        }
    }

    /// <summary>
    /// Rebuilds once per range when at least one deleted command is viral.
    /// </summary>
    protected override async Task AfterDeleteRangeAsync(IReadOnlyList<VnBefehlGlobal> entityList, IBlueControlPrincipal principal)
    {
        var aenderungenWorker = ApiEnvironment.ResolveService<IAenderungenWorker>();
        await aenderungenWorker.SendTransactionStatusChangedAsync();

        if (entityList.Any(e => e.IsViral))
        {
            var transaktionenWorker = new TransaktionenWorker(ApiEnvironment);
            await transaktionenWorker.ErzeugeViralVirtualNetworkCommandsTransaktionAsync();
        }
    }

    /// <summary>
    /// Removes 0 from the caller's set, which changes the caller's set, because 0 is not treated as
    /// a transaction id; nothing happens if the set is then empty.
    /// </summary>
    public async Task AlsUebertragenMarkierenAsync(HashSet<uint> transactionIds, IBlueControlPrincipal principal)
    {
        transactionIds.Remove(0);
        if (transactionIds.Count < 1)
            return;

        var currentUser = await GetBenutzerAsync(principal);

        // Only commands still in Offen move to Verteilt, so later statuses are never reset.
        await DbContext.SafeExecuteUpdateAsync(EntityQueryBase
                .Where(vb => transactionIds.Contains(vb.TransactionId)
                             && vb.CommandStatus == VnBefehlStatus.Offen),
            currentUser,
            sink => sink
                .SetGeaendertFelder(sink.SetProperty(vbi => vbi.CommandStatus, VnBefehlStatus.Verteilt),
                    currentUser?.Id, timeProvider.GetUtcNow().UtcDateTime));
    }

    /// <summary>
    /// Continues with an empty set when bookDownOthers is true, so booking down still runs with no
    /// ids to book up.
    /// </summary>
    public async Task AlsAufgebuchtMarkierenAsync(HashSet<uint> transactionIds, long identmediumId, long identmediumAId, DateTime bookUpTime,
        IBlueControlPrincipal principal, bool bookDownOthers)
    {
        transactionIds.Remove(0);
        if (transactionIds.Count < 1 && !bookDownOthers)
            return;

        var ids = await EntityQueryBase
            .Where(vb => transactionIds.Contains(vb.TransactionId))
            .Select(vb => vb.Id)
            .ToHashSetAsync();

        await AlsAufgebuchtMarkierenAsync(ids, identmediumId, identmediumAId, bookUpTime, principal, bookDownOthers);
    }

    /// <summary>
    /// Books the identmedium up on the given commands and, on request, books it down on all its
    /// other booked-up commands.
    /// </summary>
    public async Task AlsAufgebuchtMarkierenAsync(HashSet<long> ids, long identmediumId, long identmediumAId, DateTime bookUpTime,
        IBlueControlPrincipal principal, bool bookDownOthers)
    {
        var currentUser = await GetBenutzerAsync(principal);

        if (ids.Count > 0)
        {
            // Create missing entries
            var existingEntries = await DbContext.SafeExecuteUpdateAsync(DbContext.VnBefehlGlobalIdentmedien
                    .Where(vbi => vbi.IdentmediumId == identmediumId
                                  && ids.Contains(vbi.VnBefehlGlobalId)
                                  && (vbi.BookUpTime == null || vbi.BookUpTime > bookUpTime)),
                currentUser,
                sink => sink
                    .SetGeaendertFelder(sink
                            .SetProperty(vbi => vbi.BookUpTime, bookUpTime)
                            .SetProperty(vbi => vbi.AufbuchungMitAid,
                                vbi => vbi.AufbuchungMitAid == null || vbi.AufbuchungMitAid > identmediumAId ? identmediumAId : vbi.AufbuchungMitAid),
                        currentUser?.Id, bookUpTime));

            // Updated rows can be fewer than ids because links with an earlier time are skipped,
            // so the query below decides which links are missing. For example, ids {1,2,3}: 1 is
            // updated, 2 is skipped and 3 has no link, so only 3 is inserted.
            if (existingEntries < ids.Count)
            {
                var newEntries = await EntityQueryBase.Where(vb => ids.Contains(vb.Id)
                                                                   && !vb.Identmedien.Any(vbi => vbi.IdentmediumId == identmediumId))
                    .Select(vb => new { vb.Id })
                    .ToListAsync();
                if (newEntries.Count > 0)
                {
                    await DbContext.VnBefehlGlobalIdentmedien.AddRangeAsync(newEntries.Select(vb => new VnBefehlGlobalIdentmedium
                    {
                        VnBefehlGlobalId = vb.Id,
                        IdentmediumId = identmediumId,
                        AufbuchungMitAid = identmediumAId,
                        BookUpTime = bookUpTime
                    }));
                    // Saves the new links before the status update below.
                    await DbContext.SaveChangesAsync(currentUser);
                }
            }

            // Set status
            await DbContext.SafeExecuteUpdateAsync(EntityQueryBase
                    .Where(vb => ids.Contains(vb.Id)
                                 && (vb.CommandStatus == VnBefehlStatus.Offen || vb.CommandStatus == VnBefehlStatus.Verteilt)),
                currentUser,
                sink => sink
                    .SetGeaendertFelder(sink.SetProperty(vbi => vbi.CommandStatus, VnBefehlStatus.Aufgebucht),
                        currentUser?.Id, bookUpTime));
        }

        // Book down all other identmedia
        if (bookDownOthers)
        {
            // Applies to this identmedium's links to commands outside ids that are booked up and
            // not yet booked down, and uses the book-up time as the book-down time.
            await DbContext.SafeExecuteUpdateAsync(DbContext.VnBefehlGlobalIdentmedien
                    .Where(vbi => vbi.IdentmediumId == identmediumId
                                  && !ids.Contains(vbi.VnBefehlGlobalId)
                                  && vbi.BookUpTime != null
                                  && vbi.BookDownTime == null),
                currentUser,
                sink => sink
                    .SetGeaendertFelder(sink.SetProperty(vbi => vbi.BookDownTime, bookUpTime),
                        currentUser?.Id, bookUpTime));
        }
    }

    public async Task AlsAbgebuchtMarkierenAsync(HashSet<uint> transactionIds, long identmediumId, long identmediumAId, DateTime bookDownTime,
        IBlueControlPrincipal principal)
    {
        // Ignores transaction id 0 in the caller's set, which is changed, and returns early when
        // nothing remains.
        transactionIds.Remove(0);
        if (transactionIds.Count < 1)
            return;

        var currentUser = await GetBenutzerAsync(principal);

        // Only links not yet booked down are touched, so the first book-down time is kept.
        await DbContext.SafeExecuteUpdateAsync(DbContext.VnBefehlGlobalIdentmedien
                .Where(vbi => vbi.IdentmediumId == identmediumId
                              && transactionIds.Contains(vbi.VnBefehlGlobal.TransactionId)
                              && vbi.BookDownTime == null),
            currentUser,
            sink => sink
                .SetGeaendertFelder(sink.SetProperty(vbi => vbi.BookDownTime, bookDownTime),
                    currentUser?.Id, bookDownTime));
    }

    /// <summary>
    /// Deletes commands that expired before deleteDate in batches of 1000, non-viral first and then
    /// viral, and returns the total count.
    /// </summary>
    public async Task<long> DeleteOlderThanAsync(DateTime deleteDate)
    {
        var queryGlobal = EntityDbSet.Where(vb => vb.ValidUntil < deleteDate && !vb.IsViral);
        var deletedItemsGlobal = await DbContext.ExecuteDeleteBatchedAsync(queryGlobal, 1000, ApiEnvironment.GetUser());

        var queryViral = EntityDbSet.Where(vb => vb.ValidUntil < deleteDate && vb.IsViral);
        var deletedItemsViral = await DbContext.ExecuteDeleteBatchedAsync(queryViral, 1000, ApiEnvironment.GetUser());
        // The viral transaction is rebuilt only when viral commands were actually deleted.
        if (deletedItemsViral > 0)
        {
            var transactionWorker = new TransaktionenWorker(ApiEnvironment);
            await transactionWorker.ErzeugeViralVirtualNetworkCommandsTransaktionAsync();
        }

        return deletedItemsViral + deletedItemsGlobal;
    }

    public async Task<bool> ExistsAnyActiveViralCommand()
    {
        var now = timeProvider.GetUtcNow().UtcDateTime;
        // Counts as active only a viral command that is unexpired and not Erfolgreich.
        return await EntityQueryBase
            .AnyAsync(vb => vb.IsViral
                            && vb.ValidUntil > now
                            && vb.CommandStatus != VnBefehlStatus.Erfolgreich);
    }

    /// <summary>
    /// Source-generated log method; the class is partial so these declarations can be generated,
    /// and the placeholders are filled by parameter name.
    /// </summary>
    [LoggerMessage(LogLevel.Error, "Received response for unknown viral VN-command with transaction-id {transactionId} from transponder {lanbenex} for door-component {componentId}")]
    private partial void LogResponseForUnknownViralCommand(uint lanbenex, uint transactionId, uint componentId);

    [LoggerMessage(LogLevel.Error, "Received response for viral VN-command with transaction-id {transactionId} from transponder {lanbenex} for unknown door-component {componentId}")]
    private partial void LogResponseForViralCommandFromUnknownDoorComponent(uint lanbenex, uint transactionId, uint componentId);
}
