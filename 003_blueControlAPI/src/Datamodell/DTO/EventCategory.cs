/*
 * Event categories, with Undefined at 0, the default of an unset field.
 */
namespace blueControlAPI.Datamodell.DTO;

public enum EventCategory
{
    Undefined,
    Access,
    EMA,
    DFG,
    BookUp,
    Status,
    FreeChoiceOfLocker,
    Sensor,
}
