namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Ordered from most to least severe: Danger is 0 and Info is 3.
/// </summary>
public enum NotificationSeverity
{
    Danger,
    StrongWarning,
    Warning,
    Info,
}
