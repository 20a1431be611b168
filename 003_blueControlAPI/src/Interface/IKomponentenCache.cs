/*
 * Cache contract for component lookups: Clear empties it, the Fill methods preload entries by id
 * collections, and the Get and TryGet methods read them. The TryGet variants report presence
 * through a bool, and NotNullWhen(true) lets the compiler treat the out value as non-null after a
 * true result.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace blueControlAPI.Interface;

public interface IKomponentenCache
{
    void Clear();

    /// <summary>
    /// Either id collection may be passed as null, as its nullable annotation allows.
    /// </summary>
    void FillByIds(IEnumerable<long>? aktorIds, IEnumerable<long>? identmediumIds);

    Task FillBerechtigungsgruppenBausteineByIdsAsync(IReadOnlyCollection<long>? ids);
    
    Task FillBerechtigungsgruppenByIdsAsync(IReadOnlyCollection<long>? ids);

    AktorDTO GetAktor(long aktorId);
    
    SchliessmediumGetDTO GetIdentmedium(long identmediumId);
    
    TuerkomponenteDTO GetTuerkomponente(long tuerkomponenteId);
    
    TuerkomponenteDTO GetTuerkomponenteByAktorId(long aktorId);

    bool IsEmaAktor(long aktorId);

    bool TryGetAktor(long aktorId, [NotNullWhen(true)] out AktorDTO? aktor);

    bool TryGetIdentmedium(long identmediumId, [NotNullWhen(true)] out SchliessmediumGetDTO? identmedium);
    
    bool TryGetTuerkomponente(long tuerkomponenteId, [NotNullWhen(true)] out TuerkomponenteDTO? tuerkomponente);
    
    bool TryGetTuerkomponenteByAktorId(long aktorId, [NotNullWhen(true)] out TuerkomponenteDTO? tuerkomponente);

    /// <summary>
    /// Unlike the synchronous TryGet methods, these async lookups signal absence with a null result
    /// instead of a bool.
    /// </summary>
    Task<Berechtigungsgruppenbaustein?> TryGetBerechtigungsgruppenBausteinByIdAsync(long id);

    Task<Berechtigungsgruppe?> TryGetBerechtigungsgruppeByIdAsync(long id);
}
