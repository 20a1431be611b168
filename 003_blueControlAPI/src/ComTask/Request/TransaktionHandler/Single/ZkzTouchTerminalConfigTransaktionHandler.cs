/*
 * Builds the sync request that pushes a touch terminal's settings and texts to the door it serves
 * on a ZKZ. MakeZkzSyncRequestsForTransaktionAsync first asserts that the door component belongs
 * to the ZKZ, then loads the component's TouchTerminal reference. If no terminal is attached, it
 * finishes the transaction at once. Otherwise it reads the system settings and returns a single
 * UpdatePinTerminal command in the handler result, tagged with the transaction id.
 */
using blueControlAPI.ComTask.Converter;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Zkz;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public partial class ZkzTouchTerminalConfigTransaktionHandler : BaseZkzComTaskSingleTransaktionHandler
{
	private readonly ILogger<ZkzTouchTerminalConfigTransaktionHandler> _logger;

	#region Constructors

	public ZkzTouchTerminalConfigTransaktionHandler(ILogger<ZkzTouchTerminalConfigTransaktionHandler> logger)
	{
		_logger = logger;
	}

	#endregion

	#region Transaction handling

	public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.DownTouchTerminalConfig;
	public override int TransaktionArt => 0;

	protected override async Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(IApiEnvironment apiEnvironment, Datamodell.DbModell.Transaktion transaktion, Datamodell.DbModell.Zkz zkz, IZkzManager manager, Datamodell.DbModell.Tuerkomponente tuerkomponente)
	{
		// This runs before anything else, so the later null-forgiving read of ZkzModulAdresse
		// relies on it.
		AssertTuerkomponenteIsAttachedToZkz(tuerkomponente, zkz.Id);

		// Load related entities referenced by other functions via navigation properties
		await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(tuerkomponente, tk => tk.TouchTerminal);

		// Setting MarkTransactionAsFinishedImmediately sends no request and ends the transaction
		// with only a warning logged, so it does not throw.
		if (tuerkomponente.TouchTerminal is null)
		{
			LogTuerkomponenteWithoutAttachedTouchTerminal(tuerkomponente.Id, transaktion.Transaktionstyp);
			return new ComTaskTransaktionHandlerResult { MarkTransactionAsFinishedImmediately = true };
		}

		// FirstAsync throws when the Systemeinstellungen table has no rows, so at least one
		// settings row must exist for any config push to be built.
		var settings = await apiEnvironment.DbContext.Systemeinstellungen.FirstAsync();

		var syncRequest = new SyncRequest()
		{
			UpdatePinTerminal = new UpdatePinTerminalCommand()
			{
				DoorNumber = (uint) tuerkomponente.ZkzModulAdresse!.Value, // Assert() checked for null already
				Settings = WhCommTouchTerminalConverter.GetTouchTerminalSettings(tuerkomponente.TouchTerminal, settings),
				Texts = WhCommTouchTerminalConverter.GetTouchTerminalTexts(tuerkomponente, apiEnvironment.Loc)
			},
			RequestId = (ulong) transaktion.Id,
		};

		var result = new ComTaskTransaktionHandlerResult()
		{
			SyncRequests = [new(syncRequest)],
		};
		return result;
	}

	#endregion

	#region Logging

	[LoggerMessage(Level = LogLevel.Warning, Message = "Cannot create ComTaskSyncRequest for {transaktionsTyp} transaction, because Tuerkomponente {TuerkomponenteId} does not have a TouchTerminal attached (anymore).")]
	private partial void LogTuerkomponenteWithoutAttachedTouchTerminal(long tuerkomponenteId, GlobalEnums.TransaktionsTyp transaktionsTyp);

	#endregion
}
