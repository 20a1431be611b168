/*
 * Data manager for per-user alarm settings. It offers a synchronous paged query by list parameters
 * and an async sync of an import DTO for a principal that yields an import result.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

public interface IAlarmEinstellungenBenutzerManager : IBaseDataManager<AlarmEinstellungBenutzer, AlarmEinstellungBenutzerDTO>
{
    PagedResult<AlarmEinstellungBenutzerDTO> GetItems(AlarmEinstellungBenutzerDTO.ListQueryParameters queryParameters);

    /// <summary>
    /// withTransaction defaults to true when omitted.
    /// </summary>
    Task<ImportResultDTO> SyncItemsAsync(AlarmEinstellungBenutzerImportDTO items, IBlueControlPrincipal principal, bool withTransaction = true);
}
