/*
 * Builds a firmware-update sync request for the touch terminal at a door of a ZKZ. After loading
 * the component's TouchTerminal, it picks an update from the terminal's recorded hardware and
 * firmware versions, plus an optional preferred update id parsed from the transaction data. It
 * then finds which IO module serves the door and asks ComTaskZkzSyncRequestFactory for a request
 * addressed to that module and the terminal's LanbeNex. A missing terminal or no matching update
 * finishes the transaction at once with nothing sent, while a null component throws.
 */
using blueControlAPI.ComTask.Request.Factory;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using JetBrains.Annotations;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public partial class ZkzTouchTerminalFirmwareupdateTransaktionHandler : BaseZkzComTaskSingleTransaktionHandler
{
	private readonly ILogger<ZkzTouchTerminalFirmwareupdateTransaktionHandler> _logger;

	#region Constructors

	public ZkzTouchTerminalFirmwareupdateTransaktionHandler(ILogger<ZkzTouchTerminalFirmwareupdateTransaktionHandler> logger)
	{
		_logger = logger;
	}

	#endregion

	#region Transaction handling

	public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.FirmwareupdateVn;
	public override int TransaktionArt => 1;

	protected override async Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(IApiEnvironment apiEnvironment, Transaktion transaktion, Zkz zkz, IZkzManager manager, Tuerkomponente? tuerkomponente)
	{
		// A null component is an error rather than a skip, so the transaction fails instead of
		// being marked finished.
		if (tuerkomponente is null) throw new InvalidOperationException("Tuerkomponente is null.");

		await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(tuerkomponente, tk => tk.TouchTerminal);

		if (tuerkomponente.TouchTerminal is null)
		{
			LogTuerkomponenteWithoutAttachedTouchTerminal(tuerkomponente.Id, transaktion.Id, TransaktionsTyp);
			return new ComTaskTransaktionHandlerResult { MarkTransactionAsFinishedImmediately = true };
		}

		var firmwareupdate = GetFirmwareupdateToInstall(apiEnvironment, transaktion, tuerkomponente.TouchTerminal);

		// Null here covers two cases: the terminal has not reported all of its version fields, or
		// the manager found no fitting update. Both are logged the same way and end the
		// transaction.
		if (firmwareupdate is null)
		{
			LogNoMatchingFirmwareupdateFound(tuerkomponente.Id, transaktion.Id, TransaktionsTyp);
			return new ComTaskTransaktionHandlerResult { MarkTransactionAsFinishedImmediately = true };
		}

		// The address must lie between 1 and the ZKZ's module address count, otherwise
		// GetTargetModule throws ArgumentOutOfRangeException.
		var toModule = GetTargetModule(zkz, tuerkomponente.ZkzModulAdresse!.Value);

		var syncRequest = ComTaskZkzSyncRequestFactory.MakeUpdateAttachedComponentFirmwareRequest(
			TuerkomponenteDTO.Bauformen.TouchTerminal,
			toModule,
			tuerkomponente.TouchTerminal.LanbeNex,
			firmwareupdate.Updatedaten);
		// The factory does not take the transaction id, so the request id is set afterwards.
		syncRequest.RequestId = (ulong) transaktion.Id;

		var result = new ComTaskTransaktionHandlerResult()
		{
			SyncRequests = [syncRequest],
		};
		return result;
	}

	/// <summary>
	/// Null is returned when a version is incomplete or no update matches, and the caller checks
	/// for it.
	/// </summary>
	[CanBeNull]
	private Firmwareupdate GetFirmwareupdateToInstall(IApiEnvironment apiEnvironment, Transaktion transaktion, TouchTerminal touchTerminal)
	{
		VersionTriplet installedHardwareVersion;
		VersionTriplet installedFirmwareVersion;

		// The pattern matches only when all six nullable version fields have values. For example,
		// if FirmwareversionPatch is null, the method returns null and the terminal gets no
		// update.
		if (touchTerminal is
		    {
			    HardwareversionSystemId: {} hardewareVersionSystemId, HardwareversionTypId: {} hardewareVersionTypeId, HardwareversionIteration: {} hardewareVersionIteration,
			    FirmwareversionMajor: {} firmwareVersionMajor, FirmwareversionMinor: {} firmwareVersionMinor, FirmwareversionPatch: {} firmwareVersionPatch
		    })
		{
			installedHardwareVersion = new VersionTriplet(hardewareVersionSystemId, hardewareVersionTypeId, hardewareVersionIteration);
			installedFirmwareVersion = new VersionTriplet(firmwareVersionMajor, firmwareVersionMinor, firmwareVersionPatch);
		}
		else
		{
			return null;
		}


		// Transaktion.Daten is optional: "42" gives preferred id 42, while null or non-numeric
		// text gives null and leaves the choice to the manager.
		long? preferredFirmwareupdateId = long.TryParse(transaktion.Daten, out var result) ? result : null;

		var firmwareupdatesManager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();
		var firmwareupdate = firmwareupdatesManager.FindLatestOrPreferredFirmwareupdate(
			installedHardwareVersion,
			installedFirmwareVersion,
			preferredFirmwareupdateId);

		return firmwareupdate;
	}

	/// <summary>
	/// Maps a door number to the LanbeNex of the IO module serving it, two doors per module: 1-2 are
	/// on the base unit (null target), 3-4 on Modul1, 5-6 on Modul2, 7-8 on Modul3. For example,
	/// address 5 gives Modul2.
	/// </summary>
	private static uint? GetTargetModule(Zkz zkz, int zkzModulAdresse)
	{
		// Both bounds are checked before the switch, so its default arm is reached only when the
		// ZKZ reports more than 8 module addresses. For example, address 9 with a count of 9
		// throws ObjectNotFound.
		ArgumentOutOfRangeException.ThrowIfLessThan(zkzModulAdresse, 1);
		var ioDeviceCount = ZkzManager.GetAnzahlModulAdressen(zkz.AusfuehrungCbNr);
		ArgumentOutOfRangeException.ThrowIfGreaterThan(zkzModulAdresse, ioDeviceCount);

		var toModule = zkzModulAdresse switch
		{
			<= 2 => null,
			<= 4 => zkz.Modul1.LanbeNex,
			<= 6 => zkz.Modul2.LanbeNex,
			<= 8 => zkz.Modul3.LanbeNex,
			_ => throw new Autogenerated.CustomException.ObjectNotFound($"LANBENEX of ZKZ {zkz.Id} IO module for door number {zkzModulAdresse} not found"),
		};
		return toModule;
	}

	#endregion

	#region Logging

	[LoggerMessage(Level = LogLevel.Information, Message = "Skipped {transaktionsTyp} transaction {transaktionId} for TouchTerminal of Tuerkomponente {TuerkomponenteId} because no matching firmware update was found.")]
	private partial void LogNoMatchingFirmwareupdateFound(long tuerkomponenteId, long transaktionId, GlobalEnums.TransaktionsTyp transaktionsTyp);

	[LoggerMessage(Level = LogLevel.Warning, Message = "Skipped {transaktionsTyp} transaction {transaktionId}, because Tuerkomponente {TuerkomponenteId} does not have a TouchTerminal attached (anymore).")]
	private partial void LogTuerkomponenteWithoutAttachedTouchTerminal(long tuerkomponenteId, long transaktionId, GlobalEnums.TransaktionsTyp transaktionsTyp);

	#endregion
}
