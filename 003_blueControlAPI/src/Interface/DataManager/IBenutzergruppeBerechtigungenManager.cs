/*
 * Extends the base manager for BenutzergruppeBerechtigung with mandant filtering. It adds reads by
 * Benutzergruppe id, checks for a BerechtigungsobjektId, admin checks and a principal-scoped list.
 * It also has a paged list filtered by group ids, a bulk change and a delete by group.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.DataManager;

public interface IBenutzergruppeBerechtigungenManager : IBaseDataManager<BenutzergruppeBerechtigung, BenutzergruppeBerechtigungDTO>, IMandantFilteredDataManager<BenutzergruppeBerechtigung>
{
    Task<List<BenutzergruppeBerechtigung>> GetBerechtigungenByBenutzergruppenIdAsync(long benutzergruppeId);

    /// <summary>
    /// Takes only the object id, so the user being checked is not passed in and must come from
    /// state outside the call.
    /// </summary>
    bool IsBenutzerBerechtigt(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId berechtigungsobjektId);

    Task<bool> IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId berechtigungsobjektId);

    bool HasAdminBerechtigungen(long benutzergruppeId);

    Task<bool> HasAdminBerechtigungenAsync(long benutzergruppeId);

    Task<List<BenutzergruppeBerechtigungDTO>> GetItemListAsync(IBlueControlPrincipal principal);

    Task<PagedResult<BenutzergruppeBerechtigungDTO>> GetItemsAsync(int page, int pageSize, string sortBy,
        SortType sort, List<long> benutzergruppen);

    IReadOnlyList<BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung> GetBerechtigungsobjektIdsWithCard();

    /// <summary>
    /// Takes one group id, a list of BerechtigungsobjektIds and the principal who makes the change.
    /// </summary>
    Task MassenAenderungAsync(long benutzergruppeId,
        List<BenutzergruppeBerechtigungDTO.BerechtigungsobjektId> berechtigungsobjektList,
        IBlueControlPrincipal principal);

    Task DeleteByBenutzergruppeAsync(long benutzergruppeId, IBlueControlPrincipal principal);
}
