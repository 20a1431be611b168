namespace blueControlAPI.ComTask.Monitoring;

/// <summary>
/// PartialError values sit between Idle and Error for tasks where only some parts fail.
/// </summary>
public enum ComTaskStatusType
{
    Inactive,
    Starting,
    Idle,
    InTransmission,
    PartialError,
    PartialErrorInTransmission,
    Error,

    // Read by the monitor, the health check and the component status; appended so the values
    // above keep their numbers.
    Unbekannt,
    Running,
    Halted,
    Warning,
    Delayed,
}
