/*
 * Data-manager contract for EventOnlineComponentSystem: the base operations plus a synchronous DTO
 * lookup by event id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface IEventOnlineComponentSystemDataManager : IBaseDataManager<EventOnlineComponentSystem, EventOnlineComponentSystemDTO>
{
    EventOnlineComponentSystemDTO GetByEventIdDto(long eventId);
}
