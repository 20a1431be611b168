/*
 * Reads and creates local door commands (VnBefehlLocal) for the current tenant and previews or
 * persists them from a set of Transaktion records. EntityQueryBase adds the tenant filter from
 * GetMandantFilter, and the DTO, list and identification-medium queries build on the filtered
 * base, while the Internal lookups and UnfilteredEntityQueryBase read the DbSet directly. Both
 * command methods first call PrepareVnCommandsFromTransactionsAsync, which yields per-door command
 * groups plus a transaction lookup by id. The size calculation builds unsaved DTOs and rolls back
 * its database transaction. The create method saves the commands and then links the transactions,
 * their Berechtigungen and the affected media to them before committing.
 */
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Converter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Resources.ApiStructs.Door.CmdList;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public sealed partial class VnBefehleLocalManager : BaseDataManager<VnBefehlLocal, VnBefehlLocalDTO>, IVnBefehleLocalManager
{
    #region Fields

    private TimeProvider _timeProvider;

    /// <summary>
    /// Pairs a weak reference to a Mandant with that tenant's filter, kept both as an expression
    /// for database queries and as a lazily built delegate for in-memory checks.
    /// </summary>
    private (WeakReference<Mandant> weakRefMandant, (Expression<Func<VnBefehlLocal, bool>>, Lazy<Func<VnBefehlLocal, bool>>) mandantFilter)? _mandantFilterCache;

    #endregion

    #region Properties

    /// <summary>
    /// Holt die Basis-Abfrage für die Standard-Entitäten ohne Mandantenfilter
    /// </summary>
    public IQueryable<VnBefehlLocal> UnfilteredEntityQueryBase
    {
        get
        {
            // Returns the DbSet with no tenant filter, so callers see the entities of every
            // tenant.
            return EntityDbSet;
        }
    }

    /// <summary>
    /// Holt die Basis-Abfrage für die Standard-Entitäten
    /// </summary>
    public override IQueryable<VnBefehlLocal> EntityQueryBase
    {
        get
        {
            // The positional pattern matches only when GetMandantFilter returns a value; the
            // expression part is applied as a Where clause and the delegate is ignored, otherwise
            // the unfiltered base query is returned.
            return GetMandantFilter() is (var filterExpression, _) ? base.EntityQueryBase.Where(filterExpression) : base.EntityQueryBase;
        }
    }


    #endregion

    #region Constructor

    /// <summary>
    /// Konstruktor der Klasse
    /// </summary>
    public VnBefehleLocalManager(IApiEnvironment apiEnvironment, TimeProvider timeProvider) : base(apiEnvironment)
    {
        _timeProvider = timeProvider;
    }

    #endregion

    #region Methodes

    #region Eine Entität holen

    /// <inheritdoc />
    public override VnBefehlLocal? GetByIdExternal(long id)
    {
        // The tenant filter (or its absence) is passed through, so an id belonging to another
        // tenant is looked up under that filter rather than on the raw set.
        return EntityDbSet.GetByIdWithFilter(id, GetMandantFilter());
    }

    /// <inheritdoc />
    public override async Task<VnBefehlLocal?> GetByIdExternalAsync(long id)
    {
        return await EntityDbSet.GetByIdWithFilterAsync(id, GetMandantFilter());
    }

    /// <inheritdoc />
    public override async Task<SortedList<long, VnBefehlLocal?>?> GetByIdsExternalAsync(IReadOnlyCollection<long> ids)
    {
        return await EntityDbSet.GetByIdsWithFilterAsync(ids, GetMandantFilter());
    }

    #endregion

    #region Ein DTO holen

    /// <inheritdoc />
    public override VnBefehlLocalDTO? GetByIdDto(long id)
    {
        // Goes through the DTO query base, so an id that exists but is excluded by that base
        // yields null.
        return EntityDtoQueryBase.FirstOrDefault(p => p.Id == id);
    }

    /// <inheritdoc />
    public override async Task<VnBefehlLocalDTO?> GetByIdDtoAsync(long id)
    {
        return await EntityDtoQueryBase.FirstOrDefaultAsync(p => p.Id == id);
    }

    /// <inheritdoc />
    public async Task<List<VnBefehlLocalDTO>> GetByIdsDtoAsync(IReadOnlyCollection<long> ids)
    {
        // ids.Contains becomes a set membership test in the query; an empty collection matches
        // nothing and yields an empty list.
        return await EntityDtoQueryBase.Where(e => ids.Contains(e.Id))
                                       .ToListAsync();
    }

    /// <inheritdoc />
    public override VnBefehlLocalDTO? GetByIdDtoInternal(long id)
    {
        // Projects straight from EntityDbSet, bypassing the tenant filter that EntityQueryBase
        // adds; only for internal callers.
        return EntityDbSet.ProjectTo<VnBefehlLocalDTO>(Mapper.ConfigurationProvider)
                          .FirstOrDefault(p => p.Id == id);
    }

    /// <inheritdoc />
    public override async Task<VnBefehlLocalDTO?> GetByIdDtoInternalAsync(long id)
    {
        return await EntityDbSet.ProjectTo<VnBefehlLocalDTO>(Mapper.ConfigurationProvider)
                                .FirstOrDefaultAsync(p => p.Id == id);
    }

    #endregion

    #region Entitäts-Liste holen

    /// <summary>
    /// Holt eine gefilterte Liste von VnBefehlLocalDTO-Objekten mit paginierten Daten.
    /// </summary>
    /// <param name="queryParameters">Die Suchparameter zur Filterung der Daten (optional).</param>
    /// <returns>
    /// Ein paginierter Datensatz mit VnBefehlLocalDTO-Objekten als Task.
    /// </returns>
    public async Task<PagedResult<VnBefehlLocalDTO>> GetItemsAsync(VnBefehlLocalDTO.ListQueryParameters queryParameters)
    {
        // Applies the filters shared with VnBefehleManager first, then narrows by door component
        // and by door id; a component without a door projects to null for the door filter, so it
        // cannot match a set TuerId.
        var query = VnBefehleManager.FilterByBaseQueryParameters(EntityDtoQueryBase, queryParameters, _timeProvider)
                                    .IsOneOfIfSet(vb => vb.TuerkomponenteId, queryParameters.TuerkomponenteId)
                                    .IsOneOfIfSet(vb => vb.Tuerkomponente.Tuer == null
                                                            ? null
                                                            : vb.Tuerkomponente.Tuer.Id,
                                                  queryParameters.TuerId);
        return await query.GetPagedResultAsync(queryParameters);
    }

    /// <summary>
    /// Asynchrone Methode, um eine paginierte Liste von VnBefehlLocalIdentmediumDTO basierend auf einer übergebenen ID zum VnBefehlLocal
    /// und weiteren Abfrageparametern abzurufen.
    /// </summary>
    /// <param name="id">Die eindeutige ID des VnBefehlLocal.</param>
    /// <param name="queryParameters">Parameter (Offset, Limit, Sortierkriterien) zur Abfrage von Identmedien.</param>
    /// <returns>Liefert eine paginierte Liste von VnBefehlLocalIdentmediumDTO zurück, die auf den angegebenen Abfrageparametern basiert.</returns>
    public async Task<PagedResult<VnBefehlLocalIdentmediumDTO>> GetIdentmedienItemsAsync(long id, VnBefehlLocalIdentmediumDTO.ListQueryParameters queryParameters)
    {
        // Starts from the tenant-filtered base, so an id outside the tenant gives an empty page
        // rather than another tenant's media; SelectMany flattens the media of the one matching
        // command.
        var query = EntityQueryBase.Where(vb => vb.Id == id)
                                   .SelectMany(vb => vb.Identmedien)
                                   .SafeProjectTo<VnBefehlLocalIdentmedium, VnBefehlLocalIdentmediumDTO>(Mapper);
        return await query.GetPagedResultAsync(queryParameters);
    }

    #endregion

    #region Eine Entität manipulieren

    /// <summary>
    /// Berechnet die Größe der lokalen VnBefehle basierend auf den angegebenen Transaktionen.
    /// </summary>
    /// <param name="transactions">Die Transaktionen, für die die Befehlsgröße berechnet werden soll.</param>
    /// <returns>Ein Task, der die Liste der berechneten VnBefehls-DTOs enthält.</returns>
    public async Task<List<VnBefehlLocalDTO>> CalculateLocalVnCommandSizesAsync(IReadOnlyCollection<Transaktion> transactions)
    {
        // An empty input returns at once without opening a database transaction.
        if (transactions.Count < 1)
        {
            return [];
        }

        // The transaction is used only as a sandbox here: whatever the preparation writes is
        // rolled back below, so this method never persists changes it makes itself.
        var transaction = await DbContext.BeginTransactionIfNeededAsync();
        try
        {
            // One timestamp is shared by the preparation and by every DTO's ValidUntil, so all
            // previews carry the same time.
            var now = _timeProvider.GetUtcNow().UtcDateTime;

            var (commands, transactionsById) = await PrepareVnCommandsFromTransactionsAsync(transactions, now);
            var handledTransactionIds = new HashSet<long>(transactions.Count);

            // Capacity matches the number of command groups, one DTO per group before any fallback
            // entries are appended.
            List<VnBefehlLocalDTO> vnBefehle = new(commands.Count);
            foreach (var (door, command, groupedTransactions, commandSize) in commands)
            {
                // The DTO is a preview only: TransactionId 0 and status Offen mark it as not
                // stored, and Daten joins the grouped transactions' data with newlines, e.g. ids 5
                // and 7 give "data5\ndata7".
                var vnBefehl = new VnBefehlLocalDTO
                               {
                                   TransactionId = 0,
                                   TuerkomponenteId = door.Id,
                                   Tuerkomponente = ApiEnvironment.Mapper.Map<TuerkomponenteKurzDTO>(door),
                                   Typ = VnBefehlDTO.BefehlsTyp.Local,
                                   ExecuteBeforeAccessCheck = false,
                                   ValidUntil = now,
                                   CommandType = command.ConvertToVnBefehlType(),
                                   CommandStatus = VnBefehlStatus.Offen,
                                   Daten = groupedTransactions.Select(id => transactionsById[id])
                                                              .Select(t => t.Daten)
                                                              .ToStringWithSeparator('\n'),
                                   CommandSizeOnIdentmedium = commandSize
                               };
                vnBefehle.Add(vnBefehl);
                // Records every transaction id consumed by a group, so the fallback below can tell
                // which inputs no new command covered.
                handledTransactionIds.UnionWith(groupedTransactions);
            }

            // Example: three transactions where the groups cover ids 1 and 2 give 2 < 3, so
            // transaction 3 is resolved via the local command it already references, if any.
            if (handledTransactionIds.Count < transactions.Count)
            {
                // The filter keeps unhandled transactions. Only their
                // VnBefehlLocalId values that are set are collected, and the HashSet removes
                // duplicates before the ID lookup.
                vnBefehle.AddRange(await GetByIdsDtoAsync(transactions.Where(t => !handledTransactionIds.Contains(t.Id))
                                                                      .Select(t => t.VnBefehlLocalId)
                                                                      .WhereHasValue()
                                                                      .ToHashSet()));
            }

            if (transaction is not null)
            {
                // Discards any changes made during preparation; when no transaction was opened
                // here, nothing is rolled back by this method.
                await transaction.RollbackAsync();
            }

            return vnBefehle;
        }
        finally
        {
            if (transaction is not null)
            {
                // Runs on both success and exception; if an exception skipped the rollback,
                // disposing the uncommitted transaction discards its changes.
                await transaction.DisposeAsync();
            }
        }
    }

    /// <summary>
    /// Erstellt lokale VnBefehle basierend auf den angegebenen Transaktionen und weiteren Parametern.
    /// </summary>
    /// <param name="transactions">Die Transaktionen, für die die lokalen VnBefehle erstellt werden sollen.</param>
    /// <param name="validUntil">Der Zeitpunkt, bis zu dem der Befehl gültig ist.</param>
    /// <param name="principal">Der Benutzer-Principal für die Aktion.</param>
    /// <param name="withTransaction">Gibt an, ob die Datenbankoperation innerhalb einer Transaktion ausgeführt werden soll.</param>
    /// <returns>Ein Task, der die Liste der erstellten VnBefehle enthält.</returns>
    public async Task<List<VnBefehlLocal>> CreateLinkedLocalVnCommandsAsync(IReadOnlyCollection<Transaktion> transactions, DateTime validUntil, IBlueControlPrincipal principal, bool withTransaction = true)
    {
        if (transactions.Count < 1)
        {
            return [];
        }

        // The preparation runs before the optional database transaction is opened, so its reads
        // and any changes it makes are not covered by it.
        var now = _timeProvider.GetUtcNow().UtcDateTime;

        var (commands, transactionsById) = await PrepareVnCommandsFromTransactionsAsync(transactions, now);

        var dbTransaction = await DbContext.BeginTransactionIfNeededAsync(withTransaction);
        try
        {
            // Each new command receives the next counter value in turn, so one call yields
            // consecutive numbers, e.g. a start of 41 for three commands gives 41, 42 and 43.
            var transactionId = await EntityDbSet.GetNextValueAsync(e => e.TransactionId, 1u);

            List<VnBefehlLocal> vnBefehle = new(commands.Count);
            foreach (var (door, command, groupedTransactions, commandSize) in commands)
            {
                // ValidUntil is converted to UTC before storing, and Identmedien starts as an
                // empty collection.
                var vnBefehl = new VnBefehlLocal
                               {
                                   TransactionId = transactionId++,
                                   Tuerkomponente = door,
                                   ExecuteBeforeAccessCheck = false,
                                   ValidUntil = validUntil.AssumeUtcKind()
                                                          .ToUniversalTime(),
                                   CommandType = command.ConvertToVnBefehlType(),
                                   CommandStatus = VnBefehlStatus.Offen,
                                   Daten = groupedTransactions.Select(id => transactionsById[id])
                                                              .Select(t => t.Daten)
                                                              .ToStringWithSeparator('\n'),
                                   Command = command,
                                   CommandSizeOnIdentmedium = commandSize,
                                   Identmedien = []
                               };
                vnBefehle.Add(vnBefehl);
            }

            // The commands are added before the loop below so each transaction can reference its
            // saved command.
            await AddRangeAsync(vnBefehle, principal, false);

            Dictionary<long, Einzelschliessung> berechtigungenById = [];
            Dictionary<long, Schliessmedium> identmedienMitSperrTransaktionenList = [];
            // The index loop relies on vnBefehle and commands having the same order, so
            // commands[i].Item3 (the grouped transaction ids) belongs to vnBefehle[i].
            for (var i = 0; i < commands.Count; i++)
            {
                var vnBefehl = vnBefehle[i];
                // Ids of a group are resolved through the lookup built during preparation.
                foreach (var transaktion in commands[i].Item3.SelectValuesIfPresent(transactionsById))
                {
                    transaktion.Transport = TransaktionsTransport.MediumLokaleBefehle;
                    transaktion.Transaktionsstatus = TransaktionsStatus.FreigegebenLokaleBefehle;
                    transaktion.VnBefehlLocal = vnBefehl;

                    // The Berechtigung reference may not be loaded yet, so it is fetched before
                    // its state is read.
                    await DbContext.EnsureReferenceLoadedAsync(transaktion, tr => tr.Berechtigung);
                    var berechtigung = transaktion.Berechtigung;

                    // Several transactions can share one Berechtigung; the dictionary ensures each
                    // is updated and saved once.
                    if (berechtigung is null || berechtigungenById.ContainsKey(berechtigung.Id))
                    {
                        continue;
                    }

                    // An unlocked Berechtigung moves to Transport; a locked or lock-pending one
                    // keeps its status and only its lock state changes.
                    if (berechtigung.Sperrstatus == BerechtigungsSperrStatus.NichtGesperrt)
                    {
                        berechtigung.Status = BerechtigungsStatus.Transport;
                    }
                    else
                    {
                        // Pending and failed lock requests become lock-in-transit, pending and
                        // failed unlock requests become unlock-in-transit, and any other lock
                        // state stays as it is.
                        berechtigung.Sperrstatus = berechtigung.Sperrstatus switch
                                                   {
                                                       BerechtigungsSperrStatus.SollGesperrtWerden => BerechtigungsSperrStatus.SperrungUnterwegs,
                                                       BerechtigungsSperrStatus.SperrungFehler => BerechtigungsSperrStatus.SperrungUnterwegs,
                                                       BerechtigungsSperrStatus.SollEntsperrtWerden => BerechtigungsSperrStatus.EntsperrungUnterwegs,
                                                       BerechtigungsSperrStatus.EntsperrungFehler => BerechtigungsSperrStatus.EntsperrungUnterwegs,
                                                       _ => berechtigung.Sperrstatus
                                                   };

                        await DbContext.EnsureReferenceLoadedAsync(berechtigung, ber => ber.Schliessmedium);
                        // Media with a lock change are collected once per medium id so their lock
                        // state is refreshed after the updates.
                        identmedienMitSperrTransaktionenList.TryAdd(berechtigung.Schliessmedium.Id, berechtigung.Schliessmedium);
                    }

                    berechtigung.Transport = TransaktionsTransport.MediumLokaleBefehle;
                    berechtigungenById.Add(berechtigung.Id, berechtigung);
                }
            }

            var berechtigungsManager = ApiEnvironment.ResolveService<IBerechtigungenManager>();
            // Saves the changed Berechtigungen in one batch after the loop.
            await berechtigungsManager.UpdateRangeAsync(berechtigungenById.Values, false, principal, false);

            var transaktionsManager = ApiEnvironment.ResolveService<ITransaktionenManager>();
            // All prepared transactions are saved, including their new transport, status and
            // command link.
            await transaktionsManager.UpdateRangeAsync(transactionsById.Values, false, principal, false);
            
            // Recomputes the lock state only for media whose Berechtigungen carried a lock or
            // unlock change.
            await new TransaktionenWorker(ApiEnvironment).SperrstatusAktualisierenAsync(identmedienMitSperrTransaktionenList.Values);

            if (dbTransaction is not null)
            {
                // Commits only a transaction this method opened; with withTransaction false the
                // caller controls the commit.
                await dbTransaction.CommitAsync();
            }

            return vnBefehle;
        }
        finally
        {
            if (dbTransaction is not null)
            {
                // If an exception occurred before the commit, disposing the uncommitted
                // transaction rolls back the saved commands and updates.
                await dbTransaction.DisposeAsync();
            }
        }
    }

    #endregion

    #endregion
}
