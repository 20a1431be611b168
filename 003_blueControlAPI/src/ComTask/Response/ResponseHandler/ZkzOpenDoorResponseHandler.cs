/*
 * Records a manual door release after a Zkz unit answers an OpenDoor command with Ok. Only
 * transient requests that carry an OpenDoor command are processed. For those, the door component
 * is looked up by the unit's id and the command's door number. An online action is then logged
 * with the current UTC time, the requester and the serialized command. Every path returns the
 * default result, and mismatches only log warnings.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Request;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;
using Google.Protobuf;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.ComTask.Response.ResponseHandler;

public class ZkzOpenDoorResponseHandler : IZkzComTaskResponseHandler
{
	/// <summary>
	/// These two properties select this handler for the OpenDoor command when the unit answers Ok.
	/// </summary>
	public WhComm.Zkz.SyncRequest.CommandOneofCase SyncRequestType => WhComm.Zkz.SyncRequest.CommandOneofCase.OpenDoor;
	public IEnumerable<WhComm.Zkz.SyncResponse.ResultOneofCase> SyncResponseTypes { get; } = [WhComm.Zkz.SyncResponse.ResultOneofCase.Ok];

	public async Task<ComTaskResponseHandlerResult> HandleResponseAsync(IApiEnvironment apiEnvironment, ComTaskSyncRequest request, ICommSyncResponse response, ComTaskComponent component, IReadOnlyCollection<long> transaktionIds)
	{
		ILogger<ZkzOpenDoorResponseHandler> logger = apiEnvironment.ResolveService<ILogger<ZkzOpenDoorResponseHandler>>();
		if (request is TransientComTaskSyncRequest transientSourceRequest
		    && request.ComSyncRequest is WhComm.Zkz.SyncRequest
		    {
			    CommandCase: WhComm.Zkz.SyncRequest.CommandOneofCase.OpenDoor,
			    OpenDoor: { } openDoor
		    }
		    )
		{
			TimeProvider                        timeProvider                   = apiEnvironment.ResolveService<TimeProvider>();
			ITuerkomponentenManager             tuerkomponentenManager         = apiEnvironment.ResolveService<ITuerkomponentenManager>();
			ITuerkomponentenAktionManager       tuerkomponentenAktionManager   = apiEnvironment.ResolveService<ITuerkomponentenAktionManager>();
			// Finds the component through the unit's id and the door number from the command, not
			// through a stored component id.
			Datamodell.DbModell.Tuerkomponente? tuerkomponenteOpenedWithDoorId = await tuerkomponentenManager.GetTuerkomponenteViaZkzDoorNumberAsync(component.Id, openDoor.DoorNumber);
			// An unknown door number is logged, and the response still yields the default result.
			if (tuerkomponenteOpenedWithDoorId is null)
			{
				logger.LogWarning("No door component found for door number {DoorNumber}. Ignoring...", openDoor.DoorNumber);
				return ComTaskResponseHandlerResult.Default;
			}
			await tuerkomponentenAktionManager.LogOnlineAktionAsync(
				TuerkomponentenAktionDTO.Type.DoorComponentManualRelease,
				tuerkomponenteOpenedWithDoorId.Id,
				timeProvider.GetUtcNow().UtcDateTime,
				transientSourceRequest.Requester,
				openDoor.ToByteArray()
			);
		}
		else
		{
			logger.LogWarning("Received response for non-transient open door request. Ignoring...");
		}

		return ComTaskResponseHandlerResult.Default;
	}
}
