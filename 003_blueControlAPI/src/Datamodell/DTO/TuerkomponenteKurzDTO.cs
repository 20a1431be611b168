/*
 * Mutable short form of a Tuerkomponente holding its ids, Zusatzkennung, Bauform, hardware and
 * firmware versions and the related Tuer; most fields are nullable, so absent values stay null.
 */
namespace blueControlAPI.Datamodell.DTO;

public class TuerkomponenteKurzDTO
{
    public long Id { get; set; }

    public long? LanbeNex { get; set; }

    public int? KomponentenId { get; set; }

    public string? Zusatzkennung { get; set; }

    public TuerkomponenteDTO.Bauformen? Bauform { get; set; }

    public TuerDTO Tuer { get; set; }

    public string? Hardwareversion { get; set; }

    public string? Firmwareversion { get; set; }
}
