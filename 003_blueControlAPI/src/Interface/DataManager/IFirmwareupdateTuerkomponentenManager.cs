/*
 * Data-manager contract for FirmwareupdateTuerkomponente with separate get and set DTOs. It offers
 * lookups by Tuerkomponente id and by component ids, get-or-add by WH-UIDs, sending records by id,
 * a batch add-or-update under a principal, a query of pending updates for online components, and
 * deletion by firmware update id that returns a count.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.DataManager;

public interface IFirmwareupdateTuerkomponentenManager : IBaseDataManager<FirmwareupdateTuerkomponente, FirmwareupdateTuerkomponenteDTO, FirmwareupdateTuerkomponenteSetDTO>
{
    Task<FirmwareupdateTuerkomponente?> GetByTuerkomponenteIdAsync(long tuerkomponenteId);
    /// <summary>
    /// Takes int component ids, unlike the long ids of the other lookups, and returns a
    /// materialised List rather than a query.
    /// </summary>
    List<FirmwareupdateTuerkomponente> GetByTuerkomponenteKomponentenIds(IEnumerable<int> komponentenIds);

    /// <summary>
    /// Ruft FirmwareupdateTuerkomponenten zu den gegebenen WH-UIDs ab, bzw. legt solche an, falls noch keine vorhanden sind.
    /// </summary>
    Task<IEnumerable<FirmwareupdateTuerkomponente>> GetOrAddForWhUidsIfNeededAsync(IReadOnlyCollection<long> whUids);

    Task SendToBxpAsync(List<long> ids);
    /// <summary>
    /// Unlike the touch-terminal and Zkz variants, it takes a mutable List and a required flag that
    /// controls whether added immediate updates also create VnFirmwareupdate transactions.
    /// </summary>
    Task<List<FirmwareupdateTuerkomponente>> AddOrUpdateAsync(List<FirmwareupdateTuerkomponenteSetDTO> firmwareupdateTuerkomponenten, IBlueControlPrincipal principal, bool createVnFirmwareupdateTransaktionenForAddedImmediateUpdates, bool withTransaction = true);
    IQueryable<FirmwareupdateTuerkomponente> GetPendingFirmwareupdatesForOnlineTuerkomponenten();
    Task<int> DeleteByFirmwareupdateIdAsync(long firmwareupdateId, IBlueControlPrincipal principal);
}
