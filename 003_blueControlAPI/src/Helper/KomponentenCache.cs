using System.Diagnostics.CodeAnalysis;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Helper;

/// <summary>
/// Cache für einen Batch an Komponentendaten aus der Datenbank. Vor der Nutzung FillByIds ausführen! 
/// Sollte ModificationProtocol() pro Event nur per Funktion genutzt werden. Auf keinen Fall als Repository registrieren.
/// </summary>
public class KomponentenCache : IKomponentenCache
{
    private IMapper _mapper;
    private ISchliessmedienManager _identmedienManager;
    private ITuerkomponentenManager _tuerkomponentenManager;
    private IBerechtigungsgruppenbausteineManager _berechtigungsgruppenbausteineManager;
    private IBerechtigungsgruppenManager _berechtigungsgruppenManager;
    /// <summary>
    /// Maps an actor id to its door. It may hold null for actor ids known to have no door.
    /// </summary>
    private readonly Dictionary<long, TuerkomponenteDTO> _aktorIdTuerkomponenteDictionary;
    private readonly Dictionary<long, AktorDTO> _aktorDictionary;
    /// <summary>
    /// Holds ids of second actors of eMA doors in the EmaBerechtigung mode. It is filled only
    /// through AddOrUpdateTuerkomponente.
    /// </summary>
    private readonly HashSet<long> _emaAktorIds;
    private readonly Dictionary<long, SchliessmediumGetDTO> _identmedienDictionary;
    private readonly Dictionary<long, TuerkomponenteDTO> _tuerkomponentenDictionary;
    /// <summary>
    /// A null value means the id was looked up and not found. It is not the same as an absent key,
    /// which still triggers a load.
    /// </summary>
    private readonly Dictionary<long, Berechtigungsgruppenbaustein?> _berechtigungsgruppenBausteinDictionary;
    private readonly Dictionary<long, Berechtigungsgruppe?> _berechtigungsgruppenDictionary;

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="mapper"></param>
    /// <param name="identmedienManager"></param>
    /// <param name="tuerkomponentenManager"></param>
    /// <param name="berechtigungsgruppenbausteineManager"></param>
    /// <param name="berechtigungsgruppenManager"></param>
    public KomponentenCache(
        IMapper mapper, 
        ISchliessmedienManager identmedienManager, 
        ITuerkomponentenManager tuerkomponentenManager,
        IBerechtigungsgruppenbausteineManager berechtigungsgruppenbausteineManager,
        IBerechtigungsgruppenManager berechtigungsgruppenManager)
    {
        _mapper = mapper;
        _identmedienManager = identmedienManager;
        _tuerkomponentenManager = tuerkomponentenManager;
        _berechtigungsgruppenbausteineManager = berechtigungsgruppenbausteineManager;
        _berechtigungsgruppenManager = berechtigungsgruppenManager;
        _aktorIdTuerkomponenteDictionary = new Dictionary<long, TuerkomponenteDTO>();
        _aktorDictionary = new Dictionary<long, AktorDTO>();
        _emaAktorIds = new HashSet<long>();
        _identmedienDictionary = new Dictionary<long, SchliessmediumGetDTO>();
        _tuerkomponentenDictionary = new Dictionary<long, TuerkomponenteDTO>();
        _berechtigungsgruppenBausteinDictionary = new Dictionary<long, Berechtigungsgruppenbaustein?>();
        _berechtigungsgruppenDictionary = new Dictionary<long, Berechtigungsgruppe?>();
    }

    /// <summary>
    /// Leert den Kompnentencache
    /// </summary>
    public void Clear()
    {
        // All maps are emptied together, so no door, actor or eMA mark from the previous batch can
        // outlive its related entries.
        _aktorIdTuerkomponenteDictionary.Clear();
        _aktorDictionary.Clear();
        _emaAktorIds.Clear();
        _identmedienDictionary.Clear();
        _tuerkomponentenDictionary.Clear();
        _berechtigungsgruppenBausteinDictionary.Clear();
        _berechtigungsgruppenDictionary.Clear();
    }

