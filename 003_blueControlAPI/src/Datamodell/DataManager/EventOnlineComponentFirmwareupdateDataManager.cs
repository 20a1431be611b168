/*
 * Data manager for firmware-update events of online components, relying only on what
 * BaseDataManager provides.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.Linq;

namespace blueControlAPI.Datamodell.DataManager
{
    //-----------------------------------------------------------------------------------------------------------
    public class EventOnlineComponentFirmwareupdateDataManager
            : BaseDataManager<EventOnlineComponentFirmwareupdate, EventOnlineComponentFirmwareupdateDTO>
            , IEventOnlineComponentFirmwareupdateDataManager
    {
        /// <summary>
        /// The only member; it passes the environment on to the base class.
        /// </summary>
        public EventOnlineComponentFirmwareupdateDataManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        { }
    }
}
