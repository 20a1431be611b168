/*
 * Short form of a user: identity, names and group ID, without any login, lock or device settings.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class BenutzerKurzDTO
{
	public long Id { get; set; }
	public required string BenutzerName { get; set; }
	public required string NameKurz { get; set; }
	public string? Vorname { get; set; }
	public string? Nachname { get; set; }
	public string? Beschreibung { get; set; }
	public long BenutzergruppeId { get; set; }
}
