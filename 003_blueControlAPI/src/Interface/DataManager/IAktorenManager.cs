/*
 * Data manager contract for Aktor entities and DTOs. It adds lookups by Tuerkomponente id, a limit
 * status, the current maximum actor number as a uint, and queries that take a set of ids and
 * return actor ids or actors.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

public interface IAktorenManager: IBaseDataManager<Aktor, AktorDTO>
{
    Task<List<AktorDTO>> GetDtoByTuerkomponenteIdAsync(long id);
    
    /// <summary>
    /// The aktor parameter defaults to 1, so a call that passes only the id uses aktor = 1.
    /// </summary>
    Task<Aktor> GetByTuerkomponenteIdAsync(long id, int aktor = 1);
    
    Task<List<Aktor>> GetAllByTuerkomponenteIdAsync(long id);
    
    Task<LimitStatusDTO> GetAktorenLimitStatusAsync();
    
    Task<uint> GetCurrentMaxAktorNummerAsync();
    
    Task<HashSet<long>> GetEmaAktorIdsAsync(IReadOnlySet<long> aktorenIds);
    
    Task<List<Aktor>> GetVerwendeteHotelTuerkomponentenAktorenAsync(ISet<long> tuerIds);
}
