/*
 * A sealed record with value equality that pairs a product code and version with an update kind.
 */
namespace blueControlAPI.ServiceHub;

public sealed record ServiceHubRelatedUpdate(string ProductCode, string Version, ServiceHubRelatedUpdateKind Kind);
