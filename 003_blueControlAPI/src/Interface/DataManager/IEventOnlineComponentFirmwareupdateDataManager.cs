/*
 * Base data manager over online-component firmware-update events and their DTO, adding no members.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface IEventOnlineComponentFirmwareupdateDataManager : IBaseDataManager<EventOnlineComponentFirmwareupdate, EventOnlineComponentFirmwareupdateDTO>
{
}
