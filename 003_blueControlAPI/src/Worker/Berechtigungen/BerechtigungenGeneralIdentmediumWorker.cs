/*
 * Creates and updates the per-actuator locking permissions (Einzelschliessung) that give general,
 * non-defective identification media access to door components. The offline and online entry
 * points select actuator ids by door component state. Both pass them to
 * ErzeugeGeneralBerechtigungenForAktorenAsync, which inserts only the missing actuator/medium
 * pairs and creates transactions for them. The single-medium path resolves available actuators in
 * the first ErzeugeFehlendeGeneralschluesselBerechtigungenAsync overload. The second overload then
 * creates new entries or moves existing ones toward the requested lock state, collecting every
 * touched entry in the caller's shared list.
 * GeneralSchliessmediumSperrungFuerNeueTuerkomponentenAsync drives that path with locking for each
 * blocked general medium.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Berechtigungen;
using blueControlAPI.Datamodell.DataManager;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Worker.Berechtigungen;

public class BerechtigungenGeneralIdentmediumWorker : IBerechtigungenGeneralIdentmediumWorker
{
    private IApiEnvironment _apiEnvironment;
    private readonly TimeProvider _timeProvider;
    private readonly IBerechtigungenManager _berechtigungManager;
    private readonly IBerechtigungTransaktionWorker _berechtigungTransaktionWorker;

    /// <summary>
    /// Resolves the time provider, the permission manager and the transaction worker once from the
    /// environment. The DbContext and other managers are taken from the environment at each call.
    /// </summary>
    public BerechtigungenGeneralIdentmediumWorker(IApiEnvironment apiEnvironment)
    {
        _apiEnvironment = apiEnvironment;
        _timeProvider = _apiEnvironment.ResolveService<TimeProvider>();
        _berechtigungManager = _apiEnvironment.ResolveService<IBerechtigungenManager>();
        _berechtigungTransaktionWorker = _apiEnvironment.ResolveService<IBerechtigungTransaktionWorker>();
    }
    public async Task GeneralSchliessmediumSperrungFuerNeueTuerkomponentenAsync(List<Tuerkomponente> listTuerkomponenten)
    {
        // A null or empty component list ends the call before any query runs, so no notification
        // is sent.
        if (listTuerkomponenten == null || listTuerkomponenten.Count <= 0)
        {
            return;
        }

        // Selects general media that are blocked and not defective, and that either are not
        // Aufbuchung media or have AIdBuchungen below AId.
        List<Schliessmedium> gesperrteIdentmedien = await _apiEnvironment.DbContext.Schliessmedien
            .Where(im => im.General == true && im.Gesperrt == true && im.Defekt == false
            && (!im.Aufbuchung || im.AIdBuchungen < im.AId))
            .ToListAsync();

        if (gesperrteIdentmedien.Count == 0) {
        return;
        }

        // Shared across all media in the loop; each callee call appends the entries it created or
        // found, so its count shows whether anything was touched.
        List<Einzelschliessung> listBerechtigungen = new List<Einzelschliessung>();

        foreach (Schliessmedium identmedium in gesperrteIdentmedien) {
            // With identmediumSperren true, existing entries in any state other than requested, in
            // transfer or blocked are set to SollGesperrtWerden. New entries start as SollGesperrtWerden.
            await ErzeugeFehlendeGeneralschluesselBerechtigungenAsync(identmedium.Id,
                                                                      identmediumSperren: true,
                                                                      listBerechtigungen,
                                                                      _apiEnvironment.GetUserPrincipal(),
                                                                      listTuerkomponenten);
        }

        // The status change notification is sent only when at least one permission was created or
        // found for any medium.
        if (listBerechtigungen.Count == 0) {
        return;
        }

        await _apiEnvironment.ResolveService<IAenderungenWorker>().SendTransactionStatusChangedAsync();
    }

    /// <summary>
    /// Erzeugt für alle Identmedien mit <c>General=true</c> und <c>Defekt=false</c> die fehlenden
    /// Einzelschließberechtigungen für die im übergebenen Filter enthaltenen Offline-Türkomponenten.
    /// </summary>
    /// <param name="listIdentmedien">Kandidaten-Identmedien.</param>
    /// <param name="tuerkomponentenIds">
    /// Optionaler Filter auf die betroffenen Türkomponenten. <c>null</c> ⇒ keine Einschränkung.
    /// </param>
    public async Task ErzeugeGeneralBerechtigungenFuerOfflineTuerkomponentenAsync(
        IReadOnlyCollection<Schliessmedium> listIdentmedien,
        IReadOnlyCollection<long>? tuerkomponentenIds = null) {
        // Null entries, non-general media and defective media are dropped first, so callers may
        // pass unfiltered collections.
        listIdentmedien = listIdentmedien.Where(im => im != null && im.General && !im.Defekt).ToList();
        // A null filter means every component, but an empty filter means none, so it returns early
        // instead of querying with an empty id list.
        if (listIdentmedien.Count == 0 || (tuerkomponentenIds != null && tuerkomponentenIds.Count == 0)) {
            return;
        }

        // Aktorpunkte aller betroffenen Offline-Türkomponenten ermitteln.
        HashSet<long> aktorIds = await _apiEnvironment.DbContext.Aktoren
            .IfNotNullThenWhere(tuerkomponentenIds, tuerkomponentenIds => aktor => tuerkomponentenIds.Contains(aktor.TuerkomponenteId))
            .Where(aktor => aktor.Tuerkomponente.Defekt != true
                            && aktor.Tuerkomponente.OnlineKomponente == false
                            && (aktor.Tuerkomponente.ZutrittAktiv == true
                                || aktor.Tuerkomponente.Bauform != Datamodell.DTO.TuerkomponenteDTO.Bauformen.Aufbuchleser))
            .Select(aktor => aktor.Id)
            .ToHashSetAsync();

        await ErzeugeGeneralBerechtigungenForAktorenAsync(listIdentmedien, aktorIds);
    }

    /// <summary>
    /// Erzeugt für alle Identmedien mit <c>General=true</c> und <c>Defekt=false</c> die fehlenden
    /// Einzelschließberechtigungen für die im übergebenen Filter enthaltenen Online-Türkomponenten.
    /// </summary>
    /// <inheritdoc cref="ErzeugeGeneralBerechtigungenFuerOfflineTuerkomponentenAsync"/>
    public async Task ErzeugeGeneralBerechtigungenFuerOnlineTuerkomponentenAsync(
        IReadOnlyCollection<Schliessmedium> listIdentmedien,
        IReadOnlyCollection<long>? tuerkomponentenIds = null) {
        listIdentmedien = listIdentmedien.Where(im => im != null && im.General && !im.Defekt).ToList();
        if (listIdentmedien.Count == 0 || (tuerkomponentenIds != null && tuerkomponentenIds.Count == 0)) {
            return;
        }

        // Aktorpunkte aller betroffenen Online-Türkomponenten ermitteln.
        HashSet<long> aktorIds = await _apiEnvironment.DbContext.Aktoren
            .IfNotNullThenWhere(tuerkomponentenIds, tuerkomponentenIds => aktor => tuerkomponentenIds.Contains(aktor.TuerkomponenteId))
            .Where(static aktor => aktor.Tuerkomponente.Defekt != true && aktor.Tuerkomponente.OnlineKomponente)
            .Select(static aktor => aktor.Id)
            .ToHashSetAsync();

        await ErzeugeGeneralBerechtigungenForAktorenAsync(listIdentmedien, aktorIds);
    }

    /// <summary>
    /// Erzeugt für alle Identmedien mit <c>General=true</c> und <c>Defekt=false</c> die fehlenden
    /// Einzelschließberechtigungen für die übergebenen Aktorpunkte.
    /// </summary>
    public async Task ErzeugeGeneralBerechtigungenForAktorenAsync(
        IReadOnlyCollection<Schliessmedium> listIdentmedien,
        IReadOnlySet<long> aktorIds) {
        // Repeats the medium filter because this method is also public and may be called directly.
        listIdentmedien = listIdentmedien.Where(im => im != null && im.General && !im.Defekt).ToList();
        if (listIdentmedien.Count == 0 || aktorIds.Count == 0) {
            return;
        }

        // Per EmA-Generation erzeugte Aktorpunkte ausschließen.
        IAktorenManager aktorenManager = _apiEnvironment.ResolveService<IAktorenManager>();
        // Actuators reported by GetEmaAktorIdsAsync are removed from the set. If every passed id
        // is such an actuator, nothing is created.
        HashSet<long> emaAktorIds = await aktorenManager.GetEmaAktorIdsAsync(aktorIds);

        HashSet<long> relevantAktorIds = aktorIds.Where(aktorId => !emaAktorIds.Contains(aktorId)).ToHashSet();
        if (relevantAktorIds.Count == 0) {
            return;
        }

        // Fehlende (Aktor, Identmedium)-Paare serverseitig als neue Berechtigungen ermitteln.
        List<Einzelschliessung> ist = await aktorenManager.EntityDbSet
                          .Where(a => relevantAktorIds.Contains(a.Id))
                          .Join(_apiEnvironment.DbContext.Schliessmedien.Where(im => listIdentmedien.Contains(im)), a => 1, im => 1, (a, im) => new
                          {
                              AktorId = a.Id,
                              IdentmediumId = im.Id,
                              Gesperrt = im.Gesperrt
                          })
                          .Where(t => !_apiEnvironment.DbContext.Einzelschliessungen.Any(p => p.SchliessmediumId == t.IdentmediumId && p.AktorId == t.AktorId))
                          .Select(t => new Einzelschliessung()
                          {
                              AktorId = t.AktorId,
                              SchliessmediumId = t.IdentmediumId,
                              Status = BerechtigungsStatus.Abgeschlossen,
                              Berechtigungsart = BerechtigungsArtEinzelschliessung.BerechtigungGhs,
                              Aenderungsnummer = t.Gesperrt ? 1 : 0,
                              Sperrstatus = t.Gesperrt ? BerechtigungsSperrStatus.SollGesperrtWerden : BerechtigungsSperrStatus.NichtGesperrt
                          })
                          .AsNoTracking()
                          .ToListAsync();

        if (ist.Count > 0)
        {
            // Entries are stored first and transactions are created afterwards from the same list.
            await _berechtigungManager.AddRangeAsync(ist, _apiEnvironment.GetUserPrincipal());
            await _berechtigungTransaktionWorker.CreateTransactionsForZkzBerechtigungenAsync(ist);
        }
    }

    /// <summary>
    /// Erzeugt die fehlenden Einzelschließberechtigungen für <em>ein</em> Identmedium über alle aktuell verfügbaren (zutrittsbereiten)
    /// Aktorpunkte.
    /// </summary>
    public async Task ErzeugeFehlendeGeneralschluesselBerechtigungenAsync(
        long identmediumId,
        bool identmediumSperren,
        List<Einzelschliessung> berechtList,
        IBlueControlPrincipal principal,
        IReadOnlyCollection<Tuerkomponente>? listTuerkomponenten = null) {
        // Re-checks in the database that the id belongs to a general, non-defective medium.
        // Otherwise the shared list is left untouched.
        IQueryable<Schliessmedium> identmediaQuery = _apiEnvironment.ResolveService<ISchliessmedienManager>().EntityQueryBase;
        bool existiert = await identmediaQuery.AnyAsync(im => im.Id == identmediumId && im.General && !im.Defekt);
        if (!existiert) {
            return;
        }

        // Actuators already held in the shared list for this medium are excluded from the query,
        // so repeated calls with the same list do not handle them twice.
        HashSet<long> existierendeBerechtigungen = berechtList
            .Where(b => b.SchliessmediumId == identmediumId)
            .Select(b => b.AktorId)
            .ToHashSet();

        // Verfügbare Aktorpunkte: Türkomponente nicht defekt und offline bzw. aktiv,
        // ohne die bereits in der Liste vorhandenen Berechtigungen.
        HashSet<long> verfuegbareAktorIds = await _apiEnvironment.DbContext.Aktoren
            .Where(a => a.Tuerkomponente.Defekt != true && (a.Tuerkomponente.OnlineKomponente == false || a.Tuerkomponente.Aktiv == true))
            .Include(a => a.Tuerkomponente)
            .IfNotEmptyThenWhere(listTuerkomponenten, listTuerkomponenten => a => listTuerkomponenten.Contains(a.Tuerkomponente))
            .IfNotEmptyThenWhere(existierendeBerechtigungen, existierendeBerechtigungen => a => !existierendeBerechtigungen.Contains(a.Id))
            .Select(aktor => aktor.Id)
            .ToHashSetAsync();

        await ErzeugeFehlendeGeneralschluesselBerechtigungenAsync(identmediumId, identmediumSperren, verfuegbareAktorIds, berechtList, principal);
    }

    /// <summary>
    /// Erzeugt bzw. aktualisiert die Einzelschließberechtigungen für <em>ein</em> Identmedium an den übergebenen Aktorpunkten.
    /// </summary>
    public async Task ErzeugeFehlendeGeneralschluesselBerechtigungenAsync(
        long identmediumId,
        bool identmediumSperren,
        IReadOnlySet<long> aktorIds,
        List<Einzelschliessung> berechtList,
        IBlueControlPrincipal principal) {
        // An empty actuator set returns before any database access.
        if (aktorIds.Count == 0) {
            return;
        }

        IQueryable<Schliessmedium> identmediaQuery = _apiEnvironment.ResolveService<ISchliessmedienManager>().EntityQueryBase;
        bool existiert = await identmediaQuery.AnyAsync(im => im.Id == identmediumId && im.General && !im.Defekt);
        if (!existiert) {
            return;
        }

        // Each direction has three states, requested, in transfer and target. Example: with
        // identmediumSperren true these are SollGesperrtWerden, SperrungUnterwegs and Gesperrt.
        // With false they are SollEntsperrtWerden, EntsperrungUnterwegs and NichtGesperrt.
        BerechtigungsSperrStatus angefragtSperrstatus = !identmediumSperren ? BerechtigungsSperrStatus.SollEntsperrtWerden : BerechtigungsSperrStatus.SollGesperrtWerden;
        BerechtigungsSperrStatus inUebertragungSperrstatus = !identmediumSperren ? BerechtigungsSperrStatus.EntsperrungUnterwegs : BerechtigungsSperrStatus.SperrungUnterwegs;
        BerechtigungsSperrStatus zielSperrstatus = !identmediumSperren ? BerechtigungsSperrStatus.NichtGesperrt : BerechtigungsSperrStatus.Gesperrt;

        // Per EmA-Generation erzeugte Aktorpunkte ausschließen.
        IAktorenManager aktorenManager = _apiEnvironment.ResolveService<IAktorenManager>();
        HashSet<long> emaAktorIds = await aktorenManager.GetEmaAktorIdsAsync(aktorIds);
        HashSet<long> relevantAktorIds = aktorIds.Where(aktorId => !emaAktorIds.Contains(aktorId)).ToHashSet();

        if (relevantAktorIds.Count < 1) {
            return;
        }

        // Each relevant actuator adds at most one entry to the list, so this reserves the upper
        // bound.
        berechtList.EnsureCapacity(berechtList.Count + relevantAktorIds.Count);

        IQueryable<Einzelschliessung> existierendeBerechtigungenQuery = _apiEnvironment.DbContext.Einzelschliessungen
            .Where(b => relevantAktorIds.Contains(b.AktorId) && b.SchliessmediumId == identmediumId);
        // Keyed by AktorId, so at most one entry per actuator and medium may exist.
        // ToDictionaryAsync throws on a duplicate key.
        Dictionary<long, Einzelschliessung> berechtigungen = await existierendeBerechtigungenQuery
                                                         .ToDictionaryAsync(b => b.AktorId);
        List<Einzelschliessung> addDbList = new List<Einzelschliessung>();
        foreach (long aktorId in relevantAktorIds)
        {
            if (berechtigungen.TryGetValue(aktorId, out Einzelschliessung? berecht))
            {
                // Only entries off the target path are changed. They are set to the requested
                // state, and the change number goes up by one, so a value of 3 becomes 4.
                if (berecht.Sperrstatus != angefragtSperrstatus
                    && berecht.Sperrstatus != inUebertragungSperrstatus
                    && berecht.Sperrstatus != zielSperrstatus)
                {
                    berecht.Sperrstatus = angefragtSperrstatus;
                    berecht.Geaendert = _timeProvider.GetUtcNow().UtcDateTime;
                    berecht.GeaendertBenutzerId = principal.UserId;
                    berecht.Aenderungsnummer = berecht.Aenderungsnummer + 1;
                    await _berechtigungManager.UpdateAsync(berecht.Id, berecht, false, principal, false);
                }
                // Existing entries are added to the shared list whether or not they were changed.
                berechtList.Add(berecht);
            }
            else
            {
                // New entries skip the requested unlock state: with identmediumSperren false they
                // start directly as NichtGesperrt with change number 0, and with true as
                // SollGesperrtWerden with 1.
                Einzelschliessung neueBerecht = new Einzelschliessung()
                {
                    AktorId = aktorId,
                    SchliessmediumId = identmediumId,
                    Status = BerechtigungsStatus.Abgeschlossen,
                    Berechtigungsart = BerechtigungsArtEinzelschliessung.BerechtigungGhs,
                    Sperrstatus = identmediumSperren ? angefragtSperrstatus : BerechtigungsSperrStatus.NichtGesperrt,
                    Aenderungsnummer = identmediumSperren ? 1 : 0,
                };
                addDbList.Add(neueBerecht);
            }
        }
        if (addDbList.Count > 0)
        {
            // New entries are stored as a batch and only then appended to the shared list, after
            // the existing ones.
            await _berechtigungManager.AddRangeAsync(addDbList, principal);
            berechtList.AddRange(addDbList);
        }

        // The entries returned by the first helper are handed to the second, so both work on the
        // same set of Einzelschliessung entries from the context.
        List<EntityEntry<Einzelschliessung>> eintraege = await BerechtigungenManagerQueryHelpers.EnsureActuatorsLoadedAsync<Einzelschliessung>(_apiEnvironment.DbContext);
        await BerechtigungenManagerQueryHelpers.EnsureIdentificationMediaLoadedAsync<Einzelschliessung>(_apiEnvironment.DbContext, eintraege);
    }
}
