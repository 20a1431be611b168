using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Cron;

/// <summary>
/// Describes a single crontab field.
/// </summary>
[Serializable]
public abstract class CrontabField
{
	private const char Comma = ',';
	private const char Asterisk = '*';
	private const char Slash = '/';
	private const char Dash = '-';

	/// <summary>
	/// Minimum value allowed for the field.
	/// </summary>
	public abstract int MinValue { get; }

	/// <summary>
	/// Maximum value allowed for the field.
	/// </summary>
	public abstract int MaxValue { get; }

	/// <summary>
	/// Name aliases for individual field values or null if none are defined.
	/// </summary>
	protected abstract IReadOnlyList<string>? Names { get; }

	/// <summary>
	/// One bit per allowed value at index value - MinValue; for Day, day 1 is bit 0 and day 31 is
	/// bit 30.
	/// </summary>
	private readonly BitArray _bits;

	/// <summary>
	/// Least field value for which a bit has been set. Returns Int32.MaxValue if no bits have been set yet.
	/// </summary>
	public int MinValueSet { get; private set; }

	/// <summary>
	/// Greatest field value for which a bit has been set. Returns -1 if no bits have been set yet.
	/// </summary>
	public int MaxValueSet { get; private set; }

	/// <summary>
	/// The number of values that this field can assume.
	/// </summary>
	protected int ValueCount => MaxValue - MinValue + 1;

	/// <summary>
	/// The bits and both sentinels must exist before Parse, since Accumulate reads them. ValueCount
	/// calls the derived MinValue and MaxValue overrides here, which works because they return
	/// constants.
	/// </summary>
	private CrontabField(ReadOnlySpan<char> expression)
	{
		_bits = new BitArray(ValueCount);
		_bits.SetAll(false);

		// int.MaxValue and -1 mark an empty field; Accumulate only ever lowers MinValueSet and
		// raises MaxValueSet.
		MinValueSet = int.MaxValue;
		MaxValueSet = -1;

		Parse(expression);
	}

	/// <summary>
	/// Returns true if no bits have been set.
	/// </summary>
	public bool IsEmpty() => MinValueSet >= int.MaxValue;

	/// <summary>
	/// Returns the least field value for which a bit has been set.
	/// </summary>
	/// <remarks>
	/// Returns <c>-1</c> if no bits have been set.
	/// </remarks>
	public int GetFirst() => MinValueSet >= int.MaxValue ? -1 : MinValueSet;

	/// <summary>
	/// Returns <paramref name="start"/> if it is a set value; otherwise returns the next greater field value for which a bit has been set.
	/// </summary>
	/// <param name="start">Start value.</param>
	/// <remarks>
	/// If there are no applicable values, returns <c>-1</c> to indicate wrap-around.
	/// </remarks>
	public int ValueOrNext(int start)
	{
		// A start below the first set value, even one below MinValue, returns that value without
		// indexing. For Hour "8-17", ValueOrNext(3) gives 8.
		if (start < MinValueSet)
			return MinValueSet;

		// A start above MaxValueSet skips the scan and returns -1; for Hour "8-17",
		// ValueOrNext(18) gives -1.
		var indexEnd = ValueToIndex(MaxValueSet);
		for (var index = ValueToIndex(start); index <= indexEnd; index++)
		{
			if (_bits[index])
				return IndexToValue(index);
		}

		return -1;
	}

	/// <summary>
    /// Returns true if the bit identified by a given field value has been set.
    /// </summary>
    /// <param name="value">Value.</param>
    /// <returns>True if set.</returns>
    public bool Contains(int value) => _bits[ValueToIndex(value)];

	/// <summary>
	/// Parses a minute field expression.
	/// </summary>
	/// <param name="expression">Minute field expression.</param>
	public static Minute Minutes(ReadOnlySpan<char> expression) => new(expression);

	/// <summary>
	/// Parses an hour field expression.
	/// </summary>
	/// <param name="expression">Hour field expression.</param>
	public static Hour Hours(ReadOnlySpan<char> expression) => new(expression);

	/// <summary>
	/// Parses a day field expression.
	/// </summary>
	/// <param name="expression">Day field expression.</param>
	public static Day Days(ReadOnlySpan<char> expression) => new(expression);

