namespace blueControlAPI.ServiceHub;
/// <summary>
/// A named release line for a product (e.g. "latest").
/// </summary>
/// <param name="Channel">The channel identifier used in update URLs.</param>
/// <param name="Version">The version identifier the channel currently serves.</param>
public sealed record ServiceHubChannel(
    string Channel,
    string Version);
