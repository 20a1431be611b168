/*
 * Enum with two values, Tuerkomponente (0) and Zkz (1), telling apart ComTask component kinds.
 */
namespace blueControlAPI.ComTask.Component;

public enum ComTaskComponentType
{
    Tuerkomponente,
    Zkz,
}
