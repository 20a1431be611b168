/*
 * Data-manager contract for EventTapBookUpError: the base operations plus a synchronous DTO lookup
 * by event id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface IEventTapBookUpErrorDataManager : IBaseDataManager<EventTapBookUpError, EventTapBookUpErrorDTO>
{
    EventTapBookUpErrorDTO GetByEventIdDto(long eventId);
}
