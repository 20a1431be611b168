/*
 * Data-manager contract for FirmwareupdateZkz with separate get and set DTOs: a lookup by Zkz id,
 * a batch add-or-update under a principal, pending updates, and deletion by firmware update id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.DataManager;

public interface IFirmwareupdateZkzManager : IBaseDataManager<FirmwareupdateZkz, FirmwareupdateZkzDTO, FirmwareupdateZkzSetDTO>
{
    Task<FirmwareupdateZkz?> GetByZkzIdAsync(long zkzId);

    Task<List<FirmwareupdateZkz>> AddOrUpdateAsync(IReadOnlyCollection<FirmwareupdateZkzSetDTO> firmwareupdateZkzs, IBlueControlPrincipal principal, bool withTransaction = true);
    /// <summary>
    /// Returned as IQueryable, so callers can still compose the query.
    /// </summary>
    IQueryable<FirmwareupdateZkz> GetPendingFirmwareupdates();
    Task<int> DeleteByFirmwareupdateIdAsync(long firmwareupdateId, IBlueControlPrincipal principal);
}
