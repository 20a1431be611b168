
/*
 * Carries the current and the new password as required strings.
 */
namespace blueControlAPI.Datamodell.DTO;

public class BenutzerPasswortAenderungDto
{
	public required string AktuellesPasswort { get; set; }
	public required string NeuesPasswort { get; set; }
}
