using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker.Berechtigungen;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Worker;

public class OnlineleserWorker
{
    /// <summary>
    /// Each manager is wrapped in Lazy so a service is resolved only when a code path actually uses
    /// it.
    /// </summary>
    private readonly Lazy<IAktorenManager> _aktorenManager;
    private readonly Lazy<IBerechtigungenManager> _berechtigungenManager;
    private readonly Lazy<ISchliessmedienManager> _identmedienManager;
    private readonly Lazy<ITransaktionenManager> _transaktionenManager;
    private readonly Lazy<TransaktionenWorker> _transaktionenWorker;
    private readonly Lazy<ITuerkomponentenZeitprofileManager> _tuerkomponentenZeitprofileManager;
    private IApiEnvironment _apiEnvironment;

    public OnlineleserWorker(IApiEnvironment apiEnvironment)
    {
        _apiEnvironment = apiEnvironment;
        _aktorenManager = new Lazy<IAktorenManager>(_apiEnvironment.ResolveService<IAktorenManager>);
        _berechtigungenManager = new Lazy<IBerechtigungenManager>(_apiEnvironment.ResolveService<IBerechtigungenManager>);
        _identmedienManager = new Lazy<ISchliessmedienManager>(_apiEnvironment.ResolveService<ISchliessmedienManager>);
        _tuerkomponentenZeitprofileManager =
            new Lazy<ITuerkomponentenZeitprofileManager>(_apiEnvironment.ResolveService<ITuerkomponentenZeitprofileManager>);
        _transaktionenManager = new Lazy<ITransaktionenManager>(_apiEnvironment.ResolveService<ITransaktionenManager>);
        _transaktionenWorker = new Lazy<TransaktionenWorker>(() => new TransaktionenWorker(_apiEnvironment));
    }

    /// <summary>
    ///     Handles Onlineleser-specific logic when a Tuerkomponente becomes defective:
    ///     - Sets dauerfreigabe to none
    ///     - Creates Transactions
    /// </summary>
    public Task HandleOnlineleserDefektAsync(
        TuerkomponenteDTO tuerkomponenteDto,
        IBlueControlPrincipal principal)
    {
        return HandleOnlineleserDefektOrToDepotAsync(tuerkomponenteDto, deleteBerechtigungen: false, principal);
    }

    /// <summary>
    ///     Handles Onlineleser-specific logic when a Tuerkomponente goes to depot:
    ///     - Deletes all berechtigungen and zeitprofile connections for the Onlineleser
    ///     - Sets dauerfreigabe to none
    ///     - Creates Transactions
    /// </summary>
    public Task HandleOnlineleserToDepotAsync(
        TuerkomponenteDTO tuerkomponenteDto,
        IBlueControlPrincipal principal)
    {
        return HandleOnlineleserDefektOrToDepotAsync(tuerkomponenteDto, deleteBerechtigungen: true, principal);
    }

    /// <summary>
    ///     Handles Onlineleser-specific logic when a Tuerkomponente become defective or goes to depot (same logic):
    ///     - Optionally deletes all berechtigungen and zeitprofile connections for the Onlineleser
    ///     - Sets dauerfreigabe to none
    ///     - Creates Transactions
    /// </summary>
    private async Task HandleOnlineleserDefektOrToDepotAsync(
        TuerkomponenteDTO tuerkomponenteDto,
        bool deleteBerechtigungen,
        IBlueControlPrincipal principal)
    {
        if (tuerkomponenteDto.Bauform != TuerkomponenteDTO.Bauformen.Onlineleser)
            return;

        Zkz? zkz = null;
        if (tuerkomponenteDto.ZkzId.HasValue)
        {
            var zkzManager = _apiEnvironment.ResolveService<IZkzManager>();
            // A ZkzId that points to no existing Zkz stops the whole operation before anything is
            // changed.
            zkz = await zkzManager.GetByIdAsync(tuerkomponenteDto.ZkzId.Value)
                  ?? throw new ObjectNotFound($"Zkz {tuerkomponenteDto.ZkzId.Value}");

            // Close all Clearance and Status Transactions for Tuerkomponente
            await _transaktionenWorker.Value.CloseAllZkzTransactionsAsync(zkz.Id, tuerkomponenteDto.Id);
        }

        // Beware of present Einzelschliessungen (Spezialb) for identmedia
        HashSet<long> identmediumIdsWithBerechtigung;
        // Einzelschliessungen are collected before BerechtigungenEntfernenAsync runs below,
        // because afterwards they would no longer be found. They are needed only when a Zkz
        // exists, since only then are transactions built.
        if (tuerkomponenteDto.ZkzId.HasValue)
            identmediumIdsWithBerechtigung =
                await _berechtigungenManager.Value.GetTuerkomponentenEinzelschliessungen(tuerkomponenteDto.Id)
                    .Select(ber => ber.SchliessmediumId)
                    .Distinct()
                    .ToHashSetAsync();
        else
            identmediumIdsWithBerechtigung = new HashSet<long>();

        // Delete all berechtigungen and Zeitprofile connections for Onlineleser
        var tuerkomponentenZeitprofileDeleted = false;
        // Permanent release is reset only when a time profile for it is set. The change is made on
        // the DTO, and nothing here saves it.
        if (tuerkomponenteDto.ZeitprofildauerfreigabeId.HasValue)
        {
            tuerkomponenteDto.ArtDauerfreigabeCbNr = TuerkomponenteDTO.DauerfreigabeModi.Deaktiviert; // 0
            tuerkomponenteDto.ZeitprofildauerfreigabeId = null;
        }

        // Only the depot path removes Berechtigungen and time profile links. Zeitprofile
        // transactions are queued only when at least one link was actually deleted.
        if (deleteBerechtigungen)
        {
            await _berechtigungenManager.Value.BerechtigungenEntfernenAsync(tuerkomponenteDto.Id);
            var deletedCount =
                await _tuerkomponentenZeitprofileManager.Value.DeleteByTuerkomponenteIdAsync(tuerkomponenteDto.Id);
            tuerkomponentenZeitprofileDeleted = deletedCount > 0;
        }

        // Without a Zkz the database changes above still apply, but no controller transactions are
        // queued.
        if (zkz == null)
            return;

        // Generate transactions
        var transactionsToCreate =
            await BuildDefektOrToDepotTransactionsAsync(zkz.Id, identmediumIdsWithBerechtigung,
                tuerkomponentenZeitprofileDeleted);
        // Transactions are released before they are added, so they are stored in released form.
        TransaktionenWorker.TransaktionFreigeben(transactionsToCreate);
        await _transaktionenManager.Value.AddRangeAsync(transactionsToCreate, principal, false);
    }

