/*
 * Settings bound from the "ServiceHub" configuration section; the defaults apply when keys are
 * absent.
 */
namespace blueControlAPI.ServiceHub;

public sealed class ServiceHubOptions
{
    public const string SectionName = "ServiceHub";

    public string Url { get; set; } = "https://servicehub.example/";

    public string Token { get; set; } = "<service-hub-token>";

    public string ProductCode { get; set; } = "blueControl";
}
