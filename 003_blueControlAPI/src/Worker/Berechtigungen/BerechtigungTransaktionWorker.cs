/*
 * Turns Vn permissions into transactions for door components. VnBerechtigungenFreigebenAsync
 * checks each permission against a component cache and sorts the ones it keeps into three groups:
 * media on offline booking readers, online components without a cached ZkzId, and online
 * components with a ZkzId. The first two groups go to TransaktionenWorker, either as complete
 * transactions or as per-medium and per-component transactions. The ZkzId group is reloaded as
 * Einzelschliessung entities and passed to CreateTransactionsForZkzBerechtigungenAsync, which
 * builds one down transaction per permission and stores them with a single AddRangeAsync call.
 */
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Berechtigungen;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker.Berechtigungen;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Worker.Berechtigungen;

public class BerechtigungTransaktionWorker : IBerechtigungTransaktionWorker {
    private IApiEnvironment _apiEnvironment;

    public BerechtigungTransaktionWorker(IApiEnvironment apiEnvironment) {
        this._apiEnvironment = apiEnvironment;
    }

    /// <summary>
    /// ignoreStatus lets permissions that are not Offen through; a caller-supplied cache must
    /// already hold the media and components of the list, or their permissions are skipped.
    /// </summary>
    public async Task VnBerechtigungenFreigebenAsync(List<EinzelschliessungDTO> berechtigungDtoList, bool createKomplettTransaktionen = false, bool ignoreStatus = false, IKomponentenCache komponentenCache = null) {
        TransaktionenWorker transaktionenWorker = new TransaktionenWorker(_apiEnvironment);

        if (komponentenCache == null) {
            // A missing cache is built here and filled with every actor and medium id of the list,
            // including permissions the loop later skips.
            komponentenCache = new blueControlAPI.Helper.KomponentenCache(_apiEnvironment.Mapper, _apiEnvironment.ResolveService<ISchliessmedienManager>(), _apiEnvironment.ResolveService<ITuerkomponentenManager>(), _apiEnvironment.ResolveService<IBerechtigungsgruppenbausteineManager>(), _apiEnvironment.ResolveService<IBerechtigungsgruppenManager>());
            komponentenCache.FillByIds(berechtigungDtoList.Select(b => b.AktorId), berechtigungDtoList.Select(b => b.SchliessmediumId));
        }

        // Maps each online component id to the set of media ids whose permissions it must receive;
        // the HashSet drops duplicate media.
        Dictionary<long, HashSet<long>> onlineTuerkomponenteIdZuIdentmedienIds = new();
        List<EinzelschliessungDTO> berechtigungenFuerZkzTuerkomponenten = new();
        // Media on offline booking readers that need new Vn transactions.
        var identmedienIdsZuNeuenTransaktionen = new HashSet<long>();

        foreach (var berechtigung in berechtigungDtoList) {

            //Nur offene vn Berechtigungen
            if (!ignoreStatus && berechtigung.Status != BerechtigungsStatus.Offen) {
                continue;
            }


            //Medium mmuss in Cache sein und Tuerkomponente muss in Cache sein
            if (!komponentenCache.TryGetIdentmedium(berechtigung.SchliessmediumId, out var im) || !komponentenCache.TryGetTuerkomponenteByAktorId(berechtigung.AktorId, out var tk)) {
                continue;
            }

            //VnAufbuchung wird nicht online auf den Workbooks an die SMT gesendet. Im Erfassungswerk wird für eine Vn Aufbuchung niemals eine Transaktion erstellt
            if(!tk.OnlineKomponente && im.Aufbuchung) {
                if (berechtigung.Berechtigungsart == BerechtigungsArtEinzelschliessung.NegativschliessungGhs) {
                    continue; //Im Erfassungswerkkeine NegativGHS Berechtigung auf Aufbuchleser
                }
                // A removed NegativschliessungGhs permission on a booking reader is skipped as
                // well, like a new one.
                if(berechtigung?.BerechtigungsartAlt == BerechtigungsArtEinzelschliessung.NegativschliessungGhs
                    && berechtigung.Berechtigungsart == BerechtigungsArtEinzelschliessung.KeineBerechtigung) {
                 
                    continue; //Im Erfassungswerkkeine NegativGHS Berechtigung auf Aufbuchleser 
                }
            }

            //OnlineKomponenten mit Zutrittsmedien mit Vn Berechtigung online senden
            if(tk.OnlineKomponente && tk.ZkzId.HasValue) {
                berechtigungenFuerZkzTuerkomponenten.Add(berechtigung);

                continue;
            }


            //AufbuchungHST muss nicht über VNTransaktionen an SMT gesendet werden da im Worker die VnBerechtigungen Einmalig (manuell oder Schedule) für jede vorhandenen TK erzeugt wird
            var ohneTransaktion = !tk.OnlineKomponente
                && (!im.Aufbuchung
                    || (berechtigung.Berechtigungsart != BerechtigungsArtEinzelschliessung.KeineBerechtigung
                        && berechtigung.Sperrstatus is BerechtigungsSperrStatus.NichtGesperrt or BerechtigungsSperrStatus.Gesperrt
                        && BerechtigungsartHelper.IsOfflineBerechtigung(berechtigung.Berechtigungsart)));
            if(!ohneTransaktion) {
                if (tk.OnlineKomponente) {
                    if (onlineTuerkomponenteIdZuIdentmedienIds.TryGetValue(tk.Id, out var identmedienIds)) {
                        identmedienIds.Add(berechtigung.SchliessmediumId);
                    } else {
                        onlineTuerkomponenteIdZuIdentmedienIds.Add(tk.Id, new HashSet<long>() { berechtigung.SchliessmediumId });
                    }
                    
                } else if (im.Aufbuchung) {
                    identmedienIdsZuNeuenTransaktionen.Add(im.Id);
                }
            }
        }


        // Both branches consume the same two collections; only the TransaktionenWorker calls
        // differ.
        if (createKomplettTransaktionen) { 
            //Create transactions with all Schliessmedien for each tuerkomponente without initial berechtigungen
            var kompletteFreizugebendeIdentmedienIdZuTuerkomponentenIds = onlineTuerkomponenteIdZuIdentmedienIds
                .SelectMany(kvp => kvp.Value.Select(identmediumId => (identmediumId, kvp.Key)))
                .GroupBy(t => t.identmediumId, t => t.Key)
                .ToDictionary(t => t.Key, tuerkomponenteIds => (ISet<long>)tuerkomponenteIds.ToHashSet());
            await transaktionenWorker.ErzeugeVnKomplettTransaktionenAsync(identmedienIdsZuNeuenTransaktionen, kompletteFreizugebendeIdentmedienIdZuTuerkomponentenIds);
        } else {
            // Booking-reader media are passed with no component; the per-component calls below
            // pass false as the last argument instead.
            await transaktionenWorker.ErzeugeVnBerechtigungsTransaktionenAsync(identmedienIdsZuNeuenTransaktionen, null, true);

            var tuerkomponentenManager = _apiEnvironment.ResolveService<ITuerkomponentenManager>();
            var handledZkzIds = new HashSet<long>();

            //event erzeugt Übertragung an TK
            foreach (var (tuerkomponenteId, identmediumIds) in onlineTuerkomponenteIdZuIdentmedienIds) {
                // Reloads each component from the manager and throws ObjectIsNull when it no
                // longer exists.
                var tuerkomponente = (await tuerkomponentenManager.GetByIdAsync(tuerkomponenteId)) ?? throw new Autogenerated.CustomException.ObjectIsNull();
                var zkzId = tuerkomponente.ZkzId;
                // HashSet.Add returns false for a ZkzId already seen, so at most one call is made
                // per ZkzId; components without a ZkzId are never skipped.
                if (zkzId is not null && handledZkzIds.Add((long)zkzId) is false) {
                    continue;
                }
                await transaktionenWorker.ErzeugeVnBerechtigungsTransaktionenAsync(identmediumIds, tuerkomponente, false);
            }
        }

        if (berechtigungenFuerZkzTuerkomponenten.Count > 0) {
            // Only the Ids of the collected DTOs are used; the permissions are reloaded as
            // entities so that their navigation references can be loaded.
            var berechtigungen = await _apiEnvironment.ResolveService<IBerechtigungenManager>().GetEinzelschliessungenByIdsAsync(berechtigungenFuerZkzTuerkomponenten.Select(it => it.Id));
            await CreateTransactionsForZkzBerechtigungenAsync(berechtigungen);
        }
    }

