/*
 * Data manager for ZeitprofilTagesliste entries, read by their ZeitprofilHeader id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager
{
    public interface IZeitprofilTageslistenManager : IBaseDataManager<ZeitprofilTagesliste, ZeitprofilTageslisteDTO>
    {
        /// <summary>
        /// A synchronous and an asynchronous lookup for one header id, then a batch variant taking
        /// several header ids.
        /// </summary>
        List<ZeitprofilTageslisteDTO> GetByZpHeaderId(long id);
        Task<List<ZeitprofilTageslisteDTO>> GetByZpHeaderIdAsync(long id);
        Task<List<ZeitprofilTageslisteDTO>> GetByZpHeaderIdsAsync(IReadOnlyCollection<long> ids);
    }
}
