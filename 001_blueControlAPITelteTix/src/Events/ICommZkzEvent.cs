/*
 * Zkz event identifiers for the medium and door number; either can be null when absent.
 */
namespace blueControlAPI.WhComm.Events;

public interface ICommZkzEvent
{
    uint? IdentmediumLanbeNex { get; }

    uint? DoorNumber { get; }
}
