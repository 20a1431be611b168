namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Ordered from most to least severe: Danger is 0 and Info is 3. FaultyBlocking (4) and
/// FaultyBlockingImportant (5) mark faults that block work until they are repaired.
/// </summary>
public enum NotificationSeverity
{
    Danger,
    StrongWarning,
    Warning,
    Info,
    FaultyBlocking,
    FaultyBlockingImportant,
}
