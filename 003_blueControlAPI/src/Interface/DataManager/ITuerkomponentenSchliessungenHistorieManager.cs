/*
 * Declares how TuerkomponentenSchliessungenHistorie entries are added.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface ITuerkomponentenSchliessungenHistorieManager : IBaseDataManager<TuerkomponentenSchliessungenHistorie, TuerkomponentenSchliessungenHistorieDTO>
{
    /// <summary>
    /// withTransaction defaults to true, so callers must pass false to opt out.
    /// </summary>
    Task AddAsync(TuerkomponentenSchliessungenHistorie entity, bool withTransaction = true);
}
