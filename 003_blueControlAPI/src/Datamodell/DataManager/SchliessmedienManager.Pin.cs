using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.Datamodell.DataManager;

public partial class SchliessmedienManager : BaseDataManager<Schliessmedium, SchliessmediumGetDTO, SchliessmediumDTO>, ISchliessmedienManager
{
    /// <summary>
    /// Fills the given dictionary in place and returns the same instance, so callers can chain or
    /// reuse it.
    /// </summary>
    private Dictionary<long, GlobalEnums.TransaktionsStatus> GetVnStatuses(Dictionary<long, GlobalEnums.TransaktionsStatus> statuses,
                                                                  System.Linq.Expressions.Expression<Func<Transaktion, bool>> predicate)
    {
        IQueryable<Transaktion> vnQueryable = GetVnStatusQueryable(predicate);

        // Distinct keeps only one row per medium and status pair, since the prioritization depends
        // only on which statuses occur, not how often.
        var vnStatusesRaw = vnQueryable
                                .Select(t => new
                                {
                                    SchliessmediumId = t.SchliessmediumId!.Value,
                                    t.Transaktionsstatus
                                })
                                .Distinct();

        // ToLookup enumerates the query here, synchronously; the async variant below materializes
        // with SafeToListAsync before grouping.
        ILookup<long, GlobalEnums.TransaktionsStatus> grouped = vnStatusesRaw.ToLookup(i => i.SchliessmediumId, i => i.Transaktionsstatus);
        foreach (var group in grouped)
        {
            // Overwrites any status already present for this medium; media without matching
            // transactions keep the value the caller put in the dictionary.
            statuses[group.Key] = GetPrioritizedVnStatus(group);
        }

        return statuses;
    }

    private async Task<Dictionary<long, GlobalEnums.TransaktionsStatus>> GetVnStatusesAsync(Dictionary<long, GlobalEnums.TransaktionsStatus> statuses,
                                                                                   System.Linq.Expressions.Expression<Func<Transaktion, bool>> predicate)
    {
        IQueryable<Transaktion> vnQueryable = GetVnStatusQueryable(predicate);

        var vnStatusesRaw = vnQueryable
                                .Select(t => new
                                {
                                    SchliessmediumId = t.SchliessmediumId!.Value,
                                    t.Transaktionsstatus
                                })
                                .Distinct();

        // Materializes asynchronously before grouping, so grouping runs in memory instead of
        // blocking on the query.
        var rawStatuses = await vnStatusesRaw.SafeToListAsync();

        ILookup<long, GlobalEnums.TransaktionsStatus> grouped = rawStatuses.ToLookup(i => i.SchliessmediumId, i => i.Transaktionsstatus);
        foreach (var group in grouped)
        {
            statuses[group.Key] = GetPrioritizedVnStatus(group);
        }

        return statuses;
    }


    internal GlobalEnums.TransaktionsStatus GetPrioritizedVnStatus(IEnumerable<GlobalEnums.TransaktionsStatus> transaktionsStatus)
    {
        // Folds all statuses of one medium into one. The seed Abgeschlossen is returned as is for
        // an empty sequence. Once the result is OnlineUebertragungAbgeschlossen it stays there,
        // and OnlineFehler is reported as OnlineUebertragungAbgeschlossen. Waiting states yield
        // OnlineFreigegeben unless a later completed/error status overrides it. Example:
        // [WarteAufNachtransaktion, OnlineFehler] gives OnlineUebertragungAbgeschlossen, and
        // [WarteAufVnStatusbestaetigung] alone gives OnlineFreigegeben.
        return transaktionsStatus.Aggregate(GlobalEnums.TransaktionsStatus.Abgeschlossen, (result, next) => result switch
        {
            GlobalEnums.TransaktionsStatus.OnlineUebertragungAbgeschlossen or GlobalEnums.TransaktionsStatus.OnlineFehler => GlobalEnums.TransaktionsStatus.OnlineUebertragungAbgeschlossen,
            _ => next switch
            {
                GlobalEnums.TransaktionsStatus.OnlineUebertragungAbgeschlossen or GlobalEnums.TransaktionsStatus.OnlineFehler => GlobalEnums.TransaktionsStatus.OnlineUebertragungAbgeschlossen,
                GlobalEnums.TransaktionsStatus.WarteAufVnStatusbestaetigung or GlobalEnums.TransaktionsStatus.WarteAufNachtransaktion => GlobalEnums.TransaktionsStatus.OnlineFreigegeben,
                _ => result
            }
        });
    }

