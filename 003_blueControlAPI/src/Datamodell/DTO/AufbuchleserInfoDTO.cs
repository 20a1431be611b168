/*
 * Carries an optional label and LanbeNex value for an Aufbuchleser.
 */
namespace blueControlAPI.Datamodell.DTO;

public class AufbuchleserInfoDTO
{
    public string? Bezeichnung { get; set; }
    public long? LanbeNex { get; set; }
}
