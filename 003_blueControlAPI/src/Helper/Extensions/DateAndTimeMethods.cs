/*
 * Extension helpers for DateTime, DateOnly, TimeOnly and TimeZoneInfo that round down to an
 * interval, move a date to another year or time of day, compare at whole-second precision, relabel
 * an unspecified Kind as UTC and express times and offsets in minutes.
 */
using blueControlAPI.WhComm;


namespace blueControlAPI.Helper.Extensions
{
    public static class DateAndTimeMethods
    {

        public static DateTime Truncate(this DateTime dateTime, TimeSpan timeSpan)
        {
            // With a 15-minute span, 10:17:45 leaves a remainder of 2:45 and becomes 10:15:00; a
            // zero span would divide by zero, so the value is returned unchanged.
            if (timeSpan == TimeSpan.Zero) return dateTime;
            if (dateTime == DateTime.MinValue || dateTime == DateTime.MaxValue) return dateTime; // do not modify "guard" values
            return dateTime.AddTicks(-(dateTime.Ticks % timeSpan.Ticks));
        }


        public static DateOnly ChangeYear(this DateOnly dt, int newYear) {
            // AddYears clamps a leap day moved into a non-leap year to the last day of February.
            return dt.AddYears(newYear - dt.Year);
        }


        public static DateTime AtTime(this DateTime datePart, DateTime timePart) =>
            AtTime(datePart, TimeOnly.FromDateTime(timePart));

        public static DateTime AtTime(this DateTime dateTime, TimeOnly time) =>
        dateTime.AtTime(time, dateTime.Kind);
        /// <summary>
        /// The given time replaces the whole time of day and the result gets the given Kind; no
        /// time-zone conversion is done.
        /// </summary>
        public static DateTime AtTime(this DateTime dateTime, TimeOnly time, DateTimeKind kind) =>
        DateOnly.FromDateTime(dateTime)
                .ToDateTime(time, kind);

        public static uint BlueEvoEpoch(this DateTime dt)
        {
            return WhCommHelper.GetSeconds2019FromDateTime(dt);
        }

        public static bool EqualsUpToSeconds(this DateTime dt1, DateTime dt2)
        {
            // Whole-second buckets are compared, so 12:00:00.9 and 12:00:01.0 differ while
            // 12:00:00.0 and 12:00:00.9 are equal; Kind is ignored.
            return dt1.Ticks / TimeSpan.TicksPerSecond == dt2.Ticks / TimeSpan.TicksPerSecond;
        }

        public static DateTime AssumeUtcKind(this DateTime dateTime)
        {
            if(dateTime.Kind != DateTimeKind.Unspecified) return dateTime;
            
            // The ticks are only relabelled as UTC, not converted.
            return new DateTime(dateTime.Ticks, DateTimeKind.Utc);
        }

        public static int TotalMinutes(this TimeOnly timeOnly) {
            // Seconds are dropped, so 13:45:59 gives 825.
            return timeOnly.Hour * 60 + timeOnly.Minute;
        }

        public static short GetUtcOffsetInMinutes(this TimeZoneInfo timeZone) {
            // BaseUtcOffset leaves out daylight saving, so a zone at UTC+1 gives 60 all year.
            return Convert.ToInt16(timeZone.BaseUtcOffset.Ticks / TimeSpan.TicksPerMinute);
        }
    }
}
