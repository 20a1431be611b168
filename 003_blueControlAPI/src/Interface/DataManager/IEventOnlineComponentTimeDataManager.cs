/*
 * Base data manager over online-component time events and their DTO, adding no members.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface IEventOnlineComponentTimeDataManager : IBaseDataManager<EventOnlineComponentTime, EventOnlineComponentTimeDTO>
{
}
