using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Request;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;

namespace blueControlAPI.ComTask.Response.ResponseHandler;

/// <summary>
/// Records on the door component that it reset its event list after an error, as its read-events
/// response reports; the events of the response are processed as usual.
/// </summary>
public class EventListResetAfterErrorHandler : IComTaskResponseHandler
{
    public bool CanHandle(ComTaskSyncRequest request, ICommSyncResponse response)
    {
        return request.Case == ComTaskCase.Tap
               && response.Event is { EventListResetAfterError: true };
    }

    public async Task<ComTaskResponseHandlerResult> HandleResponseAsync(IApiEnvironment apiEnvironment, ComTaskSyncRequest request, ICommSyncResponse response, ComTaskComponent component, IReadOnlyCollection<long> transaktionIds)
    {
        // The action belongs to a door component; a response of another component is left alone.
        if (component.Type != ComTaskComponentType.Tuerkomponente || !CanHandle(request, response))
        {
            return ComTaskResponseHandlerResult.Default;
        }

        DateTime now = apiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime;
        var tuerkomponentenAktionManager = apiEnvironment.ResolveService<ITuerkomponentenAktionManager>();
        await tuerkomponentenAktionManager.LogOnlineAktionAsync(TuerkomponentenAktionDTO.Type.EventListResetAfterError, component.Id, now);

        return ComTaskResponseHandlerResult.Default;
    }
}