	/// <summary>
	/// Parses a month field expression.
	/// </summary>
	/// <param name="expression">Month field expression.</param>
	public static Month Months(ReadOnlySpan<char> expression) => new(expression);

	/// <summary>
	/// Parses a day-of-week field expression.
	/// </summary>
	/// <param name="expression">Day-of-week field expression.</param>
	public static DayOfWeek DaysOfWeek(ReadOnlySpan<char> expression) => new(expression);

	private int IndexToValue(int index) => index + MinValue;

	private int ValueToIndex(int value) => value - MinValue;

	private void Accumulate(int start, int end, int interval)
	{
		var min = MinValue;
		var max = MaxValue;

		// Single values may be left implicitly specified (i.e. start == end),
		// or may be explicitly specified, e.g. in the case of "MON/2": start
		// is MON (1), end is set to the maximum value for the field, i.e. 6
		// (SAT).

		if (start == end)
		{
			if (start < 0) // as in the case of "*"
			{
				if (interval <= 1)
				{
					MinValueSet = min;
					MaxValueSet = max;
					_bits.SetAll(true);
					return;
				}

				// literal interval, e.g. "min-max/2", cannot be represented
				// by single token and therefore needs to be decomposed:

				start = min;
				end = max;
			}
			else // as in the case of "1"
			{
				if (start < min)
					throw new FormatException($"{start} is lower than the minimum allowable value for this field. Value must be between {MinValue} and {MaxValue} (all inclusive).");

				if (start > max)
					throw new FormatException($"{end} is higher than the maximum allowable value for this field. Value must be between {MinValue} and {MaxValue} (all inclusive).");
			}
		}
		else
		{
			// Reversed ranges are swapped, not wrapped: Hour "22-2" sets 2 through 22, not 22
			// through 2.
			if (start > end)
			{
				var temp = start;
				start = end;
				end = temp;
			}

			if (start < 0)
				start = min;
			else if (start < min)
				throw new FormatException($"{start} is lower than the minimum allowable value for this field. Value must be between {MinValue} and {MaxValue} (all inclusive).");

			if (end < 0)
				end = max;
			else if (end > max)
				throw new FormatException($"{end} is higher than the maximum allowable value for this field. Value must be between {MinValue} and {MaxValue} (all inclusive).");
		}

		// A zero or negative interval, as in "0-10/0", counts as 1 so the loop always advances.
		if (interval < 1)
			interval = 1;

		//
		// Populate bit array according to the normalized start, end
		// and interval.
		//

		var i = start - min;
		for (; i <= end - min; i += interval)
			_bits[i] = true;

		if (MinValueSet > start)
			MinValueSet = start;

		//
		// The maximum value set is calculated based on i instead of end,
		// because end may not be reached by the interval steps.
		//

		i += min - interval;

		// i ends one step past the last index set. Day "1-10/4" sets 1, 5 and 9, the loop exits at
		// index 12, and 12 + 1 - 4 = 9.
		if (MaxValueSet < i)
			MaxValueSet = i;
	}

	/// <summary>
	/// Returns the string representation of this field.
	/// </summary>
	public override string ToString()
	{
		var sb = new StringBuilder();
		Format(sb);
		return sb.ToString();
	}

	/// <summary>
	/// Returns the string representation of this field. If the field is empty, returns the empty string. If the field
	/// is full, returns '*'. Otherwise, returns the comma-separated list of values and 'low-high' ranges describing
	/// the allowed values.
	/// </summary>
	public void Format(StringBuilder stringBuilder)
	{
		ArgumentNullException.ThrowIfNull(stringBuilder, nameof(stringBuilder));

		if (_bits.HasAllSet())
		{
			stringBuilder.Append('*');
			return;
		}

		var i = GetFirst();

		if (i == -1)
			return;

		for (; ; )
		{
			var lo = i;

			int hi;
			// Consecutive values collapse into "lo-hi": Hour values 1, 2, 3 and 7 give "1-3,7".
			// Names are not written back, so DayOfWeek "MON-FRI" gives "1-5". ValueOrNext returns
			// -1 after the last value, which ends both loops.
			do
			{
				hi = i;
				i = ValueOrNext(hi + 1);
			} while (i - hi == 1);

			if (lo == hi)
				stringBuilder.Append(CultureInfo.InvariantCulture, $"{lo}");
			else
				stringBuilder.Append(CultureInfo.InvariantCulture, $"{lo}{'-'}{hi}");

			if (i == -1)
				break;

			stringBuilder.Append(',');
		}
	}

