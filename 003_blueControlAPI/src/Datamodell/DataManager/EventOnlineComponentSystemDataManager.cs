/*
 * Data manager for system events of online components; it adds a synchronous lookup of the DTO
 * tied to one event id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.Linq;

namespace blueControlAPI.Datamodell.DataManager
{
    //-----------------------------------------------------------------------------------------------------------
    public class EventOnlineComponentSystemDataManager
            : BaseDataManager<EventOnlineComponentSystem, EventOnlineComponentSystemDTO>
            , IEventOnlineComponentSystemDataManager
    {
        /// <summary>
        /// Passes the environment to BaseDataManager, source of the DTO query below.
        /// </summary>
        public EventOnlineComponentSystemDataManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        { }

        //-----------------------------------------------------------------------------------------------------------
        public EventOnlineComponentSystemDTO GetByEventIdDto(long eventId)
        {
            // Returns null when no row has that EventId; with several matches, the first one the
            // query yields wins.
            var itemDto = EntityDtoQueryBase.FirstOrDefault(it => it.EventId == eventId);
            return itemDto;
        }
    }
}
