/*
 * Adds a list of time entries to the inherited WertemengeDTO fields.
 */
namespace blueControlAPI.Datamodell.DTO;

public class AufbuchberechtigungSetDTO : WertemengeDTO
{
    public List<AufbuchberechtigungZeitDTO> AufbuchberechtigungZeitList { get; set; } = [];
}
