/*
 * Each member is a range that starts on Monday, with implicit values from 0 for Monday only to 6
 * for Monday through Sunday.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="Wochentage" />
/// </summary>
public enum BookUpIntervalWeekdays
{
    MondayOnly,

    MondayThroughTuesdays,

    MondayThroughWednesday,

    MondayThroughThursday,

    MondayThroughFriday,

    MondayThroughSaturday,

    MondayThroughSunday,
}
