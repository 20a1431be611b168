/*
 * Declares the data-access contract for EntraIdVerbindung. It adds one UpdateAsync overload that
 * takes a basic DTO and a specialFlag, with withTransaction defaulting to true.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.DataManager;

public interface IEntraIdVerbindungenManager : IBaseDataManager<EntraIdVerbindung, EntraIdVerbindungDTO>
{
    public Task UpdateAsync(long id, EntraIdVerbindungBasicDTO entityDTO, bool specialFlag, IBlueControlPrincipal principal, bool withTransaction = true);
}
