namespace blueControlAPI.ServiceHub;
/// <summary>
/// Metadata for a version's binary blob plus any intermediate updates.
/// </summary>
/// <param name="Version">The version identifier.</param>
/// <param name="Binary">The filename of the binary blob.</param>
/// <param name="Checksum">The checksum of the binary blob.</param>
/// <param name="SizeInBytes">The size of the binary blob in bytes.</param>
/// <param name="RelatedUpdates">Intermediate updates related to this version.</param>
public sealed record ServiceHubVersionDetails(
	string Version,
	string Binary,
	string Checksum,
	long SizeInBytes,
	IReadOnlyList<ServiceHubRelatedUpdate> RelatedUpdates);
