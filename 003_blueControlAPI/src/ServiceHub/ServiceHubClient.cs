using System.Net;
using System.Net.Http.Json;
namespace blueControlAPI.ServiceHub;
/// <summary>
/// Thin client over ServiceHub's v1 REST API, covering the registry+payload
/// endpoints (channels, version details, downloads).
/// </summary>
public sealed class ServiceHubClient
{
	/// <summary>
	/// BaseAddress must be set; the relative paths below resolve against it, and the two Build*Url
	/// methods throw when it is missing.
	/// </summary>
	private readonly HttpClient httpClient;

	public const string LatestChannel = "latest";
	// ServiceHub APIs are versioned under /api/v{version}/...
	private const string v1ApiRegistryPrefix = "api/v1/registry/"; // used for registry endpoints (channels, version details, downloads)
	/// <summary>
	/// Token issuance lives outside the registry path, so it has its own prefix; both prefixes rely
	/// on a base address ending in a slash.
	/// </summary>
	private const string v1ApiPrefix = "api/v1/"; // used for other endpoints (e.g. temporary token issuance)

	public ServiceHubClient(HttpClient httpClient)
	{
		this.httpClient = httpClient;
	}

	/// <summary>
	/// Lists channels for a product. Returns an empty list when the product is unknown.
	/// </summary>
	public async Task<IReadOnlyList<ServiceHubChannel>> ListChannelsAsync(string productCode, CancellationToken cancellationToken)
	{
		using HttpResponseMessage response = await httpClient.GetAsync($"{v1ApiRegistryPrefix}{Uri.EscapeDataString(productCode)}/channels", cancellationToken);
		// A 404 means the product is unknown and yields an empty list; any other non-success
		// status throws from EnsureSuccessStatusCode.
		if (response.StatusCode == HttpStatusCode.NotFound)
			return [];
		response.EnsureSuccessStatusCode();
		// A JSON null body also becomes an empty list, so callers never receive null here.
		return await response.Content.ReadFromJsonAsync(ServiceHubSerializerContext.Default.IReadOnlyListServiceHubChannel, cancellationToken) ?? [];
	}

	/// <summary>
	/// Looks up a single channel by code (e.g. "latest").
	/// </summary>
	public async Task<ServiceHubChannel?> GetChannelAsync(string productCode, string channelIdentifier, CancellationToken cancellationToken)
	{
		using HttpResponseMessage response = await httpClient.GetAsync($"{v1ApiRegistryPrefix}{Uri.EscapeDataString(productCode)}/channels/{Uri.EscapeDataString(channelIdentifier)}", cancellationToken);
		// An unknown product or channel returns null instead of throwing.
		if (response.StatusCode == HttpStatusCode.NotFound)
			return null;
		response.EnsureSuccessStatusCode();
		// Unlike the list call, a JSON null body passes through as null.
		return await response.Content.ReadFromJsonAsync(ServiceHubSerializerContext.Default.ServiceHubChannel, cancellationToken);
	}

	/// <summary>
	/// Fetches a version's metadata (size, checksum, related updates).
	/// </summary>
	public async Task<ServiceHubVersionDetails?> GetVersionDetailsAsync(string productCode, string versionIdentifier, CancellationToken cancellationToken)
	{
		using HttpResponseMessage response = await httpClient.GetAsync($"{v1ApiRegistryPrefix}{Uri.EscapeDataString(productCode)}/{Uri.EscapeDataString(versionIdentifier)}", cancellationToken);
		// Product and version are escaped separately, so a version containing "/" stays one path
		// segment.
		if (response.StatusCode == HttpStatusCode.NotFound)
			return null;
		response.EnsureSuccessStatusCode();
		return await response.Content.ReadFromJsonAsync(ServiceHubSerializerContext.Default.ServiceHubVersionDetails, cancellationToken);
	}

	/// <summary>
	/// Requests a short-lived ServiceHub access token for the given system.
	/// </summary>
	public async Task<ServiceHubTemporaryToken> IssueTemporaryTokenAsync(string systemId, CancellationToken cancellationToken)
	{
		using HttpResponseMessage response = await httpClient.PostAsJsonAsync($"{v1ApiPrefix}auth/temporary-token", new ServiceHubIssueTokenRequest(systemId), ServiceHubSerializerContext.Default.ServiceHubIssueTokenRequest, cancellationToken);
		// There is no 404 shortcut here: every non-success status throws.
		response.EnsureSuccessStatusCode();
		// A null body is treated as a protocol error, so the return value is never null.
		return await response.Content.ReadFromJsonAsync(ServiceHubSerializerContext.Default.ServiceHubTemporaryToken, cancellationToken) ?? throw new InvalidOperationException("ServiceHub did not return a valid temporary token.");
	}

	/// <summary>
	/// Builds an absolute URL for downloading a version's binary blob.
	/// </summary>
	public Uri BuildVersionDownloadUrl(string productCode, string versionIdentifier)
	{
		// Only the URL is built; nothing is requested. Callers fetch it with their own client or
		// hand it on.
		Uri baseAddress = httpClient.BaseAddress ?? throw new InvalidOperationException("HttpClient.BaseAddress is not set.");
		return new Uri(baseAddress, $"{v1ApiRegistryPrefix}{Uri.EscapeDataString(productCode)}/{Uri.EscapeDataString(versionIdentifier)}/download");
	}

	/// <summary>
	/// Downloads a version's binary blob into memory. Returns <see langword="null"/> when the version is unknown.
	/// </summary>
	public async Task<byte[]?> DownloadVersionAsync(string productCode, string versionIdentifier, CancellationToken cancellationToken)
	{
		using HttpResponseMessage response = await httpClient.GetAsync($"{v1ApiRegistryPrefix}{Uri.EscapeDataString(productCode)}/{Uri.EscapeDataString(versionIdentifier)}/download", HttpCompletionOption.ResponseHeadersRead, cancellationToken);
		// The status is checked as soon as headers arrive, so a 404 returns null without reading
		// the body.
		if (response.StatusCode == HttpStatusCode.NotFound)
			return null;
		response.EnsureSuccessStatusCode();
		// The whole blob is buffered in memory; its size is bounded only by the server response.
		return await response.Content.ReadAsByteArrayAsync(cancellationToken);
	}

	/// <summary>
	/// Builds an absolute URL for downloading a version's release notes.
	/// </summary>
	public Uri BuildVersionReleaseNotesUrl(string productCode, string versionIdentifier)
	{
		// Same path as the download URL, ending in "changes" instead of "download".
		Uri baseAddress = httpClient.BaseAddress ?? throw new InvalidOperationException("HttpClient.BaseAddress is not set.");
		return new Uri(baseAddress, $"{v1ApiRegistryPrefix}{Uri.EscapeDataString(productCode)}/{Uri.EscapeDataString(versionIdentifier)}/changes");
	}
}
