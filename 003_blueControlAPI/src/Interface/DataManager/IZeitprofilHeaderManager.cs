/*
 * Data manager for ZeitprofilHeader records, addressed by database id or by Zeitprofil number.
 * Beyond base CRUD it adds creation under a principal and batch deletion, which can also rearrange
 * the global Zeitprofil numbers. It offers lookup by number, paged and type-filtered listing, and
 * full or Bezeichnung-only updates.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager
{
    public interface IZeitprofilHeaderManager : IBaseDataManager<ZeitprofilHeader, ZeitprofilHeaderDTO>
    {
        Task AddAsync(ZeitprofilHeaderDTO entityDTO, IBlueControlPrincipal principal);
        Task DeleteBatchAsync(List<long> idList, bool rearrangeGlobalZeitprofilnummern);
        ZeitprofilHeaderDTO GetByZeitprofilNrDto(int zeitprofilNr);
        blueControlAPI.Helper.PagedResult<ZeitprofilHeaderDTO> GetItems(ZeitprofilHeaderDTO.ListQueryParameters queryParameters);
        /// <summary>
        /// Besides the filtered list, maxZeitprofilNummer comes back as an out value, so one call
        /// yields both.
        /// </summary>
        List<ZeitprofilHeaderDTO> GetZeitprofile(List<ZeitprofilHeaderDTO.Zeitprofiltypen> zeitprofiltypen, out int maxZeitprofilNummer);
        Task UpdateZpAsync(long id, ZeitprofilHeaderDTO entityDTO, bool specialFlag, IBlueControlPrincipal principal);
        Task UpdateBezeichnungAsync(long dbId, string neuBezeichnung, string neuBeschreibung, IBlueControlPrincipal principal);
    }
}
