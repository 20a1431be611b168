/*
 * Holds which event ids and event codes an implementer handles, and tests an id, optionally with a
 * code, against that map.
 */
namespace blueControlAPI.Interface.DataManager.Events.Details;

using Datamodell.DTO;

public interface IEventDetailAssignment
{
    public System.Collections.Generic.IReadOnlyDictionary<blueControlAPI.Datamodell.DTO.EventId, System.Collections.Generic.IReadOnlySet<int>> ResponsibleForEventIdsAndCodes { get; }

    /// <summary>
    /// A null code matches any listed id, even one whose code set is empty.
    /// </summary>
    public bool IsResponsibleFor(EventId eventId, int? eventCode = null)
        => ResponsibleForEventIdsAndCodes.TryGetValue(eventId, out var eventCodes) && (eventCode == null || eventCodes.Contains(eventCode.Value));
}
