using blueControlAPI.Helper;

namespace blueControlAPI.SignalR;

/// <summary>
/// API message for alarms changed
/// </summary>
/// <param name="Count">Number of alarms</param>
/// <param name="MaxDringlichkeit">Maximum urgency</param>
public record AlarmStatusMessage(long Count,
    GlobalEnums.Alarmdringlichkeiten? MaxDringlichkeit)
{ }
