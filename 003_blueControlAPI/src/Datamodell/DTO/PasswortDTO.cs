/*
 * Wraps a single password string, empty by default.
 */
namespace blueControlAPI.Datamodell.DTO;

public class PasswortDTO
{
    public string Passwort { get; set; } = "";
}
