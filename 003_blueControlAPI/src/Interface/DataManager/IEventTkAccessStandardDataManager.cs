/*
 * Data-manager contract for EventTkAccessStandard: the base operations, an async DTO lookup by
 * event id, and duplicate checks on tapEvent, tuerkomponenteId, identmediumId, eventTimeUtc and
 * anzahlSchliessungen.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface IEventTkAccessStandardDataManager : IBaseDataManager<EventTkAccessStandard, EventTkAccessStandardDTO>
{
    Task<EventTkAccessStandardDTO> GetByEventIdDtoAsync(long eventId);
    Task<bool> ExistsTkAccessStandardEventDuplicateAsync(bool tapEvent, long tuerkomponenteId, long identmediumId, DateTime? eventTimeUtc, uint? anzahlSchliessungen);
    /// <summary>
    /// Returns the matching entity for the five keys, or null.
    /// </summary>
    Task<EventTkAccessStandard?> GetTkAccessStandardEventDuplicateAsync(bool tapEvent, long tuerkomponenteId, long identmediumId, DateTime? eventTimeUtc, uint? anzahlSchliessungen);
}
