/*
 * Data-manager contract for EventTkEventListLevelReached: the base operations plus a synchronous
 * DTO lookup by event id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface IEventTkEventListLevelReachedDataManager : IBaseDataManager<EventTkEventListLevelReached, EventTkEventListLevelReachedDTO>
{
    EventTkEventListLevelReachedDTO GetByEventIdDto(long eventId);
}
