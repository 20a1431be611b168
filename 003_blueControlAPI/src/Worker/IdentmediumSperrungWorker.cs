/*
 * Locks and unlocks a locking medium, both normally and after a viral lock. The normal lock and
 * unlock follow one path: optionally open a transaction, lock or unlock the permissions through
 * the permissions manager, copy the returned lock status onto the medium, save it, log the action,
 * push the medium to the online door components of the affected actors, then commit. The viral
 * unlock also reads the physical medium, gives it a new WH id and Zusatzkennung, reprograms and
 * rewrites it, and reports three progress steps to an optional callback. Every save goes through
 * one helper that briefly sets the media manager's shared skip-transaction flag and then restores
 * it.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.LizenzDTO;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Progress;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Localization;
using System.Globalization;

namespace blueControlAPI.Worker;

public class IdentmediumSperrungWorker : IIdentmediumSperrungWorker
{
    private IApiEnvironment _apiEnvironment;
    private readonly ISchliessmedienAktionenManager _aktionenManager;
    private readonly IBenutzerManager _benutzerManager;
    private readonly IBerechtigungenManager _berechtigungenManager;
    private readonly ICommSchliessmedienWorker _commSchliessmedienWorker;
    private readonly ISchliessmedienManager _identmedienManager;
    private readonly TimeProvider _timeProvider;
    private readonly IVnBefehleGlobalManager _vnBefehleGlobalManager;

    /// <summary>
    /// Resolves the long-lived managers once from the environment. Licence, firmware, transaction,
    /// interval and change services are resolved only inside the methods that need them.
    /// </summary>
    public IdentmediumSperrungWorker(IApiEnvironment apiEnvironment)
    {
        _apiEnvironment = apiEnvironment;
        _aktionenManager = _apiEnvironment.ResolveService<ISchliessmedienAktionenManager>();
        _benutzerManager = _apiEnvironment.ResolveService<IBenutzerManager>();
        _berechtigungenManager = _apiEnvironment.ResolveService<IBerechtigungenManager>();
        _commSchliessmedienWorker = _apiEnvironment.ResolveService<ICommSchliessmedienWorker>();
        _identmedienManager = _apiEnvironment.ResolveService<ISchliessmedienManager>();
        _timeProvider = _apiEnvironment.ResolveService<TimeProvider>();
        _vnBefehleGlobalManager = _apiEnvironment.ResolveService<IVnBefehleGlobalManager>();
    }

    #region Public methods

    /// <summary>
    /// Locks a medium's permissions for the given doors; a null tuerIds is passed on as an empty
    /// list. With withTransaction false, the changes join whatever transaction the caller holds.
    /// </summary>
    public async Task SperrenAsync(Schliessmedium identmedium, List<long> tuerIds, bool direct, IBlueControlPrincipal principal, bool incrementIdentmediumAId = true, bool withTransaction = true)
    {
        // A direct lock is refused for a Basic or Unknown base licence, before any database work
        // starts.
        if (direct && (await _apiEnvironment.ResolveService<ILizenzenManager>().GetBasislizenzAsync() is Basislizenzen.Basic or Basislizenzen.Unknown))
        {
            throw new SchliessmediumDirectLockingNotAllowed();
        }
        // A medium that is viral locked (ViralGesperrt set) may be locked again, so only the
        // other locks count as already locked.
        if (identmedium is not null && identmedium.Gesperrt && identmedium.ViralGesperrt == null)
        {
            throw new SchliessmediumIsAlreadyLocked();
        }
        // The transaction may be null, in which case nothing is committed here. With await using,
        // an exception thrown before CommitAsync disposes the transaction uncommitted.
        await using IDbContextTransaction? transaction = await _apiEnvironment.DbContext.BeginTransactionIfNeededAsync(withTransaction);
        // The permissions manager returns both the permissions it changed and the lock status that
        // results. The status is stored on the medium exactly as returned.
        var (berechtigungen, sperrstatus) = await _berechtigungenManager.SchliessmediumBerechtigungenSperrenAsync(identmedium.Id, identmedium.General, tuerIds ?? [], principal);
        identmedium.Gesperrt = true;
        identmedium.Sperrstatus = sperrstatus;
        // A new AId is drawn only for media with Aufbuchung, and only when the caller has not
        // turned the increment off.
        if (incrementIdentmediumAId && identmedium.Aufbuchung)
        {
            identmedium.AId = _identmedienManager.GetNextSchliessmediumAId(identmedium);
        }
        // The medium is saved before the log entry and the push, so both happen inside the same
        // transaction once the state has been written.
        await UpdateIdentmediumSkippingTransactionCreationAsync(identmedium, principal);
        await _aktionenManager.LogAktionAsync(SchliessmediumAktionDTO.Type.Locked, identmedium.Id, principal: principal);
        // Only door components whose actor appears among the changed permissions are addressed;
        // the HashSet removes repeated actor ids.
        await _identmedienManager.SendIdentmediumToRelevantOnlineTuerkomponentenAsync(identmedium, identmedium.Aufbuchung, berechtigungen.Select(b => b.AktorId).ToHashSet());
        if (transaction is not null)
        {
            await transaction.CommitAsync();
        }
    }

    /// <summary>
    /// Reverses a normal lock. A viral lock is refused here and has to go through
    /// ViralEntsperrenAsync, which also reprograms the medium.
    /// </summary>
    public async Task EntsperrenAsync(Schliessmedium identmedium, bool withRights, IBlueControlPrincipal principal, bool withTransaction = true)
    {
        if (!identmedium.Gesperrt)
        {
            throw new SchliessmediumIsNotLocked();
        }
        if (SchliessmedienManager.IstViralGesperrt(identmedium))
        {
            throw new IdentmediumIsLockedViral();
        }
        await using IDbContextTransaction? transaction = await _apiEnvironment.DbContext.BeginTransactionIfNeededAsync(withTransaction);
        var (berechtigungen, sperrstatus) = await _berechtigungenManager.SchliessmediumBerechtigungenEntsperrenAsync(
            identmedium, false, withRights, principal);
        identmedium.Sperrstatus = sperrstatus;
        // Gesperrt is cleared only when the returned status is NichtGesperrt. Any other status
        // leaves the medium flagged as locked while the new status is still stored.
        if (sperrstatus == BerechtigungsSperrStatus.NichtGesperrt)
        {
            identmedium.Gesperrt = false;
        }
        // Unlike SperrenAsync, the AId always advances here for Aufbuchung media, with no opt-out
        // flag.
        if (identmedium.Aufbuchung)
        {
            identmedium.AId = _identmedienManager.GetNextSchliessmediumAId(identmedium);
        }
        await UpdateIdentmediumSkippingTransactionCreationAsync(identmedium, principal);
        await _aktionenManager.LogAktionAsync(SchliessmediumAktionDTO.Type.Unlocked, identmedium.Id, principal: principal);
        await _identmedienManager.SendIdentmediumToRelevantOnlineTuerkomponentenAsync(identmedium, identmedium.Aufbuchung, berechtigungen.Select(b => b.AktorId).ToHashSet());
        if (transaction is not null)
        {
            await transaction.CommitAsync();
        }
    }

    /// <summary>
    /// Hands the viral lock to the global command manager and returns the command it adds or finds.
    /// This method does not change the medium itself.
    /// </summary>
    public async Task<VnBefehlGlobal?> ViralSperrenAsync(Schliessmedium identmedium, DateTime validUntil, IBlueControlPrincipal principal,
        bool withTransaction = true)
    {
        var befehl = await _vnBefehleGlobalManager.AddOrGetViraleSperrungAsync(identmedium, validUntil, principal, withTransaction);

        return befehl;
    }

    /// <summary>
    /// Lifts a viral lock by working on the physical medium. Progress goes to the optional
    /// callback: step 0 for reading, 1 for unlocking, 2 for synchronising, then finished.
    /// </summary>
    public async Task ViralEntsperrenAsync(Schliessmedium identmedium, IBlueControlPrincipal principal, Func<ProgressStep, Task>? onProgressStep = null)
    {
        if (!SchliessmedienManager.IstViralGesperrt(identmedium))
        {
            throw new IdentmediumIsNotLockedViral();
        }
        // The user record is required because every communication call below takes the Benutzer,
        // not just the principal.
        Benutzer benutzer = await _benutzerManager.GetByIdAsync(principal.UserId) ?? throw new UserNotExist();
        // TotalSteps 3 matches the three advances: two ClearSubProgressAdvancingProgressBy calls of 1
        // and the final finish.
        var progressStep = new ProgressStep(
            TotalSteps: 3,
            CurrentStep: 0,
            Message: _apiEnvironment.Loc[L10n.ProgressSteps.IdentmediumAuslesen]);
        // Reports step 0 before the medium is read.
        await SendProgressAsync(progressStep, onProgressStep);
        // pg-comm
        var (schliessmedium, akkuzustandData) = await _commSchliessmedienWorker.ReadSchliessmediumAsync(benutzer, principal.UserSessionId,
            false, true, (uint)identmedium.LanbeNex);

        // The medium that was read must carry the stored LanbeNex; otherwise the method stops
        // before changing any data.
        if (schliessmedium.LanbeNex != identmedium.LanbeNex)
        {
            throw new PgComSchliessmediumWrongId();
        }
        // das Medium kommt neu und bekommt eine neue whSchliessmediumId und Zk
        int whSchliessmediumId = await _identmedienManager.ClaimNextFremdidentmediumWhSchliessmediumIdAsync(principal, true);
        // The old id and Zusatzkennung are kept for two uses: the medium is still addressed by
        // them while it is reprogrammed, and FinishProcessAsync looks up the viral command by the
        // old id.
        int oldWhSchliessmediumId = identmedium.WHSchliessmediumId;
        string oldZusatzkennung = identmedium.Zusatzkennung;
        // The old id is appended to the history list, so earlier ids stay on record.
        identmedium.WHSchliessmediumIdsAlt.Add(oldWhSchliessmediumId);
        identmedium.WHSchliessmediumId = whSchliessmediumId;
        // The Zusatzkennung is 1,000,000 plus the new id, so id 42 gives "1000042".
        // InvariantCulture keeps culture-specific formatting out of the string.
        identmedium.Zusatzkennung = (1_000_000 + whSchliessmediumId).ToString(CultureInfo.InvariantCulture);
        progressStep.ClearSubProgressAdvancingProgressBy(1, _apiEnvironment.Loc[L10n.ProgressSteps.IdentmediumEntsperren]);
        await SendProgressAsync(progressStep, onProgressStep);
        // Rewrites the medium from its old id pair to the new one that was just assigned.
        await _commSchliessmedienWorker.ReprogramIdentmediumAsync(benutzer, principal.UserSessionId, identmedium.NXPId, identmedium.LanbeNex,
            identmedium.Bauform, oldWhSchliessmediumId, oldZusatzkennung,
            identmedium.WHSchliessmediumId, identmedium.Zusatzkennung);
        if (identmedium.Aufbuchung)
        {
            // für AId = 0 (Nichtübernahme Medium wird "gesperrt") beim Entsperren Eintrag in Transaktionstabelle generieren
            identmedium.AId = 0;
            // Both AId counters are reset together, as the comment above describes.
            identmedium.AIdBuchungen = 0;
        }

        // This save happens before the transaction below is opened, so it is not part of that
        // transaction.
        await UpdateIdentmediumSkippingTransactionCreationAsync(identmedium, principal);

        // A transaction is requested here whatever the caller wants, because ViralEntsperrenAsync
        // takes no withTransaction parameter.
        await using var transaction = await _apiEnvironment.DbContext.BeginTransactionIfNeededAsync(needed: true);
        var (berechtigungen, sperrstatus) = await _berechtigungenManager.SchliessmediumBerechtigungenEntsperrenAsync(
            identmedium, true, true, principal);

        // Without Aufbuchung, the permissions are reopened so they can be transferred again. With
        // Aufbuchung, the validity interval is renewed and open online transactions are closed.
        if (!identmedium.Aufbuchung)
        {
            await BerechtigungenAufZuUebertragenSetzen(identmedium, principal);
            // Transaktionen sind wahrscheinlich noch nicht vorhanden!
        }
        else
        {
            await AufbuchintervallErneuern(identmedium);
            await TransaktionenAbschliessenAsync(identmedium);
        }
        // Clears every lock marker and the stored previous status, stamps the viral unlock time
        // and removes the viral lock date.
        identmedium.Gesperrt = false;
        identmedium.Sperrstatus = BerechtigungsSperrStatus.NichtGesperrt;
        identmedium.SperrstatusAlt = BerechtigungsSperrStatus.NichtGesperrt;
        identmedium.ViralEntsperrt = _timeProvider.GetUtcNow().UtcDateTime;
        identmedium.ViralGesperrt = null;
        if (identmedium.Aufbuchung)
        {
            // already here, so that the next step will set them to 0
            identmedium.AId = 1;
            // AId and AIdBuchungen are set together, matching the reset to 0 earlier.
            identmedium.AIdBuchungen = 1;
        }

        // pg-comm
        progressStep.ClearSubProgressAdvancingProgressBy(1, _apiEnvironment.Loc[L10n.ProgressSteps.IdentmediumSynchronisieren]);
        // Reports step 2 before the medium is written.
        await SendProgressAsync(progressStep, onProgressStep);

        // Writes the updated medium and gets back a battery state, which is used only for active
        // keys.
        AktivschluesselAkkuzustand? akkuzustand = await _commSchliessmedienWorker.WriteSchliessmediumAsync(benutzer, principal.UserSessionId, identmedium,
            false);
        // Saves again after the write, with the values that were just written to the medium.
        await UpdateIdentmediumSkippingTransactionCreationAsync(identmedium, principal);
        if (identmedium.Bauform == SchliessmediumDTO.Bauformen.AktiverSchluessel)
        {
            // Only active keys get the firmware-update check and the battery history.
            await UpdateAktivIdentmediumInfoAsync(identmedium, principal, akkuzustand);
        }

        if (identmedium.Aufbuchung)
        {
            // Pending permissions are finished only on the Aufbuchung path.
            await _berechtigungenManager.FinishPendingIdentmediumPermissionsAsync(identmedium.Id, principal);
        }

        await FinishProcessAsync();

        async Task FinishProcessAsync()
        {
            // The viral lock command was recorded under the old WH id, so it is looked up with
            // that id. It is marked Erfolgreich unless it already is.
            var befehl = await _vnBefehleGlobalManager.GetViraleSperrungAsync(oldWhSchliessmediumId);
            if (befehl is not null &&
                befehl.CommandStatus != VnBefehlStatus.Erfolgreich)
            {
                befehl.CommandStatus = VnBefehlStatus.Erfolgreich;
                await _vnBefehleGlobalManager.UpdateAsync(befehl.Id, befehl, true, principal);
            }
            await _aktionenManager.LogAktionAsync(SchliessmediumAktionDTO.Type.Unlocked, identmedium.Id, principal: principal);
            // Unlike the normal paths, this sends false as the second argument instead of the
            // medium's Aufbuchung flag.
            await _identmedienManager.SendIdentmediumToRelevantOnlineTuerkomponentenAsync(identmedium, false, berechtigungen.Select(b => b.AktorId).ToHashSet());

            if (transaction is not null)
            {
                // The commit covers the permission, transaction and medium changes made since the
                // transaction was opened.
                await transaction.CommitAsync();
            }
            // The final progress step is sent only after the commit.
            progressStep.SetFinishedWithMessage(_apiEnvironment.Loc[L10n.abgeschlossen]);
            await SendProgressAsync(progressStep, onProgressStep);
            IAenderungenWorker aenderungenWorker = _apiEnvironment.ResolveService<IAenderungenWorker>();
            // Change listeners are told about the new transaction status only once everything is
            // committed.
            await aenderungenWorker.SendTransactionStatusChangedAsync();
        }
    }

    #endregion

    #region Nonpublic methods
    /// <summary>
    /// Refreshes the firmware-update flag and, when a battery state came back, stores its remaining
    /// capacity and adds a history entry.
    /// </summary>
    private async Task UpdateAktivIdentmediumInfoAsync(Schliessmedium identmedium, IBlueControlPrincipal principal, AktivschluesselAkkuzustand? akkuzustand)
    {
        IFirmwareupdatesManager firmwareupdatesManager = _apiEnvironment.ResolveService<IFirmwareupdatesManager>();
        await firmwareupdatesManager.UpdateAktivIdentmediumFirmwareupdateAvailableAsync(identmedium);

        if (akkuzustand is not null)
        {
            identmedium.AkkuRestkapazitaetProzent = akkuzustand.RestkapazitaetProzent;
            if (!akkuzustand.DateTimeUtc.HasValue)
            {
                // The with-expression makes a copy that carries the current UTC time, so a state
                // without a timestamp still gets a dated history entry.
                akkuzustand = akkuzustand with
                {
                    DateTimeUtc = _timeProvider.GetUtcNow().UtcDateTime
                };
            }
            await _identmedienManager.AddAkkuHistorieAsync(identmedium.Id, akkuzustand, principal);
        }
    }

    /// <summary>
    /// Sets group and single permissions back to Offen and clears StatusAlt. Entries with a default
    /// Berechtigungsart are skipped, and so are single permissions of type BerechtigungGhs.
    /// </summary>
    private async Task BerechtigungenAufZuUebertragenSetzen(Schliessmedium identmedium, IBlueControlPrincipal principal)
    {
        var (gruppenschliessungen, einzelschliessungen) = await _berechtigungenManager.GetIdentmediumBerechtigungenUndZuordnungenAsync(identmedium.Id);
        // The list is sized to the combined count of both sources, which is the most it can hold.
        var permissions = new List<Berechtigung>(gruppenschliessungen.Count + einzelschliessungen.Count);
        foreach (var berechtigung in gruppenschliessungen.Where(b => b.Berechtigungsart != default))
        {
            berechtigung.Status = BerechtigungsStatus.Offen;
            berechtigung.StatusAlt = null;
            permissions.Add(berechtigung);
        }
        foreach (var berechtigung in einzelschliessungen.Where(b => b.Berechtigungsart != default && b.Berechtigungsart is not BerechtigungsArtEinzelschliessung.BerechtigungGhs))
        {
            berechtigung.Status = BerechtigungsStatus.Offen;
            berechtigung.StatusAlt = null;
            permissions.Add(berechtigung);
        }
        // The update call is skipped when no permission qualifies.
        if (permissions.Count > 0)
        {
            await _berechtigungenManager.UpdateRangeAsync(permissions, false, principal);
        }
    }

    /// <summary>
    /// Marks this medium's transactions in any of the five online states as Abgeschlossen and
    /// stamps the time of closing. Only transactions whose Aid is at most the medium's current AId
    /// are selected, so the result depends on when this is called relative to AId changes.
    /// </summary>
    private async Task TransaktionenAbschliessenAsync(Schliessmedium identmedium)
    {
        ITransaktionenManager transaktionenManager = _apiEnvironment.ResolveService<ITransaktionenManager>();
        var aenderungenTransaktionen =
            await _apiEnvironment.DbContext.Transaktionen
                .Where(t =>
                    t.SchliessmediumId == identmedium.Id &&
                    t.Aid <= identmedium.AId &&
                    (t.Transaktionsstatus == TransaktionsStatus.OnlineFreigegeben ||
                    t.Transaktionsstatus == TransaktionsStatus.OnlineInUebertragung ||
                    t.Transaktionsstatus == TransaktionsStatus.OnlineUebertragungAbgeschlossen ||
                    t.Transaktionsstatus == TransaktionsStatus.OnlineDatenKorrupt ||
                    t.Transaktionsstatus == TransaktionsStatus.OnlineFehler))
                .ToListAsync();
        foreach (Transaktion? transaktion in aenderungenTransaktionen)
        {
            transaktion.Transaktionsstatus = TransaktionsStatus.Abgeschlossen;
            transaktion.Zeitpunktabschluss = _timeProvider.GetUtcNow().UtcDateTime;
        }
        // The closed transactions are saved under the system user principal, not under the
        // caller's.
        await transaktionenManager.UpdateRangeAsync(aenderungenTransaktionen, true, _apiEnvironment.GetSystemUserPrincipal());
    }

    /// <summary>
    /// Does nothing unless the medium has an interval id and that interval is found. If it is
    /// found, the medium's validity is reset from it.
    /// </summary>
    private async Task AufbuchintervallErneuern(Schliessmedium identmedium)
    {
        if (identmedium.AufbuchintervallId is { } aufbuchintervallId)
        {
            IAufbuchIntervalleManager aufbuchIntervalleManager = _apiEnvironment.ResolveService<IAufbuchIntervalleManager>();
            var aufbuchintervall = await aufbuchIntervalleManager.GetByIdDtoAsync(aufbuchintervallId);
            if (aufbuchintervall is not null)
            {
                var identmediumHelper = new SchliessmedienHelper(_apiEnvironment);
                identmediumHelper.SetGueltigkeitByAufbuchIntervall(identmedium, aufbuchintervall);
            }
        }
    }

    /// <summary>
    /// Saves the medium while the manager's skip flag is set. The flag lives on the shared manager
    /// instance, so its previous value is captured first.
    /// </summary>
    private async Task UpdateIdentmediumSkippingTransactionCreationAsync(Schliessmedium identmedium, IBlueControlPrincipal principal)
    {
        var oldSkipCreateTransactionsForModificationsInAfterUpdate = _identmedienManager.SkipCreateTransactionsForModificationsInAfterUpdate;
        // WH-Comm handles creation of Transaktion itself, so skipping is needed.
        _identmedienManager.SkipCreateTransactionsForModificationsInAfterUpdate = true;
        try
        {
            await _identmedienManager.UpdateAsync(identmedium.Id, identmedium, false, principal);
        }
        finally
        {
            // Restoring the flag in finally means a failed save cannot leave it set for later uses
            // of the same manager.
            _identmedienManager.SkipCreateTransactionsForModificationsInAfterUpdate = oldSkipCreateTransactionsForModificationsInAfterUpdate;
        }
    }

    /// <summary>
    /// Does nothing when no callback was given, so progress reporting stays optional for callers.
    /// </summary>
    protected static async Task SendProgressAsync(ProgressStep step, Func<ProgressStep, Task>? onProgressStep)
    {
        if (onProgressStep is not null)
        {
            await onProgressStep(step);
        }
    }
    #endregion
}
