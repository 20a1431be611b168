/*
 * Holds the settings for error monitoring: an on/off switch, environment and release strings, and
 * an optional sample rate.
 */
namespace blueControlAPI.Datamodell.DTO;

public class ErrorMonitoringConfigurationDTO
{
    public bool Active { get; set; }
    public string Environment { get; set; }
    public string Release { get; set; }
    /// <summary>
    /// Nullable, so "not set" is kept apart from any number, zero included.
    /// </summary>
    public float? SampleRate { get; set; }
}
