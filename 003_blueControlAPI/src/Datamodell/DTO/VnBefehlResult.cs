/*
 * Pending is -1, so Success takes 0 and is the default value.
 */
namespace blueControlAPI.Datamodell.DTO;

public enum VnBefehlResult
{
    Pending = -1,

    Success,

    ExecutionError,

    InternalError,
}
