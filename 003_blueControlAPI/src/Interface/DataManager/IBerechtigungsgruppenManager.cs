/*
 * Declares the data-access contract for Berechtigungsgruppe. It covers paged listing filtered by
 * Bezeichnung and Mandant, copying a group under a new Bezeichnung, reading groups from a BDE
 * import, and synchronous assignment checks by database id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.DataManager
{
    public interface IBerechtigungsgruppenManager : IBaseDataManager<Berechtigungsgruppe, BerechtigungsgruppeDTO>, IMandantFilteredDataManager<Berechtigungsgruppe>
    {
        /// <summary>
        /// sortBy defaults to an empty string and sort to ascending; both filter lists are
        /// required.
        /// </summary>
        public Task<PagedResult<BerechtigungsgruppeDTO>> GetItemsAsync(int page, int pageSize, List<string> gruppenbezeichnungen, List<long> mandanten, string sortBy = "", SortType sort = SortType.ASC);

        public Task<Berechtigungsgruppe> GruppeKopierenAsync(long dbId, string neueBezeichnung, IBlueControlPrincipal principal);

        public Task<List<Berechtigungsgruppe>> GetBerechtigungsgruppenFromBdeImportAsync(long bdeAuftragsnummer);

        public bool PruefeAktorZuordnungErlaubt(AktorZuBerechtigungsgruppeDTO zuordnungAktor);

        public bool PruefeZuordnung(long dbId);

        public bool PruefeNurOnlineZuordnungVorhanden(long dbId);

        public GlobalEnums.AssignedComponentTypes GetAssignedComponentTypes(long dbId);
    }
}
