/*
 * Adds a number from 1 to 40 and a list of Ort entries to an Aufbuchberechtigung set; lists sort
 * by id.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class AufbuchberechtigungDTO : AufbuchberechtigungSetDTO
{
    [Range(1, 40)]
    public int Nummer { get; set; }

    public List<AufbuchberechtigungOrtDTO> AufbuchberechtigungOrtList { get; set; } = [];

    public class ListQueryParameters : PagingQueryParameters
    {
        public override string SortBy { get; set; } = "id";
    }
}
