/*
 * Builds one sync request that removes the touch terminal from the door a component occupies on a
 * ZKZ. After asserting that the component is attached to the ZKZ, it returns a RemovePinTerminal
 * command for that door number, with ResetToRohlingAnlage false and the transaction id as request
 * id. Nothing is awaited, so the result is returned as an already completed task.
 */
using System.Threading.Tasks;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Zkz;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public class ZkzTouchTerminalRemoveTransaktionHandler : BaseZkzComTaskSingleTransaktionHandler
{
	#region Transaction handling

	public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.TouchTerminalRemove;
	public override int TransaktionArt => 0;

	protected override Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(IApiEnvironment apiEnvironment, Datamodell.DbModell.Transaktion transaktion, Datamodell.DbModell.Zkz zkz, IZkzManager manager, Datamodell.DbModell.Tuerkomponente tuerkomponente)
	{
		AssertTuerkomponenteIsAttachedToZkz(tuerkomponente, zkz.Id);

		var syncRequest = new SyncRequest()
		{
			RemovePinTerminal = new RemovePinTerminalCommand()
			{
				DoorNumber = (uint) tuerkomponente.ZkzModulAdresse!.Value, // Assert() checked for null already
				ResetToRohlingAnlage = false
			},
			RequestId = (ulong) transaktion.Id,
		};

		var result = new ComTaskTransaktionHandlerResult()
		{
			SyncRequests = [new(syncRequest)],
		};
		return Task.FromResult(result);
	}

	#endregion
}
