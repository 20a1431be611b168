/*
 * Handles a read-events response, taking a nullable tuerkomponenteId and zkzId so a caller passes
 * whichever id applies.
 */
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;

namespace blueControlAPI.ComTask.Response.EventHandler;

public interface IComTaskEventHandler
{
    Task HandleEvent(ICommReadEventsResponse responseEvent, long? tuerkomponenteId, long? zkzId, IApiEnvironment apiEnvironment);
}
