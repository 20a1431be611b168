/*
 * Describes an Aktor with a required number, an optional label and configuration, linked to a
 * Tuerkomponente by id.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class AktorDTO : BaseDataFieldsDTO
{
    [property: Required]
    public long Aktornummer { get; set; } = 0;
    public string? Bezeichnung { get; set; }
    /// <summary>
    /// Null when no configuration is given.
    /// </summary>
    public AktorKonfiguration? KonfigurationCbNr { get; set; }
    public long TuerkomponenteId { get; set; }

    public enum AktorKonfiguration
    {
        NormallyOpen  = 0,
        NormallyClosed = 1,
    }
}
