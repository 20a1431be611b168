namespace evmeMex.Core;

/// <summary>
///     Represents a single telemetry log entry containing a message and its severity level.
/// </summary>
/// <param name="Message">The log message text.</param>
/// <param name="Level">The severity level classification.</param>
internal record LogEntry(string Message, LogEntryType Level);