    private AktivschluesselAkkuzustand? GetLatestBatteryData(long identmediumId)
    {
        // Newest entry by EventErzeugt wins; returns null when the medium has no battery history.
        return DbContext.SchliessmedienAkkuHistorie
            .Where(e => e.SchliessmediumId == identmediumId)
            .OrderByDescending(e => e.EventErzeugt)
            .Select(it => new AktivschluesselAkkuzustand(it.EventErzeugt, it.RestkapazitaetProzent, it.LadungNiedrig, it.Ladezyklen))
            .FirstOrDefault();
    }

    private async Task<AktivschluesselAkkuzustand?> GetLatestBatteryDataAsync(long identmediumId)
    {
        return await DbContext.SchliessmedienAkkuHistorie
            .Where(e => e.SchliessmediumId == identmediumId)
            .OrderByDescending(e => e.EventErzeugt)
            .Select(it => new AktivschluesselAkkuzustand(it.EventErzeugt, it.RestkapazitaetProzent, it.LadungNiedrig, it.Ladezyklen))
            .FirstOrDefaultAsync();
    }

    private IQueryable<Event> GetAccessEventsQueryable(SchliessmediumGetDTO dto)
    {
        // Access events count only for TapEvents with code 11, or Access with code 1 or 4; the &&
        // binds tighter than ||, so each EventId is paired with its own codes.
        return DbContext.Events.Where(ev => ev.SchliessmediumId == dto.Id
                                         && ev.EventCategory == EventCategory.Access
                                         && (ev.EventId == EventId.TapEvents && (ev.EventCode == 11 || ev.EventCode == 11)
                                          || ev.EventId == EventId.Access && (ev.EventCode == 1 || ev.EventCode == 4)));
    }

    private IQueryable<Event> GetSuccessBookupDataEventsQueryable(SchliessmediumGetDTO dto)
    {
        // Only BookUp events of type TapEvents with code 5 are treated as a successful bookup.
        return DbContext.Events.Where(ev => ev.SchliessmediumId == dto.Id
                                         && ev.EventCategory == EventCategory.BookUp
                                         && ev.EventId == EventId.TapEvents && ev.EventCode == 5);
    }

    private async Task SendIdentmedienToOnlineTuerkomponentenAsync(IReadOnlyCollection<Schliessmedium> identmedien,
                                                                   IReadOnlyList<Tuerkomponente> tuerkomponenten,
                                                                   IReadOnlySet<long> zkzIds,
                                                                   bool transaktionErstNachAufbuchungAbschliessen = false)
    {
        TransaktionenWorker transaktionenWorker = new TransaktionenWorker(ApiEnvironment);

        //Erzeuge SMKT-Transaktionen für Aufbuchleser
        await transaktionenWorker.ErzeugeStammdatenTransaktionAsync(tuerkomponenten.Where(TuerkomponentenManager.IsAufbuchleser).ToList(),
                                                                    identmedien,
                                                                    !transaktionErstNachAufbuchungAbschliessen);

        //Erzeuge SMAT-Transaktionen für alle gewünschten ZKZ's
        List<Transaktion> transaktionenZkzSmat = await transaktionenWorker.BuildDownSchliessmediumKomplettTransactionsForZkzsAsync(zkzIds.AsReadOnlySet(), identmedien);

        // Nothing is released or stored when no ZKZ transactions were built, which also avoids
        // resolving the manager needlessly.
        if (transaktionenZkzSmat.Count > 0)
        {
            // Transactions are released before they are stored, so they are persisted already in
            // released state.
            TransaktionenWorker.TransaktionFreigeben(transaktionenZkzSmat);

            ITransaktionenManager transaktionenManager = ApiEnvironment.ResolveService<ITransaktionenManager>();

            await transaktionenManager.AddRangeAsync(transaktionenZkzSmat,
                                                     ApiEnvironment.GetUserPrincipal(),
                                                     false);
        }
    }

