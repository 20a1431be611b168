/*
 * Three actions after a response: Default (0), ContinueReading (1) and StopComTask (2).
 */
namespace blueControlAPI.ComTask.Response;

public enum ComTaskResponseAction
{
    Default,
    ContinueReading,
    StopComTask,
}
