using System.Windows;

namespace evmeMex.Core;

/// <summary>
/// Provides a simple utility class for retrieving and formatting localized strings from
/// the application's resources.
/// </summary>
/// <remarks>
/// The <see cref="StringLocator"/> class uses the current application's resource dictionary
/// to fetch strings by their key. It also supports string formatting with optional arguments.
/// </remarks>
internal class StringLocator
{
    public string Get(string key)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(key);
        // This needs a running WPF Application, because Application.Current is null otherwise.
        var lookup = Application.Current.TryFindResource(key);
        // Missing or non-string resources return a visible placeholder instead of throwing.
        return lookup is string value ? value : $"Missing String Ressource: {key}";
    }

    public string GetFormatted(string key, params object?[] args)
    {
        ArgumentNullException.ThrowIfNull(args);
        // If the resolved text references more arguments than were supplied, this throws
        // FormatException.
        return string.Format(Get(key), args);
    }
}