    private async Task SendIdentmediumToAllActiveEmaAufbuchleserAsync(Schliessmedium identmedium)
    {
        ITuerkomponentenManager tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();

        var aufbuchleser = await tuerkomponentenManager.GetAktiveEmaAufbuchleserMitKommunikationsgeraet().ToListAsync();

        // Without active readers there is nothing to send, so no worker is created.
        if (aufbuchleser.Count < 1) return;

        TransaktionenWorker transaktionenWorker = new TransaktionenWorker(ApiEnvironment);

        foreach (Tuerkomponente tuerkomponente in aufbuchleser)
        {
            // One transaction call per reader, each with a single-element id array.
            await transaktionenWorker.ErzeugeStammdatenTransaktionAsync(new[] { tuerkomponente.Id }, identmedium, true);
        }
    }

    /// <summary>
    /// Requests a PIN-reset for all available identification media.
    /// </summary>
    public async Task ResetAllPinsAsync()
    {
        // Loads every medium into memory regardless of PIN settings, so the cost grows with the
        // total number of media.
        var identMedia = await DbContext.Schliessmedien.ToListAsync();

        foreach (var identMedium in identMedia)
            identMedium.PinResetRequested = true;

        // Runs as the system user, since this is a bulk action not tied to one requesting user.
        await UpdateRangeAsync(identMedia, false, ApiEnvironment.GetSystemUserPrincipal(), true);
    }

    /// <summary>
    /// Requests a PIN-reset for <paramref name="identificationMedium"/>.
    /// </summary>
    /// <param name="identificationMedium">The identification medium for which to request the PIN-reset.</param>
    /// <param name="triggeringUser">The user that issued the PIN-reset request.</param>
    public async Task PinResetAsync(Schliessmedium identificationMedium, IBlueControlPrincipal triggeringUser)
    {
        identificationMedium.PinResetRequested = true;

        // Setting the flag alone triggers the hash/salt reset in the pre-update hook, because it
        // changes from false to true there. triggeringUser is not used; the current request
        // principal is passed instead.
        await UpdateAsync(identificationMedium.Id, identificationMedium, false, ApiEnvironment.GetUserPrincipal(), true);
    }

    /// <summary>
    /// Sets a new PIN (given as hashes and salt, each as <see cref="ReadOnlyMemory{T}"/> of bytes) for <paramref name="identificationMedium"/> and updates the entity.
    /// </summary>
    /// <param name="identificationMedium">The identification medium for which to set a new PIN.</param>
    /// <param name="primaryPinHash">A <see cref="byte"/> collecton containing the hash of the primary PIN.</param>
    /// <param name="silentAlarmPinHash">A <see cref="byte"/> collecton containing the hash of the inverted PIN (silent alarm).</param>
    /// <param name="salt">A <see cref="byte"/> collection containing the salt used to calculate the hashes.</param>
    public async Task SetNewPinAsync(Schliessmedium identificationMedium, ReadOnlyMemory<byte> primaryPinHash, ReadOnlyMemory<byte> silentAlarmPinHash, ReadOnlyMemory<byte> salt)
    {
        // ToArray copies the buffers, so the entity holds its own arrays independent of the
        // caller's memory.
        identificationMedium.PinPrimaryHash = primaryPinHash.ToArray();
        identificationMedium.PinSilentAlarmHash = silentAlarmPinHash.ToArray();
        identificationMedium.PinSalt = salt.ToArray();
        // Clearing the reset flag, attempts and lock together marks the PIN as freshly set and
        // usable.
        identificationMedium.PinResetRequested = false;
        identificationMedium.PinCodeAttempts = 0;
        identificationMedium.PinCodeLocked = false;

        await UpdateAsync(identificationMedium.Id, identificationMedium, false, ApiEnvironment.GetSystemUserPrincipal(), true);
    }

