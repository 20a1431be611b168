/*
 * Data manager for access-authorized events of online components; it adds an async lookup of the
 * DTO tied to one event id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace blueControlAPI.Datamodell.DataManager
{
    //-----------------------------------------------------------------------------------------------------------
    public class EventOnlineComponentAccessAuthorizedDataManager
            : BaseDataManager<EventOnlineComponentAccessAuthorized, EventOnlineComponentAccessAuthorizedDTO>
            , IEventOnlineComponentAccessAuthorizedDataManager
    {
        /// <summary>
        /// Hands the environment to BaseDataManager, whose inherited DTO query the lookup below
        /// runs on.
        /// </summary>
        public EventOnlineComponentAccessAuthorizedDataManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        { }

        //-----------------------------------------------------------------------------------------------------------
        public async Task<EventOnlineComponentAccessAuthorizedDTO> GetByEventIdDtoAsync(long eventId)
        {
            // Returns null when no row has that EventId; if several rows match, the first one the
            // query yields is returned.
            var itemDto = await EntityDtoQueryBase.FirstOrDefaultAsync(it => it.EventId == eventId);
            return itemDto;
        }
    }
}
