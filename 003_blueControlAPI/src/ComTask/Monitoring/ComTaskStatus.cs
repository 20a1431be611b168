/*
 * Immutable status snapshot for a ComTask, stamped with the UTC time it was created, with one
 * static factory per ComTaskStatusType.
 */
namespace blueControlAPI.ComTask.Monitoring;

public record ComTaskStatus(ComTaskStatusType Status, string Message = "") : ISpanFormattable
{
    /// <summary>
    /// Set once by the initializer, so a with-copy keeps the original time. Record equality
    /// includes it, so two statuses with equal Status and Message created at different moments are
    /// not equal.
    /// </summary>
    public DateTime Created { get; } = DateTime.UtcNow;

    public static ComTaskStatus Inactive(string message = "") => new(ComTaskStatusType.Inactive, message);
    public static ComTaskStatus Starting(string message = "") => new(ComTaskStatusType.Starting, message);
    public static ComTaskStatus Idle(string message = "") => new(ComTaskStatusType.Idle, message);
    public static ComTaskStatus InTransmission(string message = "") => new(ComTaskStatusType.InTransmission, message);
    public static ComTaskStatus Error(string message = "") => new(ComTaskStatusType.Error, message);

    public override string ToString() => ToString(null, null);

    /// <summary>
    /// The format argument is ignored: this and TryFormat produce the same text, and the provider
    /// only affects how interpolated values such as Created are rendered.
    /// </summary>
    public string ToString(string? format, IFormatProvider? formatProvider) =>
        string.Create(formatProvider, $"Status {Status} since {Created}, Message: {Message}");

    /// <summary>
    /// Returns false when destination is too small for the whole text.
    /// </summary>
    public bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider) =>
        destination.TryWrite(provider, $"Status {Status} since {Created}, Message: {Message}", out charsWritten);
}
