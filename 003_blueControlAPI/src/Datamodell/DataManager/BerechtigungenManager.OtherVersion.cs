/*
 * Berechtigungen are closed for a key medium, door components are checked for locks, lockage data
 * is gathered for a medium, and rights are saved with a deferred group status update.
 * OpenIdentMedium and GetNonClosedBerechtigungen use the same filter: a right is kept when it is
 * not Vergessen and none of its transactions has a status other than Ausführung_erfolgreich or
 * Status_nicht_lesbar. SaveChangesAsync sets the shared CollectGroupsForStatusUpdate flag while
 * saving, and the outermost call then flushes the collected group statuses.
 * UpdateStatusGruppenZuordnungAsync runs its save through that path and then calls ClearData.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public partial class BerechtigungenManager : BaseDataManager<Berechtigung, BerechtigungDTO>, IBerechtigungenManager
{
    #region IdentMedien Open/Close Operations

    /// <summary>
    /// If the medium has no matching rights, the group assignment status is updated for that medium
    /// alone. Otherwise each matching right is set to Abgeschlossen and saved in one range update.
    /// </summary>
    public async Task OpenIdentMedium(long identmediumId, IBlueControlPrincipal principal)
    {
        var berechtigungenManager =
            ApiEnvironment.ResolveService<IBerechtigungenManager>();

        List<Einzelschliessung> berechtigungen =
            DbContext.Einzelschliessungen
                .Where(berechtigung =>
                    berechtigung.SchliessmediumId == identmediumId &&
                    berechtigung.Status != BerechtigungsStatus.Vergessen &&
                    !(
                        (DbContext.Transaktionen.Any(transaktion =>
                            transaktion.BerechtigungId ==
                                berechtigung.Id &&
                            (transaktion.Transaktionsstatus != TransaktionsStatus.Ausführung_erfolgreich &&
                                transaktion.Transaktionsstatus != TransaktionsStatus.Status_nicht_lesbar)))
                    ))
                .ToList();

        if (berechtigungen.Count < 1)
        {
            // The first two sets are empty, so only the medium id in the third set drives this
            // update.
            await berechtigungenManager.UpdateStatusGruppenZuordnungAsync(new(), new(), new() { identmediumId },
                principal);
        }
        else
        {
            foreach (var berechtigung in berechtigungen)
            {
                berechtigung.Status = BerechtigungsStatus.Abgeschlossen;
            }

            await berechtigungenManager.UpdateRangeAsync(berechtigungen, principal: principal);
        }
    }

    #endregion IdentMedien Open/Close Operations

    #region Tuerkomponente Lockage

    /// <summary>
    /// The component is looked up through the batch overload. If it is not found, the indexer
    /// throws KeyNotFoundException, because the batch result has no entry for it.
    /// </summary>
    public async Task<bool> GetTuerkomponenteLockageAsync(long tuerkomponenteId)
    {
        var tuerkomponenteStatusInfoDtosDictionary =
            await GetTuerkomponenteLockageAsync(new HashSet<long> { tuerkomponenteId });

        return tuerkomponenteStatusInfoDtosDictionary[tuerkomponenteId];
    }

    public async Task<Dictionary<long, bool>> GetTuerkomponenteLockageAsync(
        HashSet<long> tuerkomponenteIds)
    {
        var tuerNodeStatusDictionary = new Dictionary<long, bool>();

        var tuerkomponenten =
            await _tuerkomponentenManager.GetByIdRangeAsync(tuerkomponenteIds);

        foreach (var tuerkomponente in tuerkomponenten)
        {
            // Null entries returned by the lookup are skipped, so the result can hold fewer keys
            // than were requested.
            if (tuerkomponente is null)
            {
                continue;
            }

            bool isLocked = tuerkomponente.IsLocked;

            tuerNodeStatusDictionary[tuerkomponente.Id] = isLocked;
        }

        return tuerNodeStatusDictionary;
    }

    /// <summary>
    /// Same filter as in OpenIdentMedium, returning every matching right of every key medium.
    /// </summary>
    public IQueryable<Einzelschliessung> GetNonClosedBerechtigungen()
    {
        // The query is deferred and not run here, so callers can add filters such as a medium id
        // before it runs in the database.
        return DbContext.Berechtigungen.OfType<Einzelschliessung>()
            .Where(berechtigung =>
                berechtigung.Status != BerechtigungsStatus.Vergessen &&
                !(
                    (DbContext.Transaktionen.Any(transaktion =>
                        transaktion.BerechtigungId == berechtigung.Id &&
                        (transaktion.Transaktionsstatus != TransaktionsStatus.Ausführung_erfolgreich &&
                         transaktion.Transaktionsstatus != TransaktionsStatus.Status_nicht_lesbar)))
                ));
    }

    /// <summary>
    /// Only rights that pass the non-closed filter are considered. With tuerIds set, a right is
    /// kept when its door component is in the list, and the status stays Offen. With tuerIds null,
    /// only rights with no door component are kept, and each one folds NichtAngewandt into the
    /// status. Rights that match neither case are dropped.
    /// </summary>
    public async Task<(List<EinzelschliessungDTO> berechtigungsDtos, BerechtigungsSperrStatus lockageStatus)>
        GetLockageInformationenAsync(List<long> tuerIds,
            long
                schliessmediumId, bool general, IBlueControlPrincipal principal)
    {
        // An unknown schliessmediumId throws here before any rights are loaded.
        var identMedium =
            await DbContext.Schliessmedien
                .FirstOrDefaultAsync(schliessmedium => schliessmedium.Id == schliessmediumId) ??
            throw new UnexpectedNullReferenceException(nameof(GetLockageInformationenAsync));

        // This list holds every non-closed right of the medium.
        var allValidEinzelschliessungen =
            await GetNonClosedBerechtigungen()
                .Where(berechtigung => berechtigung.SchliessmediumId == identMedium.Id)
                .ToListAsync();

        var berechtigungsDtos = new List<EinzelschliessungDTO>();

        BerechtigungsSperrStatus tuerkomponentenSperrstatus =
            BerechtigungsSperrStatus.Offen;

        foreach (var einzelschliessung in allValidEinzelschliessungen)
        {
            // The cast is safe because of the null check just before it. When tuerIds is null,
            // rights tied to a door component fall through both branches and are not returned.
            if (tuerIds is not null && einzelschliessung.TuerkomponenteId is not null &&
                tuerIds.Contains((long)einzelschliessung.TuerkomponenteId))
            {
                berechtigungsDtos.Add(_mapper.Map<EinzelschliessungDTO>(einzelschliessung));
            }
            else if (tuerIds is null && einzelschliessung.TuerkomponenteId is null)
            {
                berechtigungsDtos.Add(_mapper.Map<EinzelschliessungDTO>(einzelschliessung));

                tuerkomponentenSperrstatus =
                    tuerkomponentenSperrstatus.KombiniereSperrStatus(BerechtigungsSperrStatus
                        .NichtAngewandt);
            }
        }

        return (berechtigungsDtos, tuerkomponentenSperrstatus);
    }

    #endregion Tuerkomponente Lockage

    /// <summary>
    /// A transaction is opened only when withTransaction asks for one. If it is null, the save runs
    /// in whatever context the caller provides.
    /// </summary>
    public async Task SaveChangesAsync(
        IReadOnlyCollection<Berechtigung> entityList,
        bool withTransaction, bool specialFlag, IBlueControlPrincipal principal)
    {
        await using var transaction = await BeginTransactionIfNeededAsync(withTransaction);

        // The caller's flag value is kept, so a nested call can tell that an outer call will flush
        // the group statuses.
        var collectGroupsForStatusUpdate = CollectGroupsForStatusUpdate;

        try
        {
            CollectGroupsForStatusUpdate = true;

            await SaveChangesInternalAsync(entityList, specialFlag, principal, false);
        }
        finally
        {
            // Only the outermost call, where the flag was false on entry, runs the group status
            // update. This runs in finally, so it also happens when the save throws.
            if (!collectGroupsForStatusUpdate)
            {
                await UpdateOutstandingGroupStatusAsync(principal, false);
            }

            CollectGroupsForStatusUpdate = collectGroupsForStatusUpdate;
        }

        // The commit follows the finally block, so an exception skips it, and the transaction is
        // disposed without a commit.
        if (transaction is not null)
        {
            await transaction.CommitAsync();
        }
    }

    public async Task UpdateStatusGruppenZuordnungAsync(HashSet<long> gruppenIds,
        IBlueControlPrincipal principal, bool withTransaction)
    {
        var berechtigungenToUpdate = new List<Berechtigung>();

        var groupStatusForBerechtigungDictionary =
            await GatherGroupStatusForBerechtigungsInGroupsAsync(gruppenIds);

        // Only the rights found for the groups are saved. The specialFlag is false, and the save
        // goes through the path that collects the group statuses.
        await SaveChangesAsync(groupStatusForBerechtigungDictionary.Keys.ToList(), withTransaction, false,
            principal);

        // Data held by the manager is cleared after the save.
        ClearData();
    }
}
