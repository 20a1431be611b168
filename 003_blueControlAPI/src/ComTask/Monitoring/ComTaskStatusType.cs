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
}