    /// <summary>
    /// Initialer Aufruf der verwendet werden soll.
    /// </summary>
    /// <param name="aktorIds"></param>
    /// <param name="identmediumIds"></param>
    public void FillByIds(IEnumerable<long> aktorIds, IEnumerable<long> identmediumIds)
    {
        // The capacity is set only when the count is known without enumerating, so a lazy sequence
        // is not run twice. The sequence is enumerated once, by the query below.
        if (aktorIds.TryGetNonEnumeratedCount(out var count))
        {
            _aktorDictionary.EnsureCapacity(count);
            _aktorIdTuerkomponenteDictionary.EnsureCapacity(count);
        }

        // Alle Tuerkomponenten aus den Aktoren suchen, DTO generieren. 
        var tuerkomponenten = _tuerkomponentenManager.GetItemsByAktorIdsIdWithAktorList(aktorIds);
        foreach (var tuerkomponente in tuerkomponenten)
        {
            AddOrUpdateTuerkomponente(tuerkomponente);
        }

        // The same presizing rule applies to the media ids.
        if (identmediumIds.TryGetNonEnumeratedCount(out count))
        {
            _identmedienDictionary.EnsureCapacity(count);
        }

        var identmedien = _identmedienManager.GetSchliessmedienByIdList(identmediumIds);
        foreach (var identmedium in identmedien)
        {
            // An id returned twice keeps the last mapped DTO. Media that do not exist get no entry
            // here, and GetIdentmedium loads and caches them on demand.
            _identmedienDictionary[identmedium.Id] = _mapper.Map<SchliessmediumGetDTO>(identmedium);
        }
    }

    private void AddOrUpdateTuerkomponente(TuerkomponenteDTO tuerkomponente)
    {
        // Actors are indexed from this list, so a door without a loaded actor list would leave the
        // actor lookups empty. It is rejected instead.
        if (tuerkomponente.AktorenList == null)
        {
            throw new ArgumentOutOfRangeException(nameof(tuerkomponente), tuerkomponente.AktorenList,
                "AktorenList not set");
        }

        // The entry is overwritten, so reloading a door replaces the earlier DTO under the same
        // id.
        _tuerkomponentenDictionary[tuerkomponente.Id] = tuerkomponente;

        foreach (var aktor in tuerkomponente.AktorenList)
        {
            _aktorDictionary[aktor.Id] = aktor;
            // Every actor of the door maps to the same DTO instance, so lookups by door id and by
            // actor id return the same object.
            _aktorIdTuerkomponenteDictionary[aktor.Id] = tuerkomponente;
        }

        // Only eMA doors in the EmaBerechtigung mode mark an actor as an eMA actor. Anything read
        // through IsEmaAktor depends on this check running whenever a door is added.
        if (tuerkomponente is { EmaKomponente: true, Betriebsart: TuerkomponenteDTO.Betriebsarten.EmaBerechtigung })
        {
            if (tuerkomponente.AktorenList is { Count: > 1 })
            {
                // Only the second actor (index 1) is recorded. For an actor list with ids 7 and 9,
                // only 9 goes into the set. A door with a single actor adds nothing.
                _emaAktorIds.Add(tuerkomponente.AktorenList[1].Id);
            }
        }
    }

    /// <summary>
    /// Lädt Bausteinentities asynchron, da diese wahrscheinlich nie wieder im Batch benötigt werden.
    /// </summary>
    /// <param name="ids"></param>
    public async Task FillBerechtigungsgruppenBausteineByIdsAsync(IReadOnlyCollection<long> ids)
    {
        // Capacity setzen
        _berechtigungsgruppenBausteinDictionary.EnsureCapacity(ids.Count);
        // Enties laden
        var bausteine = _berechtigungsgruppenbausteineManager.EntityQueryBase
            .Where(bgb => ids.Contains(bgb.Id)).AsAsyncEnumerable();
        // The results are streamed from the database and stored one by one as they arrive.
        await foreach (var baustein in bausteine)
        {
            _berechtigungsgruppenBausteinDictionary[baustein.Id] = baustein;
        }

        // Fehlende geladene Bausteine abfüllen im Dictionary, um Doppelzugriffe auf die DB zu verhindern.
        foreach (var id in ids)
        {
            // TryAdd keeps the entities found above and stores null only for ids the database did
            // not return. For ids 1, 2 and 3 where only 1 and 3 exist, id 2 is cached as null, and
            // later lookups for it skip the database.
            _berechtigungsgruppenBausteinDictionary.TryAdd(id, null);
        }
    }

