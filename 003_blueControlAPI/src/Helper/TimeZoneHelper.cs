using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.WhComm.Common;

namespace blueControlAPI.Helper;

/// <summary>
/// The configuration of daylight saving time according to a given time zone. Allows for correctly displaying the DateTime
/// outside the automatically generated view.
/// </summary>
/// <param name="OffsetToUtc">The summand by which UTC timestamps should be corrected. Separate from the offset of the time zone itself</param>
/// <param name="PeriodItems">A list of periods in which the daylight saving time is in effect. The starting points are the points in time at which the daylight saving time begins.</param>
public record DaylightConfig(TimeSpan OffsetToUtc, List<DaylightPeriod> PeriodItems);

/// <summary>
/// Describes a time period that represents the daylight saving time phase, both in an UTC context only.
/// </summary>
/// <param name="BeginOfSummerTime">The timestamp at which the daylight saving time begins, in UTC</param>
/// <param name="EndOfSummerTime">The timestamp at which the daylight saving time ends, in UTC</param>
public record DaylightPeriod(DateTime BeginOfSummerTime, DateTime EndOfSummerTime);

public class TimeZoneHelper : ITimeZoneHelper
{
    private IStandorteManager standorteManager;
    private ISystemeinstellungenManager systemeinstellungenManager;

    public TimeZoneHelper(IStandorteManager standorteManager, ISystemeinstellungenManager systemeinstellungenManager)
    {
        this.standorteManager = standorteManager;
        this.systemeinstellungenManager = systemeinstellungenManager;
    }

    /// <summary>
    /// Async version of <see cref="GetRelatedTimeZone(long?)"/>.
    /// </summary>
    public async Task<TimeZoneInfo> GetRelatedTimeZoneAsync(long? standortId)
    {
        if (standortId != null)
        {
            var standort = await standorteManager.GetByIdDtoInternalAsync(standortId.Value);
            // A site zone that is null or unknown on this system falls through to the global
            // setting and does not throw.
            if (standort?.AbwZeitZone != null && TimeZoneInfo.TryFindSystemTimeZoneById(standort.AbwZeitZone, out TimeZoneInfo standortZeitZone))
            {
                return standortZeitZone;
            }
        }

        var einstellungen = await systemeinstellungenManager.GetSystemeinstellungenAsync();

        // A blank or unknown global zone id falls back to the default zone, so a zone is always
        // returned.
        if (string.IsNullOrWhiteSpace(einstellungen.ZeitZone) || !TimeZoneInfo.TryFindSystemTimeZoneById(einstellungen.ZeitZone, out TimeZoneInfo zeitZone))
        {
            zeitZone = DefaultTimeZone();
        }

        return zeitZone;
    }

    /// <summary>
    /// Gets the <see cref="TimeZoneInfo"/>, related to a certain location or the universal-constant <see cref="Systemeinstellungen"/>.
    /// If neither yields a valid <see cref="TimeZoneInfo.Id"/>, the <see cref="DefaultTimeZone"/> is returned.
    /// </summary>
    /// <param name="standortId">The location, whose deviating time zone should be checked before the global <see cref="Systemeinstellungen"/>.</param>
    /// <returns>The time zone that best relates to the given location</returns>
    public TimeZoneInfo GetRelatedTimeZone(long? standortId)
    {
        if (standortId != null)
        {
            var standort = standorteManager.GetByIdDtoInternal(standortId.Value);
            // A site zone that is null or unknown on this system falls through to the global
            // setting and does not throw.
            if (standort?.AbwZeitZone != null && TimeZoneInfo.TryFindSystemTimeZoneById(standort.AbwZeitZone, out TimeZoneInfo standortZeitZone))
            {
                return standortZeitZone;
            }
        }

        var einstellungen = systemeinstellungenManager.GetSystemeinstellungen();

        // A blank or unknown global zone id falls back to the default zone, so a zone is always
        // returned.
        if (string.IsNullOrWhiteSpace(einstellungen.ZeitZone) || !TimeZoneInfo.TryFindSystemTimeZoneById(einstellungen.ZeitZone, out TimeZoneInfo zeitZone))
        {
            zeitZone = DefaultTimeZone();
        }

        return zeitZone;
    }

    /// <summary>
    /// All <see cref="TimeZoneInfo"/>s available on the executing system as provided via the <see cref="TimeZoneInfo.GetSystemTimeZones()"/> method
    /// </summary>
    public static List<TimeZoneInfo> GetAllAvailableTimeZones()
    {
        var timeZones = TimeZoneInfo.GetSystemTimeZones().ToList();

        var defaultTimeZone = DefaultTimeZone();
        // Adds the default zone when the system list lacks it, so the fallback can always be
        // selected.
        if (!timeZones.Contains(DefaultTimeZone()))
        {
            timeZones.Add(defaultTimeZone);
        }

        // Sorted by base offset only, so zones with the same offset keep no set order among
        // themselves.
        return timeZones.OrderBy(k => k.BaseUtcOffset).ToList();
    }

