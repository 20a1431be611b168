/*
 * Mirrors the Ort manager for AufbuchberechtigungZeit, but its lookup by Aufbuchberechtigung id
 * returns DTOs rather than entities.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface IAufbuchberechtigungenZeitManager : IBaseDataManager<AufbuchberechtigungZeit, AufbuchberechtigungZeitDTO>
{
    List<AufbuchberechtigungZeitDTO> GetItemsByAufbuchberechtigungId(long id);

    Task DeleteAllWithAufbuchIdAsync(long id);
}