	/// <summary>
	/// Parses the string representation of a field expression and sets the bits representing the
	/// allowed field values.
	/// </summary>
	/// <param name="str">String.</param>
	public void Parse(ReadOnlySpan<char> str)
	{
		// Existing bits are not cleared, so a second call adds to the values already set.
		try
		{
			InternalParse(str);
		}
		catch (FormatException exception)
		{
			// Only FormatException is wrapped; an OverflowException from int.Parse on a too-large
			// number passes through as is.
			ThrowParseException(exception, str);
		}
	}

	private static void ThrowParseException(Exception innerException, ReadOnlySpan<char> str)
	{
		throw new FormatException($"'{str}' is not a valid crontab field expression.", innerException);
	}

	private void InternalParse(ReadOnlySpan<char> str)
	{
		// This also rejects empty comma items, so "1,,2" and "1," fail.
		if (str.Length == 0)
			throw new FormatException("A crontab field value cannot be empty.");

		//
		// Parse and consume list of comma-separated values.
		//

		var delimiterIndex = str.IndexOf(',');

		if (delimiterIndex >= 0)
		{
			// Each comma item is parsed separately and its bits are added to the others.
			do
			{
				InternalParse(str[..delimiterIndex]);
				str = str[(delimiterIndex + 1)..];

				delimiterIndex = str.IndexOf(',');
			} while (delimiterIndex >= 0);

			InternalParse(str);
			return;
		}

		var interval = 1;

		//
		// Find interval and, if specified, isolate the part of the
		// expression that precede it.
		//

		var slashIndex = str.IndexOf('/');
		if (slashIndex >= 0)
		{
			interval = int.Parse(str[(slashIndex + 1)..], CultureInfo.InvariantCulture);
			str = str[..slashIndex];
		}

		if (str.Length == 1 && str[0] is '*')
		{
			//
			// Handle the unspecified case, i.e. "*".
			//

			// Set start and end to -1 to indicate that... er... it's unspecified.

			Accumulate(-1, -1, interval);
			return;
		}

		//
		// If the part to the left of the interval is a token-pair, i.e. two
		// values connected by '-' as in "min-max", then break the expression
		// in two and parse both ends.
		//

		var dashIndex = str.IndexOf('-');
		// The interval is already removed here, so "1-5/2" is 1 to 5 in steps of 2: 1, 3 and 5.
		if (dashIndex >= 0)
		{
			var start = ParseValue(str[..dashIndex]);
			var end = ParseValue(str[(dashIndex + 1)..]);

			Accumulate(start, end, interval);
			return;
		}

		//
		// ... otherwise, parse the single value to the left of the interval. If 
		// no interval was specified, then we've found our result.
		//

		var value = ParseValue(str);

		// An explicit "/1" is the same as none, so "5/1" is just 5, whereas "5/2" steps from 5 up
		// to MaxValue.
		if (interval == 1)
		{
			Accumulate(value, value, 1);
			return;
		}

		//
		// The interval was specified and the value expression to its left is
		// the first value of the range, i.e. "value/interval". Here wo set end
		// to the maximum value for the field, e.g. to convert "6/7" into
		// "6-7/7".
		//

		Accumulate(value, MaxValue, interval);
	}

	/// <summary>
	/// Translates all recognized names in a field expression to their numeric
	/// equivalents.
	/// </summary>
	/// <returns>Numeric value.</returns>
	private int ParseValue(ReadOnlySpan<char> str)
    {
        if (str.Length == 0)
            throw new FormatException("A crontab field value cannot be empty.");

        var c = str[0];

        if ('0' <= c && c <= '9')
            return int.Parse(str, CultureInfo.InvariantCulture);

        var names = Names;

        // Minute, Hour and Day have no names and accept digits only.
        if (names is not null && names.Count > 0)
        {
            for (var i = 0; i < names.Count; i++)
            {
                var name = names[i].AsSpan();

                // The input is matched as a case-insensitive prefix of each full name and the
                // first match wins: "mon" gives 1, "ju" gives June (6) ahead of July, "j" gives
                // January. Longer input such as "Mondays" matches nothing.
                if (name.StartsWith(str, StringComparison.InvariantCultureIgnoreCase))
                    return i + MinValue;
            }

            throw new FormatException(
                $"'{str}' is not a known value name. Use one of the following: {string.Join(", ", names)}.");
        }

        throw new FormatException(
            $"'{str}' is not a valid value for this crontab field. "
            + $"It must be a numeric value between {MinValue} and {MaxValue} (all inclusive).");
    }

