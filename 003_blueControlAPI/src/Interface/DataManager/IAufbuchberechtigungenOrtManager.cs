/*
 * Extends the base manager for AufbuchberechtigungOrt with entity lists by Aufbuchberechtigung id
 * or Tuerkomponente id, and an async delete keyed by an Aufbuch id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface IAufbuchberechtigungenOrtManager : IBaseDataManager<AufbuchberechtigungOrt, AufbuchberechtigungOrtDTO>
{
    List<AufbuchberechtigungOrt> GetItemsByAufbuchberechtigungId(long id);

    List<AufbuchberechtigungOrt> GetItemsByTuerkomponenteId(long id);

    Task DeleteAllWithAufbuchIdAsync(long id);
}