    /// <summary>
    /// Locks the PIN-code for <paramref name="identificationMedium"/> due to too many failed attempts and updates the entity.
    /// </summary>
    /// <param name="identificationMedium">The identification medium which had too many failed attempts to enter the PIN.</param>
    public async Task LockPinCodeAsync(Schliessmedium identificationMedium)
    {
        identificationMedium.PinCodeLocked = true;

        await UpdateAsync(identificationMedium.Id, identificationMedium, false, ApiEnvironment.GetSystemUserPrincipal(), true);
    }

    /// <summary>
    /// Increases the counter of failed PIN entry attempts for <paramref name="identificationMedium"/> by one and updates the entity.
    /// </summary>
    /// <param name="identificationMedium">The identification medium whose PIN attempts to increase.</param>
    public async Task IncreasePinCodeAttemptCounterAsync(Schliessmedium identificationMedium)
    {
        // No upper limit is checked here; locking is done separately through LockPinCodeAsync.
        identificationMedium.PinCodeAttempts += 1;

        await UpdateAsync(identificationMedium.Id, identificationMedium, false, ApiEnvironment.GetSystemUserPrincipal(), true);
    }

    /// <summary>
    /// Resets the failed counter for <paramref name="identMedium"/> if it is not locked.
    /// </summary>
    /// <param name="identMedium">The <see cref="Schliessmedium"/> whose PIN attempt counter should be reset.</param>
    public async ValueTask ResetPinAttemptsAsync(Schliessmedium identMedium)
    {
        // A locked PIN keeps its counter, so only a PIN reset or a new PIN clears it.
        if (identMedium.PinCodeLocked)
        {
            Logger.LogWarning("Pin code attempt counter reset requested but pin code is locked for identification medium with ID {Id}", identMedium.Id);
        }
        else
        {
            identMedium.PinCodeAttempts = 0;
            await UpdateAsync(identMedium.Id, identMedium, false, ApiEnvironment.GetSystemUserPrincipal(), true);
        }
    }

    /// <summary>
    /// Gets all <see cref="Schliessmedium"/> whose PIN-protection setting <see cref="Schliessmedium.UsePinCode"/> is switched on.
    /// </summary>
    /// <returns>A <see cref="List{T}"/> containing all <see cref="Schliessmedium"/> with PIN-protection activated.</returns>
    public async Task<List<Schliessmedium>> GetAllIdentificationMediaWithPinActiveAsync()
    {
        return await DbContext.Schliessmedien.Where(id => id.UsePinCode)
                                             .ToListAsync();
    }

