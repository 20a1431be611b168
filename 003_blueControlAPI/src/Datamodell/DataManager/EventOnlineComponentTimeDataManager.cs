/*
 * Data manager for time events of online components, relying only on what BaseDataManager
 * provides.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.Linq;

namespace blueControlAPI.Datamodell.DataManager
{
    //-----------------------------------------------------------------------------------------------------------
    public class EventOnlineComponentTimeDataManager
            : BaseDataManager<EventOnlineComponentTime, EventOnlineComponentTimeDTO>
            , IEventOnlineComponentTimeDataManager
    {
        /// <summary>
        /// The only member; it passes the environment on to the base class.
        /// </summary>
        public EventOnlineComponentTimeDataManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        { }
    }
}
