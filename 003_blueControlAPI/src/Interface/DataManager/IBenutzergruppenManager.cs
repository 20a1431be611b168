/*
 * Extends the base Benutzergruppe manager with mandant filtering and a paged listing whose two
 * nullable int filters may be passed as null.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;

namespace blueControlAPI.Interface.DataManager;

public interface IBenutzergruppenManager : IBaseDataManager<Benutzergruppe, BenutzergruppeDTO>, IMandantFilteredDataManager<Benutzergruppe>
{
    PagedResult<BenutzergruppeDTO> GetItems(int page, int pageSize, string sortBy,
        SortType sort, string filter, int? programmiergeraeteNutzung, int? anmeldungMitKarte);
}
