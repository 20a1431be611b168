/*
 * Validation attribute that checks whether a date value lies inside an inclusive window around the
 * current UTC time, with the window given as start and end offsets in ticks. The current instant
 * comes from the validation context's TimeProvider service and is read once, so the comparison and
 * the error message use the same now. DateTimeOffset, DateTime and DateOnly are each compared in
 * their own way. Any other value, null included, passes.
 */
using System.ComponentModel.DataAnnotations;
using blueControlAPI.Helper.Extensions;
using Microsoft.Extensions.DependencyInjection;

namespace blueControlAPI.Helper.Attributes.Validation;

public sealed class DateTimeIsInRangeAroundNow : ValidationAttribute
{
    private readonly long _startOffsetInTicks;
    private readonly long _endOffsetInTicks;

    /// <summary>
    /// Valid DateTimes after the ctor must be in [DateTime.UtcNow + startOffset, DateTime.UtcNow + endOffset] (inclusive). 
    /// </summary>
    public DateTimeIsInRangeAroundNow(long startOffsetInTicks, long endOffsetInTicks): base()
    {
        _startOffsetInTicks = startOffsetInTicks;
        _endOffsetInTicks = endOffsetInTicks;
    }

    public override bool RequiresValidationContext => true;

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        // GetRequiredService throws when the context's service provider has no TimeProvider.
        var timeProvider = validationContext.GetRequiredService<TimeProvider>();
        var nowOffset = timeProvider.GetUtcNow();

        switch (value)
        {
            case DateTimeOffset utcOffset:
                {
                    TimeSpan ts = utcOffset.ToUniversalTime() - nowOffset;
                    // Example with offsets of minus and plus one hour (±36,000,000,000 ticks): a
                    // value 90 minutes ahead gives ts.Ticks of 54,000,000,000, which is above the
                    // end, so it fails.
                    if (ts.Ticks < _startOffsetInTicks || ts.Ticks > _endOffsetInTicks)
                    {
                        return ValidationAttributeHelper.ValidationFailed(
                            $"Value needs to be between {nowOffset.AddTicks(_startOffsetInTicks):O} and {nowOffset.AddTicks(_endOffsetInTicks):O}",
                            validationContext);
                    }

                    break;
                }
            case DateTime utc:
                {
                    DateTime now = nowOffset.UtcDateTime;
                    TimeSpan ts = utc.AssumeUtcKind().ToUniversalTime() - now;
                    if (ts.Ticks < _startOffsetInTicks || ts.Ticks > _endOffsetInTicks)
                    {
                        return ValidationAttributeHelper.ValidationFailed(
                            $"Value needs to be between {now.AddTicks(_startOffsetInTicks):O} and {now.AddTicks(_endOffsetInTicks):O}",
                            validationContext);
                    }

                    break;
                }
            case DateOnly dateOnly:
                {
                    DateOnly now = DateOnly.FromDateTime(nowOffset.UtcDateTime);
                    int relativeDayDiff = dateOnly.DayNumber - now.DayNumber;

                    // Tick offsets are cut to whole days by integer division toward zero, so a
                    // start offset of -36 hours allows one day back and an end offset of +23 hours
                    // allows no day ahead.
                    if (relativeDayDiff < (_startOffsetInTicks / TimeSpan.TicksPerDay) ||
                        relativeDayDiff > (_endOffsetInTicks / TimeSpan.TicksPerDay))
                    {
                        return ValidationAttributeHelper.ValidationFailed(
                            $"Value needs to be between {now.AddDays((int)(_startOffsetInTicks / TimeSpan.TicksPerDay)):O} and {now.AddDays((int)(_endOffsetInTicks / TimeSpan.TicksPerDay)):O}",
                            validationContext);
                    }
                    break;
                }
        }

        return ValidationResult.Success;
    }
}
