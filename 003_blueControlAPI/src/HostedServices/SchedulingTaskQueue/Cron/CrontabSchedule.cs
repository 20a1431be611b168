namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Cron;

/// <summary>
/// A crontab schedule of five fields: minute, hour, day of month, month and day of week.
/// </summary>
/// <remarks>
/// A point in time matches when every field contains its value; day of month and day of week
/// must both match.
/// </remarks>
[Serializable]
public sealed class CrontabSchedule
{
	private readonly CrontabField.Minute _minutes;
	private readonly CrontabField.Hour _hours;
	private readonly CrontabField.Day _days;
	private readonly CrontabField.Month _months;
	private readonly CrontabField.DayOfWeek _daysOfWeek;

	private CrontabSchedule(CrontabField.Minute minutes, CrontabField.Hour hours, CrontabField.Day days, CrontabField.Month months, CrontabField.DayOfWeek daysOfWeek)
	{
		_minutes = minutes;
		_hours = hours;
		_days = days;
		_months = months;
		_daysOfWeek = daysOfWeek;
	}

	/// <summary>
	/// Parses a crontab expression of five whitespace-separated fields, e.g. "30 3 * * *".
	/// </summary>
	/// <param name="expression">Crontab expression.</param>
	/// <exception cref="FormatException">The expression does not have five fields or a field is invalid.</exception>
	public static CrontabSchedule Parse(string expression)
	{
		ArgumentNullException.ThrowIfNull(expression, nameof(expression));

		var fields = expression.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries);

		if (fields.Length != 5)
			throw new FormatException($"'{expression}' is not a valid crontab expression. It must contain five fields (minute, hour, day, month, day of week), but has {fields.Length}.");

		return new CrontabSchedule(
			CrontabField.Minutes(fields[0]),
			CrontabField.Hours(fields[1]),
			CrontabField.Days(fields[2]),
			CrontabField.Months(fields[3]),
			CrontabField.DaysOfWeek(fields[4]));
	}

	/// <summary>
	/// Returns the first point in time after <paramref name="baseTime"/> (exclusive) and before
	/// <paramref name="endTime"/> (exclusive) that the schedule matches, or <paramref name="endTime"/>
	/// if there is none. Seconds and fractions of <paramref name="baseTime"/> are dropped; the result
	/// keeps its <see cref="DateTime.Kind"/>.
	/// </summary>
	public DateTime GetNextOccurrence(DateTime baseTime, DateTime endTime)
	{
		var time = new DateTime(baseTime.Year, baseTime.Month, baseTime.Day, baseTime.Hour, baseTime.Minute, 0, baseTime.Kind);

		// Strictly after the base time: the earliest candidate is the next whole minute.
		if (!TryAdvance(ref time, t => t.AddMinutes(1)))
			return endTime;

		while (time < endTime)
		{
			if (!_months.Contains(time.Month))
			{
				if (!TryAdvance(ref time, t => new DateTime(t.Year, t.Month, 1, 0, 0, 0, t.Kind).AddMonths(1)))
					break;
				continue;
			}

			if (!_days.Contains(time.Day) || !_daysOfWeek.Contains((int)time.DayOfWeek))
			{
				if (!TryAdvance(ref time, t => t.Date.AddDays(1)))
					break;
				continue;
			}

			var hour = _hours.ValueOrNext(time.Hour);
			if (hour < 0)
			{
				if (!TryAdvance(ref time, t => t.Date.AddDays(1)))
					break;
				continue;
			}

			if (hour != time.Hour)
			{
				time = time.Date.AddHours(hour);
			}

			var minute = _minutes.ValueOrNext(time.Minute);
			if (minute < 0)
			{
				if (!TryAdvance(ref time, t => t.Date.AddHours(t.Hour + 1)))
					break;
				continue;
			}

			time = time.Date.AddHours(time.Hour).AddMinutes(minute);
			return time < endTime ? time : endTime;
		}

		return endTime;
	}

	/// <summary>
	/// Moves <paramref name="time"/> on; false when that would pass <see cref="DateTime.MaxValue"/>.
	/// </summary>
	private static bool TryAdvance(ref DateTime time, Func<DateTime, DateTime> advance)
	{
		try
		{
			time = advance(time);
			return true;
		}
		catch (ArgumentOutOfRangeException)
		{
			return false;
		}
	}
}
