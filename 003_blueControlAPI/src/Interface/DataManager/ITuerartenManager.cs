/*
 * Manages Tuerart entities through WertemengeDTO and returns id-to-Bezeichnung pairs, where the id
 * key is nullable.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

public interface ITuerartenManager : IBaseDataManager<Tuerart, WertemengeDTO>
{
    Task<IEnumerable<KeyValuePair<long?, string>>> GetTuerartIdToBezeichnungMappingsAsync();
}
