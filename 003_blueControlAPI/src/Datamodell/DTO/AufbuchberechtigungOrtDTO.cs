/*
 * Holds one optional Tuerkomponente as an AufbuchberechtigungOrt entry.
 */
namespace blueControlAPI.Datamodell.DTO;

public class AufbuchberechtigungOrtDTO : BaseDataFieldsDTO
{
    public TuerkomponenteKurzDTO? Tuerkomponente { get; set; }
}
