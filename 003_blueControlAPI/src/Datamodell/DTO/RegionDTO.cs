/*
 * Value-set entry for a region, with a required LandId; FeldId runs from Auswahl = 0 to Geaendert
 * = 4.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class RegionDTO : WertemengeDTO
{
    public enum FeldId : ushort
    {
        Auswahl,
        LandId,
        Bezeichnung,
        Beschreibung,
        Geaendert,
    }

    [Required]
    public long LandId { get; set; }
}
