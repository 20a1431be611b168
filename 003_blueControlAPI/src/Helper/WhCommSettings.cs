/*
 * Settings holding a server URL and a proxy switch, both empty or off by default.
 */
namespace blueControlAPI.Helper;

public class WhCommSettings
{
    public string ServerUrl { get; set; } = string.Empty;
    public bool UseProxy { get; set; } = false;
}