    /// <summary>
    /// Lädt BerechtigungsgruppenEntities vorab asynchron, da diese wahrscheinlich nie wieder im Batch benötigt werden.
    /// </summary>
    /// <param name="ids"></param>
    public async Task FillBerechtigungsgruppenByIdsAsync(IReadOnlyCollection<long> ids)
    {
        // Capacity setzen
        _berechtigungsgruppenDictionary.EnsureCapacity(ids.Count);
        // Enties laden
        var berechtigungsgruppen =
            _berechtigungsgruppenManager.EntityQueryBase.Where(bgb => ids.Contains(bgb.Id)).AsAsyncEnumerable();
        await foreach (var berechtigungsgruppe in berechtigungsgruppen)
        {
            _berechtigungsgruppenDictionary[berechtigungsgruppe.Id] = berechtigungsgruppe;
        }

        // Fehlende geladene Berechtigungsgruppen abfüllen im Dictionary, um Doppelzugriffe auf die DB zu verhindern.
        foreach (var id in ids)
        {
            // Same rule as for the blocks: found groups stay, and missing ids are cached as null
            // so they are not queried again.
            _berechtigungsgruppenDictionary.TryAdd(id, null);
        }
    }

    /// <summary>
    /// Gibt den Aktor zur AktorenId zurück
    /// </summary>
    public AktorDTO? GetAktor(long aktorId)
    {
        // On a miss, the door is loaded by actor id. That also fills the actor dictionary and the
        // eMA set, which is why the lookup is repeated afterwards.
        if (!_aktorDictionary.TryGetValue(aktorId, out var aktor))
        {
            // versuchen die fehlende Tuerkomponente zu laden und dann nochmal abfragen.
            GetTuerkomponenteByAktorId(aktorId);
            
            if (!_aktorDictionary.TryGetValue(aktorId, out aktor))
            {
                // The miss is stored as null, so a second call for the same id returns from the
                // cache without another database query.
                _aktorDictionary.TryAdd(aktorId, null);
            }
        }
        return aktor;
    }

    /// <summary>
    /// Gibt das Identmedium zur IdentmediumId zurück
    /// </summary>
    public SchliessmediumGetDTO? GetIdentmedium(long identmediumId)
    {
        if (!_identmedienDictionary.TryGetValue(identmediumId, out var identmedium))
        {
            identmedium = null;
            var schliessmedium = _identmedienManager.GetById(identmediumId);
            if (schliessmedium != null)
            {
                identmedium = _mapper.Map<SchliessmediumGetDTO>(schliessmedium);
            }
            // Unknown media are cached as null as well, so each id reaches the database at most
            // once per batch.
            _identmedienDictionary.TryAdd(identmediumId, identmedium);
        }
        return identmedium;
    }

    /// <summary>
    /// Gibt die Tuerkomponente mit den Aktoren zur id zurück
    /// </summary>
    public TuerkomponenteDTO? GetTuerkomponente(long tuerkomponenteId)
    {
        if (_tuerkomponentenDictionary.TryGetValue(tuerkomponenteId, out var result))
        {
            return result;
        }

        var tuerkomponente = _tuerkomponentenManager.GetByIdWithAktorlist(tuerkomponenteId);
        if (tuerkomponente == null)
        {
            // A missing door is remembered as null. The next call then returns through the first
            // branch.
            _tuerkomponentenDictionary.TryAdd(tuerkomponenteId, null);
            return null;
        }
        
        // The manager returns an entity here, while the actor-based query returns DTOs directly.
        // So only this path maps.
        result = _mapper.Map<TuerkomponenteDTO>(tuerkomponente);
        AddOrUpdateTuerkomponente(result);

        return result;
    }