    /// <summary>
    /// The default time zone is W. Europe Standard Time / UTC+01:00
    /// </summary>
    public static TimeZoneInfo DefaultTimeZone()
    {
        // If executed on Linux, fallback to the different time zone ID system
        if (!TimeZoneInfo.TryFindSystemTimeZoneById("W. Europe Standard Time", out TimeZoneInfo defaultTimezone))
        {
            // Tried second, for systems that use IANA zone ids.
            if (!TimeZoneInfo.TryFindSystemTimeZoneById("Europe/Berlin", out defaultTimezone))
            {
                // Shouldn't happen
                return TimeZoneInfo.Local;
            }
        }
        
        return defaultTimezone;
    }

    /// <summary>
    /// Returns the starting point of the day in the respective time zone, but converted to UTC again. Practical for UTC-based DB queries.
    /// </summary>
    /// <param name="dateTime">A random point in time on that day in any time zone context</param>
    /// <param name="timeZone">The time zone that determines the calendar day</param>
    public static DateTime ComputeLocalMidnight(DateTime dateTime, TimeZoneInfo timeZone)
    {
        // Any kind other than Local, Unspecified included, is treated as UTC.
        if (dateTime.Kind != DateTimeKind.Local)
        {
            dateTime = TimeZoneInfo.ConvertTimeFromUtc(dateTime, timeZone);
        }

        // Cuts the time off in local terms; e.g. 23:30 UTC shown as 00:30 in UTC+01:00 yields
        // 23:00 UTC of that same day.
        var localMidnight = DateTime.SpecifyKind(dateTime.Date, DateTimeKind.Unspecified);
        return TimeZoneInfo.ConvertTimeToUtc(localMidnight, timeZone);
    }

    /// <summary>
    /// Uses the Date components of the DateTimes to calculate the difference in days between the two dates.
    /// See https://stackoverflow.com/a/1170625
    /// </summary>
    public static int ComputeDifferenceInDays(DateTime referenceDateTime, DateTime dateTime, TimeZoneInfo timeZone)
    {
        // Correct to given time zone if needed, otherwise the result won't be comparable
        if (referenceDateTime.Kind != DateTimeKind.Local)
        {
            // Any kind other than Local, Unspecified included, is treated as UTC.
            referenceDateTime = TimeZoneInfo.ConvertTimeFromUtc(referenceDateTime, timeZone);
        }
        if (dateTime.Kind != DateTimeKind.Local)
        {
            dateTime = TimeZoneInfo.ConvertTimeFromUtc(dateTime, timeZone);
        }

        // Counts calendar days, not hours: 23:50 and 00:10 on the next local day differ by 1.
        return DateOnly.FromDateTime(dateTime).DayNumber - DateOnly.FromDateTime(referenceDateTime).DayNumber;
    }

    /// <summary>
    /// Checks if a provided IANA-compatible time zone is actually available.
    /// As of writing, no .NET function checks for time zone validity.
    /// See: https://docs.microsoft.com/en-us/dotnet/api/system.timezoneinfo.findsystemtimezonebyid?view=net-6.0#exceptions
    /// </summary>
    public static bool IsValidTimeZoneId(string id)
    {
        return TimeZoneInfo.TryFindSystemTimeZoneById(id, out _);
    }

