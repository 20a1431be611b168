using System.Net.Http.Headers;
using System.Runtime.ExceptionServices;

using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.Helper;

using Google.Protobuf;

namespace blueControlAPI.Helper;

public class FirmwareupdateDownloadService : IFirmwareupdateDownloadService
{
	private static readonly Uri DownloadServerBaseAddress = new("https://firmware-content.example/firmware/");
	private HttpClient httpClient;

	internal const string UpdateFileExtension = ".blueevoupdate";
	internal struct KnownUpdateBundleFilenames
	{
		public const string
			OfflineTuerkomponenteTkBerechtigungIgnorierenFirmwareUpdateFilename =
				"BE_FW_v1.1.0_Requires_VS_v1.4.0.blueevoupdate";
	}

	public FirmwareupdateDownloadService(HttpClient httpClient)
	{
		this.httpClient = httpClient;
	}

	/// <summary>
	/// Bitte diese Methode beim verwenden dieser Klasse nutzen, um den neu angelegten HTTP-Client zu konfigurieren
	/// </summary>
	/// <param name="httpClient"></param>
	public static void ConfigureHttpClient(HttpClient httpClient)
	{
		// Relative request URIs depend on this base address, so clients built without this call
		// cannot resolve bare file names.
		httpClient.BaseAddress = DownloadServerBaseAddress;
		httpClient.DefaultRequestHeaders.UserAgent.Add(
			SystemdatenManager.GetProductInfoHeaderValue());
		httpClient.Timeout = TimeSpan.FromMinutes(2);
	}

	private Uri BuildUri(string updateFilenameOrUrl)
	{
		updateFilenameOrUrl = updateFilenameOrUrl.Trim();

		// A relative name resolves beneath the base only because the base ends with "/"; an
		// absolute URL replaces the base entirely.
		if (!Uri.TryCreate(DownloadServerBaseAddress, updateFilenameOrUrl, out Uri? result))
			result = DownloadServerBaseAddress;

		return result;
	}

	public bool IsValidUpdateFilenameOrUrl(string updateFilenameOrUrl)
	{
		if (string.IsNullOrWhiteSpace(updateFilenameOrUrl))
			return false;

		updateFilenameOrUrl = updateFilenameOrUrl.Trim();

		if (!updateFilenameOrUrl.EndsWith(UpdateFileExtension, StringComparison.OrdinalIgnoreCase))
			return false;

		// The extension check alone does not block absolute URLs or "../" segments; resolving
		// against the base and requiring IsBaseOf is what keeps requests under the firmware
		// folder.
		return Uri.TryCreate(DownloadServerBaseAddress, updateFilenameOrUrl, out Uri? resolved)
		       && DownloadServerBaseAddress.IsBaseOf(resolved);
	}

	/// <summary>
	/// Prüft, ob die angegebene Update-Datei auf dem Zielserver verfügbar ist, indem ein HEAD-Request gesendet wird.
	/// Dieser Ansatz spart den Download des gesamten Inhalts, wenn nur eine Existenzprüfung erforderlich ist.
	/// </summary>
	/// <param name="updateFilenameOrUrl">
	/// Der Dateiname oder die URL der Update-Datei, die überprüft werden soll.
	/// Die Methode baut die vollständige URI auf Basis der konfigurierten Serveradresse auf.
	/// </param>
	/// <returns>
	/// Gibt ein Tupel zurück mit einem booleschen Wert, der angibt, ob die Datei verfügbar ist,
	/// sowie der aufgelösten URI der geprüften Datei.
	/// </returns>
	public async Task<(bool, Uri)> IsUpdateFileAvailableForDownloadAsync(string updateFilenameOrUrl)
	{
		// Uri immer zurückliefern, um es im UI anzeigen zu können
		Uri uri = this.BuildUri(updateFilenameOrUrl.Trim());
		// The URI is built before validation so that a rejected input still returns the resolved
		// address for display.
		if (!this.IsValidUpdateFilenameOrUrl(updateFilenameOrUrl))
			return (false, uri);

		try
		{
			using var request = new HttpRequestMessage(HttpMethod.Head, uri);
			using var response = await this.httpClient.SendAsync(request);
			return (response.IsSuccessStatusCode, uri);
		}
		catch (HttpRequestException)
		{
			// Only transport failures map to "not available"; a timeout surfaces as
			// TaskCanceledException and is not caught here.
			return (false, uri);
		}
	}

