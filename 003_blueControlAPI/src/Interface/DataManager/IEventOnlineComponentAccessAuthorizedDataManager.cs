/*
 * Declares a data manager for EventOnlineComponentAccessAuthorized records that adds an
 * asynchronous, non-nullable DTO lookup by event id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface IEventOnlineComponentAccessAuthorizedDataManager :
    IBaseDataManager<EventOnlineComponentAccessAuthorized, EventOnlineComponentAccessAuthorizedDTO>
{
    public Task<EventOnlineComponentAccessAuthorizedDTO> GetByEventIdDtoAsync(long eventId);
}