    /// <summary>
    /// Builds and stores down transactions for those permissions whose component has a ZkzId; the
    /// others in the list are ignored.
    /// </summary>
    public async Task CreateTransactionsForZkzBerechtigungenAsync(List<Einzelschliessung> berechtigungen) {
        foreach (Einzelschliessung berechtigung in berechtigungen) {
            // Loads Aktor and then its Tuerkomponente, in that order, since the second load
            // navigates through the first.
            await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(berechtigung, b => b.Aktor);
            await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(berechtigung.Aktor, a => a.Tuerkomponente);
        }

        // Null-conditional access drops permissions that lack an actor, a component or a ZkzId.
        var zkzTuerkomponentenBerechtigungen = berechtigungen.Where(ber => ber?.Aktor?.Tuerkomponente?.ZkzId != null).ToList();

        if (zkzTuerkomponentenBerechtigungen.Count < 1) {
            return;
        }

        List<Transaktion> listTransaktionen = new List<Transaktion>();
        TransaktionenWorker transaktionenWorker = new TransaktionenWorker(_apiEnvironment);

        foreach (Einzelschliessung berechtigung in zkzTuerkomponentenBerechtigungen) {

            // The change type comes from Sperrstatus together with the old and new art.
            var transaktionsArt = Aenderungen.AenderungenWorker.GetBerechtigungAenderungsTyp(berechtigung.Sperrstatus, berechtigung.Berechtigungsart, berechtigung.BerechtigungsartAlt);
            await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(berechtigung, b => b.Schliessmedium);

            // Schliessmedium is loaded on the line above because its AId is passed here.
            var transaktion = await transaktionenWorker.ErzeugeDownBerechtigungTransaktionAsync(berechtigung, berechtigung.Aktor.Id, berechtigung.Aktor.Tuerkomponente.ZkzId, transaktionsArt, berechtigung.Schliessmedium.AId);
            // A null transaction is skipped; the others are marked OnlineFreigegeben before
            // saving.
            if (transaktion != null) {
                transaktion.Transaktionsstatus = TransaktionsStatus.OnlineFreigegeben;
                listTransaktionen.Add(transaktion);
            }
        }

        // Everything is saved with one AddRangeAsync call under the current user principal, and
        // only when at least one transaction was created.
        if (listTransaktionen.Count > 0) {
            var transaktionManager = _apiEnvironment.ResolveService<ITransaktionenManager>();
            await transaktionManager.AddRangeAsync(listTransaktionen, _apiEnvironment.GetUserPrincipal());
        }
    }
}
