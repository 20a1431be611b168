/*
 * Describes a Mandant belonging to an Unternehmen, with its Standort links and filter groups over
 * person and door fields. Bezeichnung and UnternehmenId are required, and all three lists start
 * empty.
 */
namespace blueControlAPI.Datamodell.DTO;

public class MandantDTO : BaseDataFieldsDTO
{
    public required string Bezeichnung { get; set; }
    public required long UnternehmenId { get; set; }
    public string? Beschreibung { get; set; }

    public List<MandantStandortDTO> Standorte { get; set; } = [];

    public List<FilterGroupDTO<PersonDTO.MandantenFilterFeldId>> PersonenFilter { get; set; } = [];
    public List<FilterGroupDTO<TuerDTO.MandantenFilterFeldId>> TuerenFilter { get; set; } = [];
}
