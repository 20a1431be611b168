/*
 * Tap event identifiers for the medium and door component; either can be null when absent.
 */
namespace blueControlAPI.WhComm.Events;

public interface ICommTapEvent
{
    uint? IdentmediumLanbeNex { get; }

    uint? TuerkomponenteComponentId { get; }
}
