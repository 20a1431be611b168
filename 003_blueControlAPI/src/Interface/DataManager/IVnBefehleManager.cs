/*
 * Read contract for VnBefehl commands: paged listing, with or without change status, driven by the
 * same CombinedListQueryParameters, plus a step that fills change status for one DTO.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager
{
    public interface IVnBefehleManager
    {
        Task<PagedResult<VnBefehlMitAenderungStatusDTO>> GetItemsMitAenderungStatusAsync(VnBefehlDTO.CombinedListQueryParameters queryParameters);
        Task<PagedResult<VnBefehlDTO>> GetItemsAsync(VnBefehlDTO.CombinedListQueryParameters queryParameters);
        /// <summary>
        /// No value is returned, so results go into the passed list or dto.
        /// </summary>
        Task PopulateAenderungStatusAsync(List<AenderungStatusDTO> aenderungsStatus, IEnumerable<AenderungStatusDTO> transaktionsStatusDtos, VnBefehlDTO dto);
    }
}
