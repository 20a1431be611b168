/*
 * Defines a labeled time profile with a number, an optional type and a favourite flag, and a
 * separate DTO for the day flags and intervals of one profile number.
 */
namespace blueControlAPI.Middleware.V1.DTOs;

using blueControlAPI.Interface;

public class TimeProfileDto : LabeledValueDto
{
    public int Number { get; set; }
    public TimeProfileType? Type { get; set; }
    public bool Favourite { get; set; }
}

/// <summary>
/// The day flags are independent booleans, so any combination of weekdays, holidays and special
/// days is allowed.
/// </summary>
public class TimeProfileIntervalsDto : BaseDataFieldsDto
{
    public int Number { get; set; }

    public bool ApplyOnMondays { get; set; }
    public bool ApplyOnTuesdays { get; set; }
    public bool ApplyOnWednesdays { get; set; }
    public bool ApplyOnThursdays { get; set; }
    public bool ApplyOnFridays { get; set; }
    public bool ApplyOnSaturdays { get; set; }
    public bool ApplyOnSundays { get; set; }
    public bool ApplyOnHolidays { get; set; }
    public bool ApplyOnSpecialDays { get; set; }

    /// <summary>
    /// There are four interval slots, and any of them may be null.
    /// </summary>
    public TimeProfileIntervalDto? Interval0 { get; set; }
    public TimeProfileIntervalDto? Interval1 { get; set; }
    public TimeProfileIntervalDto? Interval2 { get; set; }
    public TimeProfileIntervalDto? Interval3 { get; set; }
}
