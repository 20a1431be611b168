/*
 * Converts between UTC DateTime values and local times of a time zone chosen by standortId, and
 * formats and parses them with a culture and a standard format string. The current time comes from
 * the TimeProvider resolved once in the constructor, while ITimeZoneHelper is resolved from the
 * same IApiEnvironment on each conversion call. The frontend methods choose the format from a
 * PropertyTyp and pass a null standortId and the current UI culture.
 */
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Helper;

public class DateTimeHelper : IDateTimeHelper
{
    IApiEnvironment _apiEnvironment;

    readonly TimeProvider _timeProvider;

    public DateTimeHelper(IApiEnvironment apiEnvironment)
    {
        _apiEnvironment = apiEnvironment;

        _timeProvider = _apiEnvironment.ResolveService<TimeProvider>();
    }

    /// <summary>
    /// Reading the time through TimeProvider instead of DateTime.UtcNow means a substituted
    /// provider controls every value derived from it, including SubtractZeitIntervalltypDate.
    /// </summary>
    public DateTime UtcNow => _timeProvider.GetUtcNow().UtcDateTime;

    public async ValueTask<DateTimeOffset> ToLocalDateTimeOffsetAsync(DateTime dateTimeDb, long? standortId)
    {
        var timeZoneHelper = _apiEnvironment.ResolveService<ITimeZoneHelper>();

        TimeZoneInfo timeZone = await timeZoneHelper.GetRelatedTimeZoneAsync(standortId);

        // The stored value is taken as UTC by pairing it with a zero offset. A DateTime of Local
        // kind whose local offset isn't zero makes the DateTimeOffset constructor throw. Example:
        // 12:00 in a zone at UTC+1 yields 13:00 +01:00.
        return TimeZoneInfo.ConvertTime(new DateTimeOffset(dateTimeDb, TimeSpan.Zero), timeZone);
    }

    public string ToStringWithTimezoneAndFormat(DateTime value, long? standortId, System.Globalization.CultureInfo cultureInfo, string dateTimeFormat = "G")
    {
        var timeZoneHelper = _apiEnvironment.ResolveService<ITimeZoneHelper>();

        TimeZoneInfo timeZone = timeZoneHelper.GetRelatedTimeZone(standortId);

        // ConvertTimeFromUtc throws for a value of Local kind and treats Unspecified as UTC.
        var localDateTime = TimeZoneInfo.ConvertTimeFromUtc(value, timeZone);

        return localDateTime.ToString(dateTimeFormat, cultureInfo);
    }

    public string ConvertDateTimeToFrontendFormat(DateTime dateTimeDb, PropertyTyp dtTyp)
    {
        return dtTyp switch
        {
            PropertyTyp.None => throw new CommonError($"DateTime value: type 'DateTimeTyp.{dtTyp}' not allowed"),

            PropertyTyp.DateTime => ToStringWithTimezoneAndFormat(dateTimeDb, null, System.Globalization.CultureInfo.CurrentUICulture, "G"),

            PropertyTyp.Date => ToStringWithTimezoneAndFormat(dateTimeDb, null, System.Globalization.CultureInfo.CurrentUICulture, "d"),

            PropertyTyp.Time => ToStringWithTimezoneAndFormat(dateTimeDb, null, System.Globalization.CultureInfo.CurrentUICulture, "t"),

            _ => throw new CommonError($"unknown DateTime type {dtTyp}"),
        };
    }

    public DateTime FromStringWithTimezoneAndFormat(string value, long? standortId, System.Globalization.CultureInfo cultureInfo, string dateTimeFormat = "G")
    {
        var timeZoneHelper = _apiEnvironment.ResolveService<ITimeZoneHelper>();

        TimeZoneInfo timeZone = timeZoneHelper.GetRelatedTimeZone(standortId);

        // ParseExact throws FormatException when value doesn't match the culture's pattern for the
        // format. With the time-only "t" the date becomes today's date. The result has Unspecified
        // kind, so the next line reads it as a time in timeZone.
        DateTime localDateTime = DateTime.ParseExact(value, dateTimeFormat, cultureInfo, System.Globalization.DateTimeStyles.AllowWhiteSpaces);

        return TimeZoneInfo.ConvertTimeToUtc(localDateTime, timeZone);
    }

    public DateTime ConvertDateTimeFromFrontendFormat(string dateTimeFe, PropertyTyp dtTyp)
    {
        return dtTyp switch
        {
            PropertyTyp.None => throw new CommonError($"DateTime value: type 'DateTimeTyp.{dtTyp}' not allowed"),

            PropertyTyp.DateTime => FromStringWithTimezoneAndFormat(dateTimeFe, null, System.Globalization.CultureInfo.CurrentUICulture, "G"),

            PropertyTyp.Date => FromStringWithTimezoneAndFormat(dateTimeFe, null, System.Globalization.CultureInfo.CurrentUICulture, "d"),

            PropertyTyp.Time => FromStringWithTimezoneAndFormat(dateTimeFe, null, System.Globalization.CultureInfo.CurrentUICulture, "t"),

            _ => throw new CommonError($"unknown DateTime type {dtTyp}"),
        };
    }

    public DateTime SubtractZeitIntervalltypDate(ZeitIntervalltyp zeitIntervalltyp, int intervallValue)
    {
        // Math.Abs ignores the sign, so 3 and -3 both go back three units; Math.Abs(int.MinValue)
        // throws OverflowException. AddMonths clamps to month end: 31 March minus one month gives
        // the last day of February.
        return zeitIntervalltyp switch
        {
            ZeitIntervalltyp.Tage => UtcNow.AddDays(-Math.Abs(intervallValue)),

            ZeitIntervalltyp.Monate => UtcNow.AddMonths(-Math.Abs(intervallValue)),

            ZeitIntervalltyp.Jahre => UtcNow.AddYears(-Math.Abs(intervallValue)),

            _ => throw new SubtractZeitIntervalltypDateCalculationError()
        };
    }
}
