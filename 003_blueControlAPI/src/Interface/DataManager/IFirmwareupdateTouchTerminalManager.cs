/*
 * Data-manager contract for FirmwareupdateTouchTerminal with separate get and set DTOs: a lookup
 * by touch terminal id, a batch add-or-update under a principal, a query of pending updates, and
 * deletion by firmware update id that returns a count.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.DataManager;

public interface IFirmwareupdateTouchTerminalManager : IBaseDataManager<FirmwareupdateTouchTerminal, FirmwareupdateTouchTerminalDTO, FirmwareupdateTouchTerminalSetDTO>
{
    Task<FirmwareupdateTouchTerminal?> GetByTouchTerminalIdAsync(long touchTerminalId);

    Task<List<FirmwareupdateTouchTerminal>> AddOrUpdateAsync(IReadOnlyCollection<FirmwareupdateTouchTerminalSetDTO> firmwareupdateTouchTerminals, IBlueControlPrincipal principal, bool withTransaction = true);
    /// <summary>
    /// Returned as IQueryable, so callers can add filters before the query runs.
    /// </summary>
    IQueryable<FirmwareupdateTouchTerminal> GetPendingFirmwareupdates();
    Task<int> DeleteByFirmwareupdateIdAsync(long firmwareupdateId, IBlueControlPrincipal principal);
}