    /// <summary>
    ///     Builds a list of Transactions for defective or to depot case:
    ///     - Identmedien komplett
    ///     - Ensure ZKZ is on System
    ///     - Zeitprofile transactions (if deleteBerechtigungen is true)
    ///     - ZKZ Config to Backup
    /// </summary>
    private async Task<List<Transaktion>> BuildDefektOrToDepotTransactionsAsync(
        long zkzId,
        HashSet<long> identmediumIdsWithBerechtigung,
        bool tuerkomponentenZeitprofileDeleted)
    {
        // Order of the list: Identmedium Komplett, system check, Zeitprofile, then backup config.
        // The backup comes last so it follows the other changes.
        var transactionsToCreate = new List<Transaktion>();

        // 1. Identmedium Komplett transactions
        var identmedien = await _identmedienManager.Value.EntityQueryBase
            .Where(im => identmediumIdsWithBerechtigung.Contains(im.Id) || im.General)
            .ToListAsync();
        // The query includes general Identmedien even without Einzelschliessungen. With an empty
        // ID set, it returns only general ones.
        foreach (var identmedium in identmedien)
            transactionsToCreate.AddRange(
                await _transaktionenWorker.Value.BuildDownSchliessmediumKomplettTransactionsForZkzsAsync(
                    [zkzId], identmedium));

        // 2. Always ensure ZKZ is on System (CSB 136)
        transactionsToCreate.AddRange(
            await _transaktionenWorker.Value.BuildZkzEnsureComponentIsOnSystemTransaktionAsync([zkzId]));

        // 3. Zeitprofile transactions (if berechtigungen were deleted)
        if (tuerkomponentenZeitprofileDeleted)
            transactionsToCreate.AddRange(
                await _transaktionenWorker.Value.BuildZeitprofileTransactionsForZkzsAsync([zkzId]));

        // 4. ZKZ Config to Backup
        transactionsToCreate.AddRange(
            await _transaktionenWorker.Value.BuildBackupZkzConfigTransactionsAsync([zkzId]));

        return transactionsToCreate;
    }

