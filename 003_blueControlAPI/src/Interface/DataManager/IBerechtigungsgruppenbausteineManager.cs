/*
 * Declares the data-access contract for Berechtigungsgruppenbaustein. It covers paged listing
 * filtered by Bezeichnung and Mandant, copying under a new name, and synchronous assignment checks
 * by database id. Its members match IBerechtigungsgruppenManager except for the BDE import lookup.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.DataManager
{
    public interface IBerechtigungsgruppenbausteineManager : IBaseDataManager<Berechtigungsgruppenbaustein, BerechtigungsgruppenbausteinDTO>, IMandantFilteredDataManager<Berechtigungsgruppenbaustein>
    {
        public Task<PagedResult<BerechtigungsgruppenbausteinDTO>> GetItemsAsync(int page, int pageSize, List<string> gruppenbausteinbezeichnungen, List<long> mandanten, string sortBy = "", SortType sort = SortType.ASC);

        /// <summary>
        /// Returns the copy as an entity rather than a DTO.
        /// </summary>
        public Task<Berechtigungsgruppenbaustein> GruppeKopierenAsync(long dbId, string neueBezeichnung, IBlueControlPrincipal principal);

        public bool PruefeAktorZuordnungErlaubt(AktorZuBerechtigungsgruppenbausteinDTO zuordnungAktor);

        public bool PruefeZuordnung(long dbId);

        public bool PruefeNurOnlineZuordnungVorhanden(long dbId);

        public GlobalEnums.AssignedComponentTypes GetAssignedComponentTypes(long dbId);
    }
}
