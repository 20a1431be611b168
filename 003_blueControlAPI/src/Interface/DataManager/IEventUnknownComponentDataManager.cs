/*
 * Data-manager contract for EventUnknownComponent: the base operations plus a synchronous DTO
 * lookup by event id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface IEventUnknownComponentDataManager : IBaseDataManager<EventUnknownComponent, EventUnknownComponentDTO>
{
    EventUnknownComponentDTO GetByEventIdDto(long eventId);
}
