/*
 * Declares a data manager for EventOnlineComponentAccessBlocked records whose DTO lookup by event
 * id is synchronous, unlike the authorized counterpart.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface IEventOnlineComponentAccessBlockedDataManager :
    IBaseDataManager<EventOnlineComponentAccessBlocked, EventOnlineComponentAccessBlockedDTO>
{
    public EventOnlineComponentAccessBlockedDTO GetByEventIdDto(long eventId);
}
