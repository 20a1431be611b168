using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Main;
using blueControlAPI.SignalR.Progress;
using Google.Protobuf;

namespace blueControlAPI.Worker;

/// <summary>
/// <para>lädt Firmwareupdates aus der Cloud.</para>
/// <para>Herunterladen kann ein Update-Bundle mit einem <see cref="KnownFirmwareupdateBundle"/> <see cref="IFirmwareupdateDownloadWorker.DownloadAndImportUpdateFileAsync(KnownFirmwareupdateBundle)"/> oder auch ein einzelnes Update mit einem Filenamen (<see cref="IFirmwareupdateDownloadWorker.DownloadAndImportUpdateFileAsync(string)"/>)</para>
/// </summary>
public class FirmwareupdateDownloadWorker : IFirmwareupdateDownloadWorker
{
	private IApiEnvironment _apiEnvironment;

	// DI
	private readonly IFirmwareupdateDownloadService _downloadService;
	private readonly IFirmwareupdatesManager _firmwareupdatesManager;
	private readonly MainMessageBroker _messageBroker;

	public FirmwareupdateDownloadWorker(IApiEnvironment apiEnvironment)
	{
		_apiEnvironment = apiEnvironment;
		// Services are resolved once per worker instance from the environment rather than injected
		// individually.
		_downloadService = _apiEnvironment.ResolveService<IFirmwareupdateDownloadService>();
		_firmwareupdatesManager = _apiEnvironment.ResolveService<IFirmwareupdatesManager>();
		_messageBroker = _apiEnvironment.ResolveService<MainMessageBroker>();
	}

	/// <summary>
	/// <para>download und importiere ein Update.</para>
	/// </summary>
	/// <param name="updateBundle">Die Version des Bundles zu downloaden.</param>
	/// <returns>Enthält das neue Firmwareupdate</returns>
	/// <exception cref="FwUpdateDownloadFileNotFound">Wird ausgeworfen, wenn Bundle zum Download nicht vorhanden ist.</exception>
	public async Task<IReadOnlyList<FirmwareupdateKurzDTO>> DownloadAndImportUpdateFileAsync(KnownFirmwareupdateBundle updateBundle)
	{
		string filename = _downloadService.GetUpdateFilename(updateBundle);
		return await DownloadAndImportUpdateFileAsync(filename);
	}

	/// <summary>
	/// lädt ein Firmwareupdate herunter und importiert es.
	/// </summary>
	/// <param name="updateFilenameOrUrl">Der Filename des Updates, das heruntergeladen werden soll. Kann aber auch direkt eine URL zu dem Update übergeben werden.</param>
	/// <returns>Enthält das neue Firmwareupdate</returns>
	/// <exception cref="FwUpdateDownloadInvalidFilenameOrUrl">Wird ausgeworfen, wenn der Filename/URL nicht valide ist und nicht darauf läuft, dass eine URL zu der Datei aufgelöst werden kann.</exception>
	/// <exception cref="FwUpdateDownloadFileNotFound">Wird ausgeworfen, wenn Update zum Download nicht vorhanden ist.</exception>
	public async Task<IReadOnlyList<FirmwareupdateKurzDTO>> DownloadAndImportUpdateFileAsync(string updateFilenameOrUrl)
	{
		// Checked before any network call so an unusable name or URL fails fast with its own
		// exception type.
		if (!_downloadService.IsValidUpdateFilenameOrUrl(updateFilenameOrUrl))
		{
			throw new FwUpdateDownloadInvalidFilenameOrUrl();
		}

		(bool downloadAvailable, _) = await _downloadService.IsUpdateFileAvailableForDownloadAsync(updateFilenameOrUrl);
		if (!downloadAvailable)
		{
			throw new FwUpdateDownloadFileNotFound();
		}

		var progressStep = new ProgressStep(100, 0, _apiEnvironment.Loc.ValueForKey(L10n.FirmwareupdateWirdHeruntergeladen), 100, 0);

		// The download phase is mapped onto 0–95% of the total bar, leaving the last 5% for the
		// import and the final message.
		await SendProgressAsync(progressStep.CopyWithSubProgressScaledIntoTotal(95)); // End: 95%

		ByteString bundleData = await _downloadService.DownloadUpdateFileAsync(updateFilenameOrUrl, async progress => {
			// Floors to whole percent; with 512 of 2048 bytes done this gives 25. TotalSize of
			// zero would divide by zero in floating point and yield a non-finite value before the
			// cast.
			var totalProgressPercent = (int) Math.Floor((double)progress.BytesDownloaded / progress.TotalSize * 100);
			// auf 1 genauer Prozentwert ist überschritten: Graph updaten
			if (totalProgressPercent > progressStep.CurrentSubStep)
			{
				// Only a new whole-percent step is sent, so a large file does not flood the broker
				// with one message per received chunk.
				progressStep.CurrentSubStep = totalProgressPercent;
				await SendProgressAsync(progressStep.CopyWithSubProgressScaledIntoTotal(95)); // End: 95%
			}
		});

		// keep this progress visible till during upload, but don't add it to the total progress
		progressStep.ClearSubProgressAdvancingProgressBy(95);
		progressStep.Message = _apiEnvironment.Loc.ValueForKey(L10n.FirmwareUpdateEinlesen);
		await SendProgressAsync(progressStep);

		// Import runs only after the whole file has been downloaded into memory; the count of
		// returned updates picks the final message.
		var importResult = await _firmwareupdatesManager.ImportFirmwareupdateBundleAsync(bundleData, _apiEnvironment.GetUserPrincipal());
		// With zero imported updates the generic success text is used, not a count of 0.
		string message = importResult.Count > 0
			? _apiEnvironment.Loc.ValueForKey(L10n.FirmwareUpdateErfolgAnzahl).Replace("{{anzahl}}", $"{importResult.Count}")
			: _apiEnvironment.Loc.ValueForKey(L10n.FirmwareUpdateErfolg);
		progressStep.SetFinishedWithMessage(message);
		await SendProgressAsync(progressStep); // End: 100%

		// worker result
		return importResult;
	}

	/// <summary>
	/// sends the current progress of the worker task
	/// </summary>
	private async Task SendProgressAsync(ProgressStep progress)
	{
		await _messageBroker.SendProgress(progress);
	}
}
