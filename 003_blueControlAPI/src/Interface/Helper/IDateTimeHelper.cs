using blueControlAPI.Helper;
using System;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;

namespace blueControlAPI.Interface.Helper;

/// <summary>
/// Time access goes through this interface rather than DateTime directly, so it can be replaced,
/// for example in tests.
/// </summary>
public interface IDateTimeHelper
{
    /// <summary>
    /// <inheritdoc cref="DateTime.UtcNow"/>
    /// </summary>
    DateTime UtcNow { get; }

    /// <summary>
    /// Converts the date time from database to local date time with timezone of the given standort
    /// </summary>
    /// <param name="dateTimeDb">Timestamp in UTC from database</param>
    /// <param name="standortId">Standort with time zone configuration</param>
    /// <returns>Local date time with timezone</returns>
    ValueTask<DateTimeOffset> ToLocalDateTimeOffsetAsync(DateTime dateTimeDb, long? standortId);

    /// <summary>
    /// Formats DateTime into string with local time zone
    /// </summary>
    /// <param name="value">Datetime from database</param>
    /// <param name="standortId">StandortId with TimeZone configuration</param>
    /// <param name="cultureInfo">Culture format information</param>
    /// <param name="dateTimeFormat">The .NET date time format with support for date time offset</param>
    /// <returns>Formatted DateTime with local time zone</returns>
    string ToStringWithTimezoneAndFormat(DateTime value, long? standortId, CultureInfo cultureInfo, string dateTimeFormat = "G");

    /// <summary>
    /// Converts a date time from database into the client format depending of a given property type
    /// </summary>
    /// <param name="dateTimeDb">The date time from database</param>
    /// <param name="dtTyp">The property type definining the exact converting</param>
    /// <returns>Date time string in client default format</returns>
    string ConvertDateTimeToFrontendFormat(DateTime dateTimeDb, GlobalEnums.PropertyTyp dtTyp);

    /// <summary>
    /// Converts a date time string to DateTime with a given time zone
    /// </summary>
    DateTime FromStringWithTimezoneAndFormat(string value, long? standortId, CultureInfo cultureInfo, string dateTimeFormat = "G");

    /// <summary>
    /// Converts a date time string from client into database compatible value depending of a given property type
    /// </summary>
    /// <param name="dateTimeFe">The date time string in client default format (invariant culture with date and culture specific separators and orders)</param>
    /// <param name="dtTyp">The property type definining the exact converting</param>
    /// <returns>Database compatible date time for storing</returns>
    DateTime ConvertDateTimeFromFrontendFormat(string dateTimeFe, GlobalEnums.PropertyTyp dtTyp);

    /// <summary>
    /// Subtracts the time interval defined by <paramref name="zeitIntervalltyp"/> and <paramref name="intervallValue"/> from a date.
    /// </summary>
    /// <returns>The new DateTime with the subtracted time interval.</returns>
    DateTime SubtractZeitIntervalltypDate(GlobalEnums.ZeitIntervalltyp zeitIntervalltyp, int intervallValue);
}
