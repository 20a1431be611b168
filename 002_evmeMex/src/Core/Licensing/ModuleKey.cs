using System.Globalization;

namespace evmeMex.Core.Licensing;

/// <summary>
/// A class to further interpret a LicenseKey based on its segment composition.
/// </summary>
internal sealed class ModuleKey : LicenseKey
{
    /// <param name="rawString">The license key string that was provided by the client</param>
    public ModuleKey(string rawString) : base(rawString)
    {
        // A valid module key is at least 15 characters long and has exactly 4 segments.
        CanonicalMinimumLength = 15;
        CanonicalSegmentCount = 4;
    }

    public DateTime ExpiryDate
    {
        get
        {
            // The third segment holds the month and a two-digit year in "MMyy" form. The day is
            // discarded.
            var (year, month, _) = DateOnly.ParseExact($"{Segments[2]}", "MMyy", CultureInfo.InvariantCulture);
            // The last day of the month includes leap years, so February yields 28 or 29.
            var date = new DateOnly(year, month,
                CultureInfo.InvariantCulture.Calendar.GetDaysInMonth(year, month));
            // The key stays valid through 23:59:59.9999999 UTC on the last day of its expiry
            // month.
            return date.ToDateTime(TimeOnly.MaxValue, DateTimeKind.Utc);
        }
    }
}
