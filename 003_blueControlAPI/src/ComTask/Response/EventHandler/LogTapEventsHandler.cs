/*
 * Writes one Information log line per event in a TAP read-events response, giving the event type
 * and the code of its payload type. Events whose type is not TapEvents, Time or Update produce no
 * line. Nothing is stored, and the returned task is always already completed.
 */
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Tap;

using System;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;

using static blueControlAPI.WhComm.Tap.ReadEventsResponse.Types;

using LogLevel = Microsoft.Extensions.Logging.LogLevel;
using Event = blueControlAPI.WhComm.Tap.ReadEventsResponse.Types.Event;

namespace blueControlAPI.ComTask.Response.EventHandler;

public sealed partial class LogTapEventsHandler(ILogger<LogTapEventsHandler> logger) : IComTaskEventHandler
{
    public Task HandleEvent(
        ICommReadEventsResponse responseEvent,
        long? tuerkomponenteId,
        long? zkzId,
        IApiEnvironment apiEnvironment)
    {
        // Responses of any other type are ignored.
        if (responseEvent is not ReadEventsResponse events)
        {
            return Task.CompletedTask;
        }

        foreach (var eventItem in events.EventList)
        {
            switch (eventItem.EventCase)
            {
                case Event.EventOneofCase.TapEvents:
                    Log(eventItem.EventCase, eventItem.TapEvents.PayloadCase);
                    break;

                case Event.EventOneofCase.Time:
                    // Time and Update are read with a null check, so a missing payload logs a null
                    // code instead of throwing.
                    Log(eventItem.EventCase, eventItem.Time?.PayloadCase);
                    break;

                case Event.EventOneofCase.Update:
                    Log(eventItem.EventCase, eventItem.Update?.PayloadCase);
                    break;
            }
        }
        return Task.CompletedTask;
    }

    /// <summary>
    /// The payload code is typed as Enum so that the different payload enums can share one message.
    /// </summary>
    [LoggerMessage(LogLevel.Information, "Got EventType {eventCase} / EventCode {payloadCase}")]
    private partial void Log(Event.EventOneofCase eventCase, Enum payloadCase);
}
