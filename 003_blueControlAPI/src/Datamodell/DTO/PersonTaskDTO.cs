/*
 * Parameters for a task on one person, with an optional timestamp, how identification media are
 * handled on delete, and a second person id.
 */
namespace blueControlAPI.Datamodell.DTO;

public class PersonTaskDTO
{
    public long PersonId { get; set; }
    public DateTime? TimeStamp { get; set; }
    public PersonDTO.IdentificationMediaHandlingOnDelete SchliessmedienHandling { get; set; }
    public long NewPersonId { get; set; }
}
