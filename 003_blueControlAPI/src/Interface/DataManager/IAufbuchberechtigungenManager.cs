/*
 * Extends the base manager for Aufbuchberechtigung, which here also has a separate set-DTO type.
 * It adds an async paged listing and a bulk step that takes a sequence of reader ids.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;

namespace blueControlAPI.Interface.DataManager;

public interface IAufbuchberechtigungenManager : IBaseDataManager<Aufbuchberechtigung, AufbuchberechtigungDTO, AufbuchberechtigungSetDTO>
{
    Task<PagedResult<AufbuchberechtigungDTO>> GetItemsAsync(AufbuchberechtigungDTO.ListQueryParameters queryParameters);

    Task PopulateExistingBookupAuthorizationsWithNewBookupLocations(IEnumerable<long> bookupReaderIDs);
}