    /// <summary>
    /// Resets this identification medium's stored PIN-code (hashes and salt set to 16 zero bytes; attempt counter reset, PIN lock released)
    /// if <see cref="Schliessmedium.PinResetRequested"/> changed from <see langword="false"/> to <see langword="true"/>. A change of <see cref="Schliessmedium.UsePinCode"/> requests a PIN-reset.
    /// </summary>
    /// <param name="changedEntity">The <see cref="Schliessmedium"/> which was changed.</param>
    /// <param name="originalEntity">The original entity from the database.</param>
    /// <param name="changingUser">The user who made the change.</param>
    private void ChangeEntityBeforeUpdateAsync_DetectAndResetPin(Schliessmedium changedEntity, Schliessmedium originalEntity, IBlueControlPrincipal changingUser)
    {
        // Toggling PIN use in either direction forces a reset, so a PIN set earlier never applies
        // after re-enabling.
        if (changedEntity.UsePinCode != originalEntity.UsePinCode)
            changedEntity.PinResetRequested = true;

        // Update: Reset hash and salt if PIN-reset was requested

        if (originalEntity.PinResetRequested == false && changedEntity.PinResetRequested == true)
        {
            // Each field gets a new 16-byte array filled with zeros.
            changedEntity.PinPrimaryHash = new byte[16];
            changedEntity.PinSilentAlarmHash = new byte[16];
            changedEntity.PinSalt = new byte[16];
            changedEntity.PinCodeAttempts = 0;
            changedEntity.PinCodeLocked = false;
        }

        // Checked after the reset above, so a reset itself counts as a change and is attributed to
        // the changing user with the current UTC time.
        if (PinPropertiesChanged(changedEntity, originalEntity))
        {
            changedEntity.PinCodeChangedBy = changingUser.UserId;
            changedEntity.PinCodeChanged = _timeProvider.GetUtcNow().UtcDateTime;
        }
    }

    private static bool PinPropertiesChanged(Schliessmedium changedEntity, Schliessmedium originalEntity)
    {
        // Hashes are compared by content, not by reference, so new arrays with equal bytes do not
        // count as changed.
        return !originalEntity.PinPrimaryHash.AsSpan().SequenceEqual(changedEntity.PinPrimaryHash) ||
               !originalEntity.PinSilentAlarmHash.AsSpan().SequenceEqual(changedEntity.PinSilentAlarmHash) ||
               !originalEntity.PinSalt.AsSpan().SequenceEqual(changedEntity.PinSalt) ||
               originalEntity.UsePinCode != changedEntity.UsePinCode ||
               originalEntity.PinCodeLocked != changedEntity.PinCodeLocked ||
               originalEntity.PinResetRequested != changedEntity.PinResetRequested;
    }

    private async ValueTask CreatePinTransactionsIfNecessaryAsync(Schliessmedium entityToDb, Schliessmedium oldEntityDb, IBlueControlPrincipal principal)
    {
        // Uses the same change test as the audit stamp, so readers receive master data only when
        // PIN-relevant data actually changed.
        if (!PinPropertiesChanged(entityToDb, oldEntityDb))
            return;

        ITuerkomponentenManager tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
        // Only readers with an active PIN-check assignment receive the updated PIN data.
        var activeAufbuchleserAndOnlineleser = await tuerkomponentenManager.GetAktiveAufbuchleserUndOnlineleserMitAktiverPinPruefungZuordnungInfosAsync();
        if (activeAufbuchleserAndOnlineleser.Count < 1)
            return;

        TransaktionenWorker transaktionenWorker = new TransaktionenWorker(ApiEnvironment);
        await transaktionenWorker.ErzeugeStammdatenTransaktionAsync([.. activeAufbuchleserAndOnlineleser.Select(z => z.TuerkomponenteId)], entityToDb, true);
    }

    /// <summary>
    /// Properties that are excluded from the comparison for uniqueness of <see cref="Schliessmedium"/> in a <see cref="PhysikalischesSchliessmedium"/>.
    /// </summary>
    private static readonly System.Collections.Frozen.FrozenSet<string> ExcludedPropertiesForPhysikalischesSchliessmediumComparison =
        System.Collections.Frozen.FrozenSet.ToFrozenSet<string>(
        [
            nameof(Schliessmedium.GueltigBis),
            nameof(Schliessmedium.GueltigVon)
        ]);

    private string GetBauformString<TQueryParameters, TResult>(SchliessmediumDTO.Bauformen bauform)
        where TQueryParameters : SchliessmediumDTO.ListQueryParameters
        where TResult : SchliessmediumGetDTO =>
        SchliessmediumDTO.BauformUebersetzen(bauform, ApiEnvironment.Loc);
}