    /// <summary>
    /// Gibt die Tuerkomponente mit den Aktoren zur AktorenId zurück
    /// </summary>
    public TuerkomponenteDTO? GetTuerkomponenteByAktorId(long aktorId)
    {
        if (_aktorIdTuerkomponenteDictionary.TryGetValue(aktorId, out var tuerkomponente))
        {
            return tuerkomponente;
        }

        // Only the first returned door is used, so the actor is assigned to that door alone.
        var tuerkomponenten = _tuerkomponentenManager.GetItemsByAktorIdsIdWithAktorList(new[] { aktorId });
        tuerkomponente = tuerkomponenten.FirstOrDefault();
        if (tuerkomponente == null)
        {
            // The miss is recorded under the actor id only. The actor dictionary stays untouched,
            // and GetAktor records its own miss.
            _aktorIdTuerkomponenteDictionary.TryAdd(aktorId, null);
            return null;
        }

        AddOrUpdateTuerkomponente(tuerkomponente);

        return tuerkomponente;
    }

    /// <summary>
    /// Prüft ob es sich beim Aktor aktorId um einen zweiten Aktor handelt, der nur für eine eMA Tuerkomponente verwendet werden kann.
    /// </summary>
    public bool IsEmaAktor(long aktorId)
    {
        // Berechnet die Aktoren neu, wenn es die Aktorid noch nicht gibt.
        GetAktor(aktorId);
        return _emaAktorIds.Contains(aktorId);
    }

    /// <summary>
    /// Gibt den Aktor zurück oder null, wenn nicht gefunden.
    /// </summary>
    public bool TryGetAktor(long aktorId, [NotNullWhen(true)] out AktorDTO? aktor)
    {
        aktor = GetAktor(aktorId);
        return aktor != null;
    }

    /// <summary>
    /// Gibt das Identmedium zurück oder null, wenn nicht gefunden.
    /// </summary>
    public bool TryGetIdentmedium(long identmediumId, [NotNullWhen(true)] out SchliessmediumGetDTO? identmedium)
    {
        identmedium = GetIdentmedium(identmediumId);
        return identmedium != null;
    }

    /// <summary>
    /// Gibt die Tuerkomponente mit den Aktoren zurück oder null, wenn nicht gefunden.
    /// </summary>
    public bool TryGetTuerkomponente(long tuerkomponenteId, [NotNullWhen(true)] out TuerkomponenteDTO? tuerkomponente)
    {
        tuerkomponente = GetTuerkomponente(tuerkomponenteId);
        return tuerkomponente != null;
    }

    /// <summary>
    /// Gibt die Tuerkomponente mit den Aktoren zurück oder null, wenn nicht gefunden.
    /// </summary>
    public bool TryGetTuerkomponenteByAktorId(long aktorId, [NotNullWhen(true)] out TuerkomponenteDTO? tuerkomponente)
    {
        tuerkomponente = GetTuerkomponenteByAktorId(aktorId);
        return tuerkomponente != null;
    }

    /// <summary>
    /// Gibt den Berechtigungsgruppenbaustein zurück oder null, wenn er nicht gefunden wurde. 
    /// Kann im Gegensatz zur normalen Nutzung auch Returnen, wenn die Entity schon so im Cache ist.
    /// </summary>
    public async Task<Berechtigungsgruppenbaustein?> TryGetBerechtigungsgruppenBausteinByIdAsync(long id)
    {
        // A cached null counts as a hit, so a block known to be missing returns null without a
        // query.
        if (_berechtigungsgruppenBausteinDictionary.TryGetValue(id, out var baustein))
        {
            return baustein;
        }
        var data = await _berechtigungsgruppenbausteineManager.GetByIdAsync(id);
        baustein = data;
        // Reached only when the id is absent from the dictionary. A null result is cached as well.
        _berechtigungsgruppenBausteinDictionary.Add(id, baustein);

        return baustein;
    }

    /// <summary>
    /// Gibt die Berechtigungsgruppe zurück oder null, wenn sie nicht gefunden wurde.
    /// </summary>
    public async Task<Berechtigungsgruppe?> TryGetBerechtigungsgruppeByIdAsync(long id)
    {
        if (_berechtigungsgruppenDictionary.TryGetValue(id, out var baustein))
        {
            return baustein;
        }
        var data = await _berechtigungsgruppenManager.GetByIdAsync(id);
        baustein = data;
        // As with blocks, a null result is stored so the id is not queried again.
        _berechtigungsgruppenDictionary.Add(id, baustein);
        return baustein;
    }
}
