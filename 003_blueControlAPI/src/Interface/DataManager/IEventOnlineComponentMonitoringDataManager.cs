/*
 * Data-manager contract for EventOnlineComponentMonitoring: the base operations plus a synchronous
 * lookup of the DTO by event id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface IEventOnlineComponentMonitoringDataManager : IBaseDataManager<EventOnlineComponentMonitoring, EventOnlineComponentMonitoringDTO>
{
    EventOnlineComponentMonitoringDTO GetByEventIdDto(long eventId);
}
