/*
 * Declares how TuerkomponentenBatterieHistorie entries are added.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface ITuerkomponentenBatterieHistorieManager : IBaseDataManager<TuerkomponentenBatterieHistorie, TuerkomponentenBatterieHistorieDTO>
{
    /// <summary>
    /// withTransaction defaults to true, so callers must pass false to opt out.
    /// </summary>
    Task AddAsync(TuerkomponentenBatterieHistorie entity, bool withTransaction = true);
}
