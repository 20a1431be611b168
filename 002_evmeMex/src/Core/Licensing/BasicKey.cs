namespace evmeMex.Core.Licensing;

/// <summary>
/// A class to further interpret a LicenseKey based on its segment composition.
/// </summary>
internal sealed class BasicKey : LicenseKey
{
    /// <param name="rawString">The license key string that was provided by the client</param>
    public BasicKey(string rawString) : base(rawString)
    {
        // A valid basic key is at least 25 characters long and has exactly 7 '-'-separated
        // segments.
        CanonicalMinimumLength = 25;
        CanonicalSegmentCount = 7;
    }

    /// <summary>
    /// This reads the second character of the fourth segment. It throws if that segment is shorter
    /// than two characters or the character names no enum member.
    /// </summary>
    public BaseLicenses LicenseType =>
        Enum.Parse<BaseLicenses>(Segments[3].AsSpan(1, 1));
}
