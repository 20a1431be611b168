using System.Globalization;

namespace blueControlAPI.ComTask.Connection;

/// <summary>
/// Provides information to access network services running on WhSystem devices connected to the network.
/// </summary>
public record NetworkConnection(string Host, uint Port) : ISpanFormattable
{
    public override string ToString() => string.Create(CultureInfo.InvariantCulture, $"{Host}:{Port}");

    /// <summary>
    /// Format and provider are ignored on purpose; the output is always the plain "host:port" form.
    /// </summary>
    public string ToString(string? format, IFormatProvider? formatProvider) => ToString();

    /// <summary>
    /// Returns false without a partial guarantee when the span is too short, letting the caller
    /// retry with a larger buffer.
    /// </summary>
    public bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format,
        IFormatProvider? provider) =>
        destination.TryWrite(CultureInfo.InvariantCulture, $"{Host}:{Port}", out charsWritten);
}
