/*
 * Moves a Schliessmedium into a Mandant depot or assigns it to a person, with both paths saving
 * through UpdateAsync, and pushes a medium's data to online Tuerkomponenten. A depot move can
 * neutralize the medium first and runs in its own transaction only when withTransaction is set.
 * The send path stops under a basic licence and sends General media to all active Aufbuch readers.
 * For other media it gathers target components from Einzelschliessung actors plus Aufbuch
 * components, then creates a master-data transaction per reader or download transactions for
 * active ZKZ ids.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace blueControlAPI.Datamodell.DataManager;

public partial class SchliessmedienManager
    : BaseDataManager<Schliessmedium, SchliessmediumGetDTO, SchliessmediumDTO>, ISchliessmedienManager
{
    /// <summary>
    /// Kapselt die Schliessmedium-Depotlogik:
    /// neutralisieren (optional), Depot-Flags setzen und Änderung entsprechend aufzeichnen.
    /// </summary>
    public async Task SchliessmediumToDepotAsync(
        Schliessmedium identmedium,
        bool neutralize,
        IBlueControlPrincipal principal,
        long? mandantId,
        bool withTransaction = true)
    {
        // Defective media are rejected before any transaction is opened, so nothing is written.
        if (identmedium.Defekt)
        {
            throw new SchliessmediumIsDefect();
        }

        // The move is refused only when the medium is already in depot for the same MandantId; for
        // example, Depot true with MandantId 5 and target 7 passes.
        if (identmedium.Depot && identmedium.MandantId == mandantId)
        {
            throw new SchliessmediumIsAlreadyInDepot();
        }

        // The transaction may be null, and the check before the commit allows for that, so the
        // caller then owns the commit. If an exception escapes, the uncommitted transaction is
        // disposed, which EF Core treats as a rollback.
        await using var transaction = await BeginTransactionIfNeededAsync(withTransaction);

        if (neutralize)
        {
            await NeutralizeSchliessmediumAsync(identmedium, principal);
        }
        else if (mandantId.HasValue
            && identmedium.MandantId != mandantId
            && mandantId != ApiEnvironment.GetMandant()?.Id
            && await ApiEnvironment.ResolveService<IBerechtigungenManager>().HasIdentmediumBerechtigungenAsync(identmedium.Id))
        {
            // Without neutralizing, a move to a Mandant that is neither the current one nor the
            // environment's Mandant is refused while Berechtigungen still exist for the medium. A
            // null mandantId skips this check.
            throw new OnlyIdentmediaWithoutRightsCanBeMoved();
        }

        // Going into depot always drops the person link.
        identmedium.Depot = true;
        identmedium.MandantId = mandantId;
        identmedium.PersonId = null;
        await UpdateAsync(identmedium.Id, identmedium, false, principal, false);

        if (transaction is not null)
        {
            await transaction.CommitAsync();
        }
    }

    /// <summary>
    /// Kapselt die Schliessmedium-Personzuordnung:
    /// Personexistenz prüfen, Depot-Flags zurücksetzen und Person setzen.
    /// </summary>
    public async Task SchliessmediumPersonZuordnungAsync(
        Schliessmedium identmedium,
        long personId,
        IBlueControlPrincipal principal)
    {
        if (identmedium.Defekt)
        {
            throw new SchliessmediumIsDefect();
        }

        var personManager = ApiEnvironment.ResolveService<IPersonManager>();
        // A missing person throws ObjectNotFound before the medium is changed.
        var person = await personManager.GetByIdAsync(personId)
            ?? throw new ObjectNotFound();

        // This mirrors the depot move by clearing Depot and MandantId. Person is set too, so the
        // navigation agrees with PersonId.
        identmedium.Depot = false;
        identmedium.MandantId = null;
        identmedium.PersonId = personId;
        identmedium.Person = person;

        await UpdateAsync(identmedium.Id, identmedium, false, principal, true);
    }

    public async Task SendIdentmediumToRelevantOnlineTuerkomponentenAsync(Schliessmedium identmedium, bool transaktionErstNachAufbuchungAbschliessen, ISet<long>? einzelschliessungenAktorIds = null)
    {
        // Under a basic licence nothing is sent online.
        if (await _anlagenInfo.IsBasicLizenzAsync())
        {
            return;
        }

        var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
        // General media skip the per-actor logic and go to every active Aufbuch reader and every
        // active ZKZ id.
        if (identmedium.General)
        {
            var zkzManager = ApiEnvironment.ResolveService<IZkzManager>();
            var tuerkomponenten = await tuerkomponentenManager.GetAktiveAufbuchleserMitKommunikationsgeraet().SafeToListAsync();
            var zkzIds = await zkzManager.GetActiveZkzIdsAsync();
            await SendIdentmedienToOnlineTuerkomponentenAsync(new[] { identmedium }, tuerkomponenten, zkzIds, transaktionErstNachAufbuchungAbschliessen);
            return;
        }

        // Callers may pass precomputed actor ids; null loads them from the medium's
        // Einzelschliessungen.
        einzelschliessungenAktorIds ??= await ApiEnvironment.ResolveService<IBerechtigungenManager>().GetIdentmediumEinzelschliessungen(identmedium.Id).Select(einz => einz.AktorId).ToHashSetAsync();

        var worker = new TransaktionenWorker(ApiEnvironment);
        List<Tuerkomponente> zielTuerkomponenten = einzelschliessungenAktorIds.Count > 0
            ? (await tuerkomponentenManager.GetOnlineTuerkomponentenFromAktorListAsync(einzelschliessungenAktorIds)).ToList()
            : new List<Tuerkomponente>();

        // Aufbuch components are appended without duplicates by Id. For example, actor targets
        // {1,2} and Aufbuch components {2,3} give {1,2,3}.
        if (identmedium.Aufbuchung)
        {
            var allAufbuchTuerkomponenten = await GetAllAufbuchTuerkomponentenAsync(identmedium);
            if (allAufbuchTuerkomponenten.Count > 0)
            {
                var existingTuerkomponentenIds = zielTuerkomponenten.Select(tk => tk.Id).ToHashSet();
                zielTuerkomponenten.AddRange(allAufbuchTuerkomponenten.Where(tk => !existingTuerkomponentenIds.Contains(tk.Id)));
            }
        }

        if (zielTuerkomponenten.Count == 0)
        {
            return;
        }

        var zkzIdsSet = new HashSet<long>();

        foreach (var tuerkomponente in zielTuerkomponenten)
        {
            // Active Aufbuch readers get a direct master-data transaction, passing the negation of
            // transaktionErstNachAufbuchungAbschliessen. Other components only contribute their
            // ZkzId, and those without one are dropped.
            if (TuerkomponentenManager.IsAktiverAufbuchleserMitKommunikationsgeraet(tuerkomponente))
            {
                await worker.ErzeugeStammdatenTransaktionAsync([tuerkomponente],
                    [identmedium],
                    !transaktionErstNachAufbuchungAbschliessen, false);
            }
            else
            {
                var zkzId = tuerkomponente.ZkzId;
                if (zkzId.HasValue)
                {
                    zkzIdsSet.Add(zkzId.Value);
                }
            }
        }

        if (zkzIdsSet.Count > 0)
        {
            var zkzManager = ApiEnvironment.ResolveService<IZkzManager>();
            var activeZkzIds = await zkzManager.GetActiveZkzIdsAsync();
            // Only ZKZ ids that are both active and referenced are used; for example, active {4,5}
            // and referenced {5,9} give {5}.
            var zkzIds = activeZkzIds.Intersect(zkzIdsSet).AsReadOnlyCollection();

            var downTransaktionenSchliessmedium = await worker.BuildDownSchliessmediumKomplettTransactionsForZkzsAsync(zkzIds, new[] { identmedium });
            if (downTransaktionenSchliessmedium.Count > 0)
            {
                // Transactions are released before they are stored under the environment's user
                // principal.
                TransaktionenWorker.TransaktionFreigeben(downTransaktionenSchliessmedium);
                var transaktionenManager = ApiEnvironment.ResolveService<ITransaktionenManager>();
                await transaktionenManager.AddRangeAsync(downTransaktionenSchliessmedium, ApiEnvironment.GetUserPrincipal());
            }
        }
    }

    public async Task<List<Tuerkomponente>> GetAllAufbuchTuerkomponentenAsync(Schliessmedium identmedium)
    {
        // Returns an empty list without a query when Aufbuchung is off or no AufbuchberechtigungId
        // is set.
        if (!identmedium.Aufbuchung || !identmedium.AufbuchberechtigungId.HasValue)
        {
            return new List<Tuerkomponente>();
        }

        var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
        return await tuerkomponentenManager.GetAllAufbuchTuerkomponentenAsync(identmedium.AufbuchberechtigungId.Value);
    }
}