    /// <summary>
    ///     Add Aktor to Onlineleser to physically unlock secondary housings:
    ///     Every second Aktor path to secondary housing
    /// </summary>
    public async Task AddSecondAktorAsync(Tuerkomponente tuerkomponente, IBlueControlPrincipal principal)
    {
        // Non-Onlineleser components are left untouched and get no second Aktor.
        if (tuerkomponente.Bauform != TuerkomponenteDTO.Bauformen.Onlineleser)
            return;

        // Update first Aktor if bezeichnung not set
        if (tuerkomponente is { AnzahlAktoren: 1, Tuer: not null })
        {
            var aktor = await _aktorenManager.Value.GetByTuerkomponenteIdAsync(tuerkomponente.Id, 1);
            if (aktor is { Bezeichnung: null or "" })
            {
                aktor.Bezeichnung = tuerkomponente.Tuer.Tuername;
                await _aktorenManager.Value.UpdateAsync(aktor.Id, aktor, specialFlag: false, principal: principal);
            }
        }

        // E-A-200-000-076
        var aktorNumber = await _aktorenManager.Value.EntityQueryBase.GetNextValueAsync(aktor => aktor.Aktornummer,
            2000000);
        var secondaryAktor = new Aktor
        {
            Aktornummer = aktorNumber,
            Bezeichnung = string.Empty,
            TuerkomponenteId = tuerkomponente.Id,
            KonfigurationCbNr = AktorDTO.AktorKonfiguration.NormallyOpen // 0
        };
        // This is saved immediately so the new Aktor exists before general Berechtigungen are
        // created for the component.
        await _aktorenManager.Value.AddAsync(secondaryAktor, principal, true);

        // Load general Schliessmedien and create Berechtigungen
        var iksSchliessmedien = _apiEnvironment.ResolveService<ISchliessmedienManager>();
        var generalSchliessmedien = await iksSchliessmedien.EntityQueryBase.Where(s => s.General).ToListAsync();
        // With no general Schliessmedien there are no Berechtigungen to create, and the worker is
        // not resolved.
        if (generalSchliessmedien.Count > 0)
        {
            IBerechtigungenGeneralIdentmediumWorker berechtigungenWorker =
                _apiEnvironment.ResolveService<IBerechtigungenGeneralIdentmediumWorker>();
            await berechtigungenWorker.ErzeugeGeneralBerechtigungenFuerOnlineTuerkomponentenAsync(
                generalSchliessmedien, [tuerkomponente.Id]);
        }

        // The counts are set on the passed entity only after the Aktor and Berechtigungen exist.
        // Persisting them is left to the caller.
        tuerkomponente.AnzahlAktoren = 2;
        tuerkomponente.AnzahlVerwendeteAktoren = 2;
    }

    /// <summary>
    ///     Remove second Aktor from Onlineleser when second housing is removed.
    ///     Returns transactions for Berechtigung for now not listed Schliessmedien
    /// </summary>
    public async Task<List<Transaktion>> RemoveSecondAktorAsync(
        Tuerkomponente tuerkomponente,
        IBlueControlPrincipal principal)
    {
        if (tuerkomponente.Bauform != TuerkomponenteDTO.Bauformen.Onlineleser)
            return [];

        // Aktor 2 is looked up by its position on the component.
        var aktor2 = await _aktorenManager.Value.GetByTuerkomponenteIdAsync(tuerkomponente.Id, 2);

        // With no second Aktor nothing is removed and no transactions are returned, so a repeated
        // call has no effect.
        if (aktor2 == null)
            return [];

        var transactionsToCreate = new List<Transaktion>();

        // fetch implicit information required to create transactions

        // fetch berechtigungen of second Aktor
        var identmediumIds = new HashSet<long>();
        var ruleIds = new HashSet<long>();

        // The query is enumerated in the loop below, before the Berechtigungen are removed. Moving
        // the removal earlier would leave both sets empty.
        var berechtigungen = _berechtigungenManager.Value.EinzelschliessungQueryBase
            .Where(b => b.AktorId == aktor2.Id)
            .Select(b => new { b.SchliessmediumId, b.ZeitprofilBerechtId });

        foreach (var ber in berechtigungen)
        {
            identmediumIds.Add(ber.SchliessmediumId);
            if (ber.ZeitprofilBerechtId != null) ruleIds.Add(ber.ZeitprofilBerechtId.Value);
        }

        // Remove berechtigungen
        await _berechtigungenManager.Value.BerechtigungenEntfernenAsync([aktor2.Id]);

        // Remove Zeitprofile connections
        var regelDelete = false;
        // Every rule is tried, and |= records whether any single connection was deleted. A
        // connection that is still in use elsewhere may remain.
        foreach (var ruleId in ruleIds)
        {
            var regelDeleted = await _tuerkomponentenZeitprofileManager.Value
                .DeleteVerbindungIfPossibleAsync(tuerkomponente.Id, ruleId, principal);
            regelDelete |= regelDeleted;
        }

        // Delete aktor
        await _aktorenManager.Value.DeleteAsync(aktor2, principal);

        // Transactions for removed berechtigungen
        var identmedien = await _identmedienManager.Value.EntityQueryBase
            .Where(im => identmediumIds.Contains(im.Id) || im.General)
            .ToListAsync();
        // With a Zkz assigned, general Identmedien are always resent together with those that lost a Berechtigung.
        if (tuerkomponente.ZkzId.HasValue)
            foreach (var identmedium in identmedien)
                transactionsToCreate.AddRange(
                    await _transaktionenWorker.Value.BuildDownSchliessmediumKomplettTransactionsForZkzsAsync(
                        [tuerkomponente.ZkzId!.Value], identmedium));

        // Transactions for removed Zeitprofile connections
        if (regelDelete && tuerkomponente.ZkzId.HasValue)
            transactionsToCreate.AddRange(
                await _transaktionenWorker.Value.BuildZeitprofileTransactionsForZkzsAsync(
                    [tuerkomponente.ZkzId!.Value]));

        // Fix Aktor count of Tuerkomponente
        tuerkomponente.AnzahlAktoren = 1;
        tuerkomponente.AnzahlVerwendeteAktoren = 1;

        return transactionsToCreate;
    }
}
