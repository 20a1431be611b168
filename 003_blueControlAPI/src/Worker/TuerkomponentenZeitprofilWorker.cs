/*
 * Keeps the stored links between door components and their specific time profiles in line with the
 * permissions of a set of actors, then queues time-profile transactions for the components whose
 * links changed. The DTO overload narrows a permission list to actor ids and hands off to the set
 * overload. That overload groups the actors' specific profile references per door component and
 * adds each component's own release profile when it is of the specific kind. It then diffs the
 * wanted set against the stored links, and routes changed components by their ZkzId or by their
 * own id into one closing call of TransaktionenWorker.
 */
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;

namespace blueControlAPI.Worker;

public class TuerkomponentenZeitprofilWorker(IApiEnvironment apiEnvironment) : ITuerkomponentenZeitprofilWorker
{
    private readonly IApiEnvironment _apiEnvironment = apiEnvironment;

    public async Task UpdateTuerkomponentenZeitprofilReferenzenAsync(List<EinzelschliessungDTO> berechtigungen, IBlueControlPrincipal principal)
    {
        // Keeps permissions of the five online time-profile kinds, plus ones now set to
        // KeineBerechtigung whose previous kind was one of them, so that revoking such a
        // permission also leads to the old links being recomputed; the hash set drops repeated
        // actor ids.
        var aktorIds = berechtigungen.Where(b => b.Berechtigungsart is BerechtigungsArtEinzelschliessung
            .GruppenberechtigungOnLineZpFest or BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpFest or BerechtigungsArtEinzelschliessung.SonderschliessungOnLineZpFest 
            or BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineZpVariabel or BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel
            || 
            (
                b?.Berechtigungsart == BerechtigungsArtEinzelschliessung.KeineBerechtigung && b.BerechtigungsartAlt is BerechtigungsArtEinzelschliessung
            .GruppenberechtigungOnLineZpFest or BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpFest or BerechtigungsArtEinzelschliessung.SonderschliessungOnLineZpFest 
            or BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineZpVariabel or BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel))
            .Select(b => b.AktorId).ToHashSet();
        
        await UpdateTuerkomponentenZeitprofilReferenzenAsync(aktorIds, principal);
    }
    
    public async Task UpdateTuerkomponentenZeitprofilReferenzenAsync(
        IReadOnlySet<long> aktorIds, IBlueControlPrincipal principal)
    {
        var berechtigungenManager = _apiEnvironment.ResolveService<IBerechtigungenManager>();
        var komponentenCache = _apiEnvironment.ResolveService<IKomponentenCache>();
        var zeitprofilHeaderManager = _apiEnvironment.ResolveService<IZeitprofilHeaderManager>();
        var tuerkomponentenZeitprofileManager = _apiEnvironment.ResolveService<ITuerkomponentenZeitprofileManager>();
        
        var spezifischeZeitprofilReferenzenByAktor = berechtigungenManager.GetSpezifischeZeitprofilReferenzenByAktor(aktorIds);
        var spezifischeZeitprofilReferenzen = new Dictionary<long, HashSet<long>>();
        var aktorIdZuZkzId = new Dictionary<long, long>();
        // Several actors can map to the same door component, so their profile sets are merged per
        // component id; for example, two actors on component 7 with profiles {1,2} and {2,3} give
        // {1,2,3} for that component.
        foreach (var (aktorId, zeitprofilIds) in spezifischeZeitprofilReferenzenByAktor)
        {
            var tuerkomponente = komponentenCache.GetTuerkomponenteByAktorId(aktorId);
            var tuerkomponentenId = tuerkomponente.Id;
            // The map is keyed by the component id, and only the first ZkzId seen for a component
            // is kept; components without a ZkzId get no entry and are later routed by their own
            // id.
            if (tuerkomponente.ZkzId is { } zkzId && !aktorIdZuZkzId.ContainsKey(tuerkomponente.Id))
                aktorIdZuZkzId.Add(tuerkomponente.Id, zkzId);
            
            if (spezifischeZeitprofilReferenzen.TryGetValue(tuerkomponentenId, out var bisherigeZeitprofile))
                bisherigeZeitprofile.UnionWith(zeitprofilIds);
            else
                spezifischeZeitprofilReferenzen.Add(tuerkomponentenId, zeitprofilIds.ToHashSet());
        }
        
        foreach (var (tuerkomponentenId, zeitprofilIds) in spezifischeZeitprofilReferenzen)
        {
            var komponente = komponentenCache.GetTuerkomponente(tuerkomponentenId);
            
            //das Zeitprofil des TK Freigabe-Zeitprofile muss immer verbunden bleiben, muss jedoch nicht in den aktuell spezifischen Berechtigungen vorhanden sein
            if (komponente.ZeitprofildauerfreigabeId is { } tkZeitprofileId
                && !zeitprofilIds.Contains(tkZeitprofileId)
                && await zeitprofilHeaderManager.GetByIdAsync(tkZeitprofileId) is { Zeitprofiltyp: ZeitprofilHeaderDTO.Zeitprofiltypen.Spezifisch })
            {
                // The set is changed in place inside the dictionary, so the added profile counts
                // as wanted in the diff below and its existing link is never deleted.
                zeitprofilIds.Add(tkZeitprofileId);
            }
        }

        var transaktionenWorker = new TransaktionenWorker(_apiEnvironment);
        HashSet<long> tuerkomponentenIds = [];
        HashSet<long> zkzIds = [];
        foreach (var (tuerkomponentenId, zeitprofilIds) in spezifischeZeitprofilReferenzen)
        {
            // Only components reached through the given actors are diffed, so links of any other
            // component stay untouched; for example, stored {1,2} against wanted {2,3} deletes the
            // link to 1 and adds the link to 3.
            var tuerkomponentenZeitprofilVerbindungen = await tuerkomponentenZeitprofileManager.GetByTuerkomponenteId(tuerkomponentenId).Select(it => it.ZeitprofilId).Distinct().ToHashSetAsync();

            var zuLoeschen = tuerkomponentenZeitprofilVerbindungen.Where(it => !zeitprofilIds.Contains(it)).ToList();
            foreach (var zeitprofilId in zuLoeschen)
            {
                _ = await tuerkomponentenZeitprofileManager.DeleteVerbindungIfPossibleAsync(tuerkomponentenId,
                    zeitprofilId, principal);
            }
            var zuVerbinden = zeitprofilIds.Where(it => !tuerkomponentenZeitprofilVerbindungen.Contains(it)).ToList();
            foreach (var zeitprofilId in zuVerbinden)
            {
                _ = await tuerkomponentenZeitprofileManager.AddVerbindungIfNeededAsync(tuerkomponentenId, zeitprofilId,
                    principal);
            }
            
            // A component counts as changed when any delete or add was attempted, whatever those
            // calls returned; one with a ZkzId is passed on by that id, any other by its own id.
            if (zuLoeschen.Count > 0 || zuVerbinden.Count > 0)
            {
                if (aktorIdZuZkzId.TryGetValue(tuerkomponentenId, out var zkzId))
                {
                    zkzIds.Add(zkzId);
                } 
                else
                    tuerkomponentenIds.Add(tuerkomponentenId);
            }
        }
        
        // All changed components go into a single call, which is skipped entirely when no link was
        // touched.
        if(tuerkomponentenIds.Count > 0 || zkzIds.Count > 0)
            await transaktionenWorker.ErzeugeZeitprofileTransaktionenAsync(IdFilter.FromList(tuerkomponentenIds), IdFilter.FromList(zkzIds));
    }

}