    /// <summary>
    /// Attempts to calculate a <see cref="DaylightPeriod"/> based on the daylight saving time of a time zone in a year.
    /// If the provided <see cref="TimeZoneInfo"/> does not support <see cref="TimeZoneInfo.SupportsDaylightSavingTime"/> it will return <see langword="null"/>.
    /// </summary>
    /// <param name="year">The year of the <see cref="TimeZoneInfo"/> to determine</param>
    /// <param name="timeZone">The time zone to use</param>
    /// <returns>The found <see cref="DaylightPeriod"/> or <see langword="null"/>, if calculation failed or the timezone isn't valid</returns>
    public static DaylightPeriod FindDaylightPeriod(int year, TimeZoneInfo timeZone)
    {
        if (!timeZone.SupportsDaylightSavingTime)
        {
            return null;
        }

        // The search is made in UTC, so both returned points are UTC instants.
        var container = new DateTime(year, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        DateTime beginOfSummerTime, endOfSummerTime;

        // With DST off at New Year the start is found first, then the end after it.
        if (!timeZone.IsDaylightSavingTime(container))
        {
            var foundBegin = FindFirstValueOfThisYearSatisfying(container, d => timeZone.IsDaylightSavingTime(d));

            if (foundBegin != null)
            {
                beginOfSummerTime = foundBegin.Value;
                // The end is searched only after the found start and never past this year's end.
                var foundEnd = FindFirstValueOfThisYearSatisfying(beginOfSummerTime, d => !timeZone.IsDaylightSavingTime(d));

                if (foundEnd != null)
                {
                    endOfSummerTime = foundEnd.Value;

                    return new DaylightPeriod(beginOfSummerTime, endOfSummerTime);
                }
            }
        }
        // The results will be reversed, as endOfSummerTime is the result of the first run,
        // as DST might already be activated at New Year's Eve for the rest of the year
        else
        {
            var foundEnd = FindFirstValueOfThisYearSatisfying(container, d => !timeZone.IsDaylightSavingTime(d));

            if (foundEnd != null)
            {
                endOfSummerTime = foundEnd.Value;
                // Here the begin is found after the end, so the period's begin lies later in the
                // year than its end.
                var foundBegin = FindFirstValueOfThisYearSatisfying(endOfSummerTime, d => timeZone.IsDaylightSavingTime(d));

                if (foundBegin != null)
                {
                    beginOfSummerTime = foundBegin.Value;
                    // Actual DST of this year
                    return new DaylightPeriod(beginOfSummerTime, endOfSummerTime);
                }
            }
        }

        // Null when either edge is not found within the year.
        return null;
    }

    private static DateTime? FindFirstValueOfThisYearSatisfying(DateTime start, Predicate<DateTime> predicate)
    {
        // The search stops at the start of the next year in the start's kind, so an edge across
        // New Year is not found.
        var end = new DateTime(start.Year + 1, 1, 1, 0, 0, 0, start.Kind);
        var result = start;
        // Approach the first matching point in time month by month, then refine by days, hours and minutes
        result = IncrementSingleComponent(result, dt => dt.AddMonths(1), end, predicate);
        if (predicate(result))
        {
            return result;
        }

        // Each finer pass covers at most one step of the coarser unit after the last point still
        // failing the predicate.
        result = IncrementSingleComponent(result, dt => dt.AddDays(1), result.AddMonths(1).AddDays(1), predicate);
        if (predicate(result))
        {
            return result;
        }

        result = IncrementSingleComponent(result, dt => dt.AddHours(1), result.AddDays(1).AddHours(1), predicate);
        if (predicate(result))
        {
            return result;
        }

        result = IncrementSingleComponent(result, dt => dt.AddMinutes(1), result.AddHours(1).AddMinutes(1), predicate);
        // Resolution is one minute; null when no minute up to the bound matches.
        return predicate(result) ? result : null;
    }

    /// <summary>
    /// Returns the last step before the one whose preceding tick matches, so the result always sits
    /// before the change.
    /// </summary>
    private static DateTime IncrementSingleComponent(DateTime result, Func<DateTime, DateTime> increment, DateTime lessThan, Predicate<DateTime> predicate)
    {
        for (var iter = increment(result); iter < lessThan; iter = increment(iter))
        {
            // A tick before the step, so a step landing exactly on the change still counts as past
            // it.
            if (predicate(iter.AddTicks(-1)))
            {
                return result;
            }
            result = iter;
        }

        return result;
    }

    /// <summary>
    /// Determines whether the given time zone uses daylight saving time or not.
    /// If daylight saving time is used, the configuration specifies when summer time starts and ends.
    /// performs a "random" amount of <see cref="DateTime.IsDaylightSavingTime(DateTime)"/> guesses.
    /// </summary>
    /// <exception cref="ArgumentException">If <paramref name="fromYear"/> + <paramref name="yearsCount"/> exceeds <see cref="DateTime.MaxValue"/> in UTC</exception>
    public static DaylightConfig MakeDaylightConfig(int fromYear, TimeZoneInfo timeZone, int yearsCount = 10)
    {
        if (!timeZone.SupportsDaylightSavingTime)
        {
            return new DaylightConfig(TimeSpan.Zero, new List<DaylightPeriod>());
        }

        // Purge null values that occur where the time zone isn't valid (FindDaylightPeriod can fail in theory) and create a list in memory with nice features
        var periods = Enumerable.Range(fromYear, yearsCount).Select(year => FindDaylightPeriod(year, timeZone)).WhereNotNull().ToList();
        if (periods.Count == 0)
        {
            return new DaylightConfig(TimeSpan.Zero, periods);
        }

        // Five hours after the first period's start is taken as surely inside DST, giving the
        // summer offset.
        var daylightIndicator = periods.First().BeginOfSummerTime + TimeSpan.FromHours(5);

        // For UTC+01:00 with one hour of DST this is +02:00, and only the first period sets it for
        // every year.
        var offset = timeZone.GetUtcOffset(daylightIndicator);
        return new DaylightConfig(offset, periods);
    }

    /// <inheritdoc cref="MakeDaylightConfig(int, TimeZoneInfo, int)"/>
    /// <returns>A list of all DST Intervals / Config entries to send to the device</returns>
    public static List<DstInterval> GetDstIntervalList(int fromYear, TimeZoneInfo timeZone, int yearsCount = 10)
    {

        var (offsetToUtc, periodItems) = MakeDaylightConfig(fromYear, timeZone, yearsCount);

        List<DstInterval> dstIntervalEntries = new List<DstInterval>();

        foreach (var (beginOfSummerTime, endOfSummerTime) in periodItems)
        {
            var interval = new DstInterval
            {
                Start = (int)WhCommHelper.GetSeconds2019FromDateTime(beginOfSummerTime),
                End = (int)WhCommHelper.GetSeconds2019FromDateTime(endOfSummerTime),
                Offset = (short)((offsetToUtc - timeZone.BaseUtcOffset).Ticks / TimeSpan.TicksPerSecond)
            };
            dstIntervalEntries.Add(interval);
        }

        return dstIntervalEntries;
    }
}
