/*
 * Short form of a programming device: its required Bezeichnung, remarks, LanbeNex and the
 * Anlagenuebergreifend flag.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class ProgrammiergeraetKurzDTO : BaseDataFieldsDTO
{
    [Required]
    public string Bezeichnung { get; set; } = "";
    public string? Bemerkungen { get; set; }

    public long LanbeNex { get; set; }

    public bool Anlagenuebergreifend { get; set; } = false;
}