	/// <summary>
	/// Lädt eine Update-Datei vom Server herunter und liefert den Inhalt als <see cref="ByteString"/> zurück.
	/// Optional lässt sich ein Fortschrittsdelegat übergeben, der den Download-Fortschritt melden kann.
	/// </summary>
	/// <param name="updateFilenameOrUrl">
	/// Der Dateiname oder die URL der Update-Datei, die heruntergeladen werden soll.
	/// </param>
	/// <param name="onProgressChanged">
	/// Optionaler Delegat, der mit der aktuellen Anzahl heruntergeladener Bytes und der Gesamtgröße aufgerufen wird,
	/// sobald ein Fortschrittschritt gemeldet werden kann. Wird die Gesamtgröße nicht vom Server gesendet, erfolgt keine
	/// Meldung.
	/// </param>
	public async Task<ByteString> DownloadUpdateFileAsync(
		string updateFilenameOrUrl,
		Func<(long BytesDownloaded, long TotalSize), Task>? onProgressChanged)
	{
		if (!this.IsValidUpdateFilenameOrUrl(updateFilenameOrUrl))
			return ByteString.Empty;

		Uri uri = this.BuildUri(updateFilenameOrUrl.Trim());

		try
		{
			using HttpResponseMessage response =
				await this.httpClient.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead);

			// A non-success status throws HttpRequestException, which the outer catch turns into
			// an empty result.
			response.EnsureSuccessStatusCode();

			await using Stream contentStream = await response.Content.ReadAsStreamAsync();
			Exception? unexpectedException = null;

			ByteString? result = null;
			try
			{
				// Without a positive Content-Length there is no total to report against, so the
				// whole stream is read without progress calls.
				if (onProgressChanged is null ||
				    response.Content.Headers.ContentLength is not { } contentLength || contentLength <= 0)
				{
					result = await ByteString.FromStreamAsync(contentStream);
				}
				else
				{
					var bytesRead = 0L;
					// The buffer is about one percent of the content, so roughly a hundred
					// progress reports: 5,000,000 bytes gives 50,000; 50,000 bytes clamps up to
					// 1024; 50 MB clamps down to 102,400.
					int bufferSize = (int)Math.Clamp(contentLength / 100, 1024, 102400);
					Memory<byte> buffer = new byte[bufferSize];
					using MemoryStream memoryStream = new((int)contentLength);

					while (true)
					{
						Int32 count = await contentStream.ReadAsync(buffer);
						if (count is 0)
						{
							result = memoryStream.ToByteString();
							break;
						}

						bytesRead += count;
						await memoryStream.WriteAsync(buffer.Slice(0, count));
						await onProgressChanged((bytesRead, contentLength));
					}
				}
			}
			catch (Exception e)
			{
				// Errors from reading or from the progress callback are captured here and rethrown
				// with their original stack after the stream has been disposed.
				unexpectedException = e;
			}

			if (unexpectedException is not null)
				ExceptionDispatchInfo.Capture(unexpectedException).Throw();

			if (result is not null)
				return result;

		}
		catch (HttpRequestException)
		{
			/* ignored */
		}

		// Reached for invalid input, HTTP failures and a null result; callers cannot tell these
		// apart from an empty file.
		return ByteString.Empty;
	}

	public string GetUpdateFilename(KnownFirmwareupdateBundle bundle)
	{
		switch (bundle)
		{
			case KnownFirmwareupdateBundle.IdentmediumConvertToVn:
				return KnownUpdateBundleFilenames
					.OfflineTuerkomponenteTkBerechtigungIgnorierenFirmwareUpdateFilename;
			default:
				// Each enum value needs its own case; an unmapped bundle throws rather than
				// returning a file name.
				throw new ArgumentOutOfRangeException(nameof(bundle), bundle, null);
		}
	}
}
