/*
 * Data-manager contract for EventTkAccessFreeChoiceOfLocker: the base operations, an async DTO
 * lookup by event id, and duplicate checks keyed on tapEvent, tuerkomponenteId, identmediumId,
 * eventTimeUtc and anzahlSchliessungen.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface IEventTkAccessFreeChoiceOfLockerDataManager : IBaseDataManager<EventTkAccessFreeChoiceOfLocker, EventTkAccessFreeChoiceOfLockerDTO>
{
    Task<EventTkAccessFreeChoiceOfLockerDTO> GetByEventIdDtoAsync(long eventId);
    Task<bool> ExistsTkAccessFreeChoiceOfLockerEventDuplicateAsync(bool tapEvent, long tuerkomponenteId, long identmediumId, DateTime? eventTimeUtc, uint? anzahlSchliessungen);
    /// <summary>
    /// Takes the same five keys as the existence check, but returns the matching entity itself, or
    /// null.
    /// </summary>
    Task<EventTkAccessFreeChoiceOfLocker?> GetTkAccessFreeChoiceOfLockerEventDuplicateAsync(bool tapEvent, long tuerkomponenteId, long identmediumId, DateTime? eventTimeUtc, uint? anzahlSchliessungen);
}
