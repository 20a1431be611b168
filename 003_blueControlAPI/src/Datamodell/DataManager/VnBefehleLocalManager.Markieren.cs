/*
 * Keeps local VN commands and their identmedium assignments in step with the transactions sent to
 * those media. After an update or delete, the change worker is notified and the local VN command
 * transactions are rebuilt for each affected medium. The delete hooks load the media first so that
 * the later hooks can still reach them through the deleted entities. The marking methods turn
 * transaction ids, or a medium and Aid condition, into command ids. They then set command status
 * and the Aufbuchungs-Aid or book-up time, and save with the principal's user. The file also holds
 * batched deletes and a tenant filter cached by a weak reference.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Worker;
using LinqKit;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.Datamodell.DataManager;

public sealed partial class VnBefehleLocalManager : BaseDataManager<VnBefehlLocal, VnBefehlLocalDTO>, IVnBefehleLocalManager
{
    /// <summary>
    /// Only media whose assignment was added or removed get new transactions. Example: old ids
    /// {1,2} and new ids {2,3} give removed {1}, which is queried from Schliessmedien, and added
    /// {3}, taken from the new entries. Media 1 and 3 are refreshed, while 2 is unchanged and
    /// skipped.
    /// </summary>
    protected override async Task AfterUpdateAsync(VnBefehlLocal entityToDB, VnBefehlLocal oldEntityDB, IBlueControlPrincipal principal)
    {
        await ApiEnvironment.ResolveService<IAenderungenWorker>()
                            .SendTransactionStatusChangedAsync();

        // Loading the media into the context fills the Identmedium navigation of the new entries
        // before it is read into the dictionary below.
        await IdentmedienLadenAsync(entityToDB);

        var identmedienVorher = oldEntityDB.Identmedien
                                           .Select(im => im.IdentmediumId)
                                           .ToHashSet();
        // ToDictionary requires each IdentmediumId to appear once in the new collection, or it
        // throws.
        var identmedienNachher = entityToDB.Identmedien
                                           .ToDictionary(im => im.IdentmediumId,
                                                         im => im.Identmedium);
        var identmedienIdsDelta = identmedienVorher.Where(identmediumVorher => !identmedienNachher.ContainsKey(identmediumVorher))
                                                   .ToHashSet();

        // Removed media are no longer reachable from the new entity, so they are queried by id.
        // The database round trip is skipped when nothing was removed, and an empty list is used
        // instead.
        var identmedienEntities = identmedienIdsDelta.Count > 0
                                      ? await DbContext.Schliessmedien
                                                       .Where(im => identmedienIdsDelta.Contains(im.Id))
                                                       .ToListAsync()
                                      : [];
        identmedienEntities.AddRange(identmedienNachher.Where(identmediumNachher => !identmedienVorher.Contains(identmediumNachher.Key))
                                                       .Select(identmediumNachher => identmediumNachher.Value));

        await TapsAktualisierenAsync(identmedienEntities);
    }

    /// <summary>
    /// The assignments and their media are loaded while the entity still exists, so that
    /// AfterDeleteAsync can read entity.Identmedien.
    /// </summary>
    protected override async Task BeforeDeleteAsync(VnBefehlLocal entity, IBlueControlPrincipal principal)
    {
        await IdentmedienLadenAsync(entity);
    }

    /// <summary>
    /// This is the range form of the preload, so AfterDeleteRangeAsync finds the media of every
    /// deleted command.
    /// </summary>
    protected override async Task BeforeDeleteRangeAsync(IReadOnlyList<VnBefehlLocal> entityList, IBlueControlPrincipal principal)
    {
        await IdentmedienLadenAsync(entityList);
    }

    protected override async Task AfterDeleteAsync(VnBefehlLocal entity, IBlueControlPrincipal principal)
    {
        await ApiEnvironment.ResolveService<IAenderungenWorker>()
                            .SendTransactionStatusChangedAsync();

        await TapsAktualisierenAsync(entity);
    }

    protected override async Task AfterDeleteRangeAsync(IReadOnlyList<VnBefehlLocal> entityList, IBlueControlPrincipal principal)
    {
        await ApiEnvironment.ResolveService<IAenderungenWorker>()
                            .SendTransactionStatusChangedAsync();

        await TapsAktualisierenAsync(entityList);
    }

    /// <summary>
    /// This handles a transfer confirmation. If no command has one of the transaction ids, or no
    /// assignment of this medium among them is still unbooked, only an error is logged with the
    /// first transaction id. The medium id is logged cast to uint.
    /// </summary>
    public async Task AlsUebertragenMarkierenAsync(HashSet<uint> transactionIds, long identmediumId, long identmediumAId, IBlueControlPrincipal principal)
    {
        var ids = await EntityQueryBase.Where(vb => transactionIds.Contains(vb.TransactionId))
                                       .Select(vb => vb.Id)
                                       .ToHashSetAsync();
        if (ids.Count < 1)
        {
            LogResponseForUnknownLocalCommand(Logger, (uint)identmediumId, transactionIds.FirstOrDefault());
            return;
        }

        // This loads tracked command entities for the found ids, so their status changes can be
        // saved.
        var vnCommandsForTransaction = await DbContext.VnBefehleLocal
                                                      .Where(vb => ids.Contains(vb.Id))
                                                      .ToListAsync();
        // Only assignments not yet booked up (BookUpTime null) qualify. If several match, the
        // latest created one is used.
        var identmediumVnCommandForTransaction = await DbContext.VnBefehlLocalIdentmedien
                                                                .Where(vbi => ids.Contains(vbi.VnBefehlLocalId) && vbi.IdentmediumId == identmediumId && vbi.BookUpTime == null)
                                                                .OrderByDescending(vbi => vbi.Erstellt)
                                                                .FirstOrDefaultAsync();
        if (identmediumVnCommandForTransaction is null)
        {
            LogResponseForUnknownLocalCommand(Logger, (uint)identmediumId, transactionIds.FirstOrDefault());
            return;
        }

        await AlsUebertragenMarkierenAsync(vnCommandsForTransaction, identmediumVnCommandForTransaction, identmediumAId, principal);
    }

    public async Task AlsAufgebuchtMarkierenAsync(HashSet<uint> transactionIds, long identmediumId, long identmediumAId, DateTime bookUpTime, IBlueControlPrincipal principal)
    {
        // Transaction id 0 is dropped from the caller's set, which changes that set. If no id is
        // left, or none matches a command, the method returns without logging.
        transactionIds.Remove(0);
        if (transactionIds.Count < 1)
            return;

        var ids = await EntityQueryBase.Where(vb => transactionIds.Contains(vb.TransactionId))
                                       .Select(vb => vb.Id)
                                       .ToHashSetAsync();
        if (ids.Count < 1)
            return;

        await AlsAufgebuchtMarkierenAsync(ids, identmediumId, identmediumAId, bookUpTime, principal);
    }

    /// <summary>
    /// This selects every command of this medium written with an Aid up to the current one and not
    /// yet booked up, or booked up later than bookUpTime. Example: an Aid of 5 against a current
    /// Aid of 7 with BookUpTime null is selected. A BookUpTime of 10:00 against a bookUpTime of
    /// 09:00 is selected and moved back to 09:00. An Aid of 8 is not selected.
    /// </summary>
    public async Task AlsAufgebuchtMarkierenAsync(long identmediumId, long identmediumAId, DateTime bookUpTime, IBlueControlPrincipal principal)
    {
        var ids = await DbContext.VnBefehlLocalIdentmedien
                                 .Where(vbi => vbi.IdentmediumId                                                                          == identmediumId
                                            && vbi.AufbuchungMitAid                                                                       <= identmediumAId
                                            && (vbi.BookUpTime == null || vbi.BookUpTime                                                  > bookUpTime))
                                 .Select(vbi => vbi.VnBefehlLocalId)
                                 .ToHashSetAsync();
        // An empty id set needs no check here, because the private overload then finds no
        // assignment rows and returns.
        await AlsAufgebuchtMarkierenAsync(ids, identmediumId, identmediumAId, bookUpTime, principal);
    }

    /// <summary>
    /// The commands are loaded by id whatever their status. Only those with a matching assignment
    /// row for this medium are changed later.
    /// </summary>
    private async Task AlsAufgebuchtMarkierenAsync(HashSet<long> ids, long identmediumId, long identmediumAId, DateTime bookUpTime, IBlueControlPrincipal principal)
    {
        var vnCommandsNotBookedUp = await DbContext.VnBefehleLocal
                                                   .Where(vb => ids.Contains(vb.Id))
                                                   .ToListAsync();
        // These are the same medium and Aid conditions as the public overload, restricted to
        // the commands loaded above.
        var vnCommandsForIdentmedien = await DbContext.VnBefehlLocalIdentmedien
                                                       .Where(vbi => vnCommandsNotBookedUp.Contains(vbi.VnBefehlLocal)
                                                                  && vbi.IdentmediumId == identmediumId
                                                                  && vbi.AufbuchungMitAid <= identmediumAId
                                                                  && (vbi.BookUpTime == null || vbi.BookUpTime > bookUpTime))
                                                      .ToListAsync();
        // Nothing is saved when no assignment row qualifies.
        if (vnCommandsForIdentmedien.Count < 1)
            return;

        await AlsAufgebuchtMarkierenAsync(vnCommandsNotBookedUp, vnCommandsForIdentmedien, identmediumAId, bookUpTime, principal);
    }

    /// <summary>
    /// Die Befehle wurden auf das Identmedium übertragen: offene Befehle werden verteilt, und der Eintrag
    /// des Identmediums erhält die Aufbuchungs-Aid, mit der sie geschrieben wurden.
    /// </summary>
    private async Task AlsUebertragenMarkierenAsync(List<VnBefehlLocal> vnBefehle, VnBefehlLocalIdentmedium vnBefehlIdentmedium, long identmediumAId, IBlueControlPrincipal principal)
    {
        // The stored Aid is what the book-up queries compare with the medium's Aid, so a later
        // book-up with an equal or higher Aid matches this row.
        vnBefehlIdentmedium.AufbuchungMitAid = identmediumAId;
        // Only open commands become distributed, and commands in any other status keep it.
        foreach (var vnBefehl in vnBefehle.Where(vb => vb.CommandStatus == VnBefehlStatus.Offen))
        {
            vnBefehl.CommandStatus = VnBefehlStatus.Verteilt;
        }

        // The assignment and all loaded commands are marked for update and written in one
        // SaveChanges under the principal's user.
        DbContext.VnBefehlLocalIdentmedien.Update(vnBefehlIdentmedium);
        EntityDbSet.UpdateRange(vnBefehle);
        await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));
    }

    /// <summary>
    /// Setzt die Aufbuchzeit der Einträge des Identmediums; offene oder verteilte Befehle mit einem
    /// solchen Eintrag werden aufgebucht.
    /// </summary>
    private async Task AlsAufgebuchtMarkierenAsync(List<VnBefehlLocal> vnBefehle, List<VnBefehlLocalIdentmedium> vnBefehlIdentmedien, long identmediumAId, DateTime bookUpTime, IBlueControlPrincipal principal)
    {
        foreach (var vnBefehlIdentmedium in vnBefehlIdentmedien)
        {
            // Every selected row gets bookUpTime, which can also move a later, already stored
            // book-up time back to this earlier one.
            vnBefehlIdentmedium.BookUpTime = bookUpTime;
        }

        var aufgebuchteIds = vnBefehlIdentmedien.Select(vbi => vbi.VnBefehlLocalId).ToHashSet();
        // The status changes only for commands that have a booked-up row here, and only from Offen
        // or Verteilt. A command loaded by id without such a row keeps its status.
        foreach (var vnBefehl in vnBefehle.Where(vb => aufgebuchteIds.Contains(vb.Id) && vb.CommandStatus is VnBefehlStatus.Offen or VnBefehlStatus.Verteilt))
        {
            vnBefehl.CommandStatus = VnBefehlStatus.Aufgebucht;
        }

        // The rows and commands are saved together, so the book-up times and statuses are written
        // by the same SaveChanges.
        DbContext.VnBefehlLocalIdentmedien.UpdateRange(vnBefehlIdentmedien);
        EntityDbSet.UpdateRange(vnBefehle);
        await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));
    }

    /// <summary>
    /// This removes commands whose validity ended before deleteDate and that no Transaktionen still
    /// reference. The deletion is passed a batch size of 1000 and the environment user, and the
    /// method returns the total rows reported.
    /// </summary>
    public async Task<long> DeleteOlderThanAsync(DateTime deleteDate)
    {
        var query = EntityDbSet.Where(vb => vb.ValidUntil < deleteDate
                                         && vb.Transaktionen.Count == 0);
        var deletedRows = await DbContext.ExecuteDeleteBatchedAsync(query, 
                                                                    1000,
                                                                    ApiEnvironment.GetUser());
        return deletedRows;
    }

    /// <summary>
    /// This removes all commands of the door component, with no date or transaction condition.
    /// </summary>
    public async Task<long> DeleteForTuerkomponenteAsync(long tuerkomponenteId)
    {
        var query = EntityDbSet.Where(vb => vb.TuerkomponenteId == tuerkomponenteId);
        var deletedRows = await DbContext.ExecuteDeleteBatchedAsync(query, 
                                                                    1000,
                                                                    ApiEnvironment.GetUser());
        return deletedRows;
    }

    #region Mandantenfilter
    /// <summary>
    /// This returns null when the environment has no current Mandant. Otherwise it returns the
    /// cached filter for that tenant.
    /// </summary>
    public (System.Linq.Expressions.Expression<Func<VnBefehlLocal, bool>> filter, Lazy<Func<VnBefehlLocal, bool>> filterFunc)? GetMandantFilter()
    {
        var mandant = ApiEnvironment.GetMandant();
        if (mandant is null)
            return null;
        return BuildMandantFilterWithCache(mandant);
    }

    /// <summary>
    /// The cache is used only when the requested tenant has the current tenant's Id. Any other
    /// tenant gets a freshly built filter that is not cached.
    /// </summary>
    public (System.Linq.Expressions.Expression<Func<VnBefehlLocal, bool>> filter, Lazy<Func<VnBefehlLocal, bool>> filterFunc) GetMandantFilter(Mandant mandant)
    {
        var currentMandant = ApiEnvironment.GetMandant();
        if (currentMandant is not null && currentMandant.Id == mandant.Id)
        {
            return BuildMandantFilterWithCache(currentMandant);
        }

        return BuildMandantFilter(mandant);
    }

    private (System.Linq.Expressions.Expression<Func<VnBefehlLocal, bool>> Expression, Lazy<Func<VnBefehlLocal, bool>> Predicate) BuildMandantFilterWithCache(Mandant mandant)
    {
        // The cache holds its tenant through a weak reference, so it does not keep the Mandant
        // alive. It counts as a hit only while the target still exists and equals the given
        // Mandant under ==, and otherwise the filter is rebuilt and replaces the cache.
        if (_mandantFilterCache is { } cache)
        {
            if (cache.weakRefMandant.TryGetTarget(out var target) && target == mandant)
                return cache.mandantFilter;
        }

        var filter = BuildMandantFilter(mandant);

        // cache the new filter
        _mandantFilterCache = (new WeakReference<Mandant>(mandant), filter);

        return filter;
    }

    /// <summary>
    /// A local command belongs to the tenant whose door component filter admits its door component.
    /// </summary>
    private (System.Linq.Expressions.Expression<Func<VnBefehlLocal, bool>>, Lazy<Func<VnBefehlLocal, bool>>) BuildMandantFilter(Mandant mandant)
    {
        // The door component manager's tenant expression is reused, so commands follow the same
        // tenant rule as their door components.
        var tuerkomponentenFilter = ApiEnvironment.ResolveService<ITuerkomponentenManager>().GetMandantFilter(mandant).filter;
        // Invoke and Expand are from LinqKit. Expand inlines the door component expression into
        // this lambda, so the query provider sees one plain expression tree.
        System.Linq.Expressions.Expression<Func<VnBefehlLocal, bool>> filter = vb => tuerkomponentenFilter.Invoke(vb.Tuerkomponente);
        filter = filter.Expand();
        // The in-memory predicate is compiled only when the Lazy is first read.
        return (filter, new Lazy<Func<VnBefehlLocal, bool>>(filter.Compile));
    }
    #endregion

    /// <summary>
    /// Only media whose Identmedium reference is not yet loaded are queried. Loading them into the
    /// context lets it attach the navigation to the assignment entries.
    /// </summary>
    private async Task IdentmedienLadenAsync(VnBefehlLocal entity)
    {
        await DbContext.EnsureCollectionLoadedAsync(entity, e => e.Identmedien);
        await IdentmedienLadenAsync(entity.Identmedien.Where(im => !DbContext.Entry(im)
                                                                               .Reference(e => e.Identmedium)
                                                                               .IsLoaded)
                                          .Select(im => im.IdentmediumId)
                                          .ToHashSet());
    }

    /// <summary>
    /// Collections are loaded per entity, then all missing media of the whole list are fetched in
    /// one query, with the HashSet removing shared ids.
    /// </summary>
    private async Task IdentmedienLadenAsync(IReadOnlyList<VnBefehlLocal> entityList)
    {
        foreach (var entity in entityList)
        {
            await DbContext.EnsureCollectionLoadedAsync(entity, e => e.Identmedien);
        }

        await IdentmedienLadenAsync(entityList.SelectMany(e => e.Identmedien)
                                              .Where(im => !DbContext.Entry(im)
                                                                     .Reference(e => e.Identmedium)
                                                                     .IsLoaded)
                                              .Select(im => im.IdentmediumId)
                                              .ToHashSet());
    }

    /// <summary>
    /// An empty id set skips the query.
    /// </summary>
    private async Task IdentmedienLadenAsync(HashSet<long> identmediumIds)
    {
        if (identmediumIds.Count > 0)
            await DbContext.Schliessmedien
                           .Where(im => identmediumIds.Contains(im.Id))
                           .LoadAsync();
    }

    /// <summary>
    /// A null or empty assignment collection means there is nothing to refresh. The Identmedium
    /// navigations read here depend on the preload in the delete hooks.
    /// </summary>
    private async Task TapsAktualisierenAsync(VnBefehlLocal entity)
    {
        var identmedien = entity.Identmedien;
        if (identmedien is not null && identmedien.Count > 0)
        {
            await TapsAktualisierenAsync(identmedien.Select(im => im.Identmedium).AsReadOnlyCollection());
        }
    }

    /// <summary>
    /// TryAdd keeps the first entry per medium id, so a medium assigned to several deleted commands
    /// is refreshed once.
    /// </summary>
    private async Task TapsAktualisierenAsync(IReadOnlyList<VnBefehlLocal> entityList)
    {
        var identmedienDict = new Dictionary<long, Schliessmedium>();
        foreach (var entity in entityList)
        {
            foreach (var identmedium in entity.Identmedien)
            {
                identmedienDict.TryAdd(identmedium.IdentmediumId,
                                       identmedium.Identmedium);
            }
        }

        await TapsAktualisierenAsync(identmedienDict.Values);
    }

    /// <summary>
    /// One worker is created per call, and each medium gets its LokaleVnBefehle down transactions
    /// generated, one medium after another.
    /// </summary>
    private async Task TapsAktualisierenAsync(IReadOnlyCollection<Schliessmedium> identmedien)
    {
        if (identmedien.Count > 0)
        {
            var transaktionenWorker = new TransaktionenWorker(ApiEnvironment);
            foreach (var identmedium in identmedien)
            {
                await transaktionenWorker.ErzeugeVnSchliessmedienTransaktionenAsync(identmedium,
                                                                                    [DownSchliessmediumTransaktionsArt.LokaleVnBefehle],
                                                                                    true);
            }
        }
    }

    /// <summary>
    /// This is the source-generated error log for a response with no matching command. Being
    /// static, it takes the logger as an argument, as the transfer confirmation does with Logger.
    /// </summary>
    [LoggerMessage(LogLevel.Error, "Received response for unknown local VN-command with transaction-id {transactionId} from transponder {lanbenex}")]
    internal static partial void LogResponseForUnknownLocalCommand(ILogger logger, uint lanbenex, uint transactionId);

    /// <summary>
    /// This is the source-generated error log for a response whose result type is unknown, with the
    /// result type passed as text.
    /// </summary>
    [LoggerMessage(LogLevel.Error, "Received response for local VN-command with transaction-id {transactionId} from transponder {lanbenex} with unknown result {resultType}")]
    private partial void LogUnknownResponseForLocalCommand(uint lanbenex, uint transactionId, string resultType);
}
