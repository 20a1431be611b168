/*
 * Assigns one Notiz to one Benutzer by their ids.
 */
namespace blueControlAPI.Datamodell.DTO;

public class NotizBenutzerDTO : BaseDataFieldsDTO
{
    public long NotizId { get; set; }
    public long BenutzerId { get; set; }
}