	/// <summary>
	/// Crontab field that defines a particular set of minutes in ranges from an inclusive lower bound to an
	/// inclusive upper bound.
	/// </summary>
	[Serializable]
	public sealed class Minute(ReadOnlySpan<char> expression) : CrontabField(expression)
	{
		/// <inheritdoc />
		public override int MinValue => 0;

		/// <inheritdoc />
		public override int MaxValue => 59;

		/// <inheritdoc />

		protected override IReadOnlyList<string>? Names => null;
	}

	/// <summary>
	/// Crontab field that defines a particular set of hours expressed as a 24-hour clock in ranges from an
	/// inclusive lower bound to an inclusive upper bound.
	/// </summary>
	[Serializable]
	public sealed class Hour(ReadOnlySpan<char> expression) : CrontabField(expression)
	{
		/// <inheritdoc />
		public override int MinValue => 0;

		/// <inheritdoc />
		public override int MaxValue => 23;

		/// <inheritdoc />

		protected override IReadOnlyList<string>? Names => null;
	}

	/// <summary>
	/// Crontab field that defines a particular set of month's days expressed with range starting from 1 to 31.
	/// </summary>
	[Serializable]
	public sealed class Day(ReadOnlySpan<char> expression) : CrontabField(expression)
	{
		/// <inheritdoc />
		public override int MinValue => 1;

		/// <inheritdoc />
		public override int MaxValue => 31;

		/// <inheritdoc />

		protected override IReadOnlyList<string>? Names => null;
	}

	/// <summary>
	/// Crontab field that defines a particular set of months expressed with the range starting from 1 to 12.
	/// Each is equivalent to the name of the corresponding month:
	/// 1 = JAN (January), 2 = FEB (February), 3 = MAR (March), 4 = APR (April), 5 = MAY (May), 6 = JUN (June),
	/// 7 = JUL (July), 8 = AUG (August), 9 = SEP (September), 10 = OCT (October), 11 = NOV (November) and
	/// 12 = DEC (December).
	/// </summary>
	[Serializable]
	public sealed class Month(ReadOnlySpan<char> expression) : CrontabField(expression)
	{
		/// <inheritdoc />
		public override int MinValue => 1;

		/// <inheritdoc />
		public override int MaxValue => 12;

		/// <summary>
		/// Order matters: list index + MinValue (1) is the month number.
		/// </summary>
		private static readonly ReadOnlyCollection<string> NameValues = new(["January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December"]);

		/// <inheritdoc />
		protected override IReadOnlyList<string>? Names => NameValues;
	}

	/// <summary>
	/// Crontab field that defines a particular set of weekdays expressed with the range starting from 0 to 6.
	/// Each is equivalent to the name of the corresponding weekday: 0 = SUN (Sunday), 1 = MON (Monday),
	/// 2 = TUE (Tuesday), 3 = WED (Wednesday), 4 = THU (Thursday), 5 = FRI (Friday) and 6 = SAT (Saturday).
	/// </summary>
	[Serializable]
	public sealed class DayOfWeek(ReadOnlySpan<char> expression) : CrontabField(expression)
	{
		/// <inheritdoc />
		public override int MinValue => 0;

		/// <inheritdoc />
		public override int MaxValue => 6;

		/// <summary>
		/// List index is the weekday number, Sunday = 0; 7 exceeds MaxValue and is rejected.
		/// </summary>
		private static readonly ReadOnlyCollection<string> NameValues = new(["Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday"]);

		/// <inheritdoc />
		protected override IReadOnlyList<string>? Names => NameValues;
	}
}
