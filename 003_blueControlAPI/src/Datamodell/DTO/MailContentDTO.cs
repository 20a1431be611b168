/*
 * Holds the subject and body of a mail, both nullable.
 */
namespace blueControlAPI.Datamodell.DTO;

public class MailContentDTO
{
    public string? MailSubject { get; set; }
    public string? MailBody { get; set; }
}
