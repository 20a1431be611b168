/*
 * Contract for battery data: an optional battery type reference and two optional timestamps.
 */
using System;

namespace blueControlAPI.Datamodell.DbModell;

public interface ITuerkomponenteBatteryInfos
{
    long? BatterietypId { get; set; }
    DateTime? BatterieLetzterWechsel { get; set; }
    DateTime? BatterieVerfallszeit { get; set; }
}
