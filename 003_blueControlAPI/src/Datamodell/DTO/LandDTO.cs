/*
 * Describes a country by its two-letter ISO code, language and site string, added to the common
 * value-set fields.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Country
/// </summary>
public class LandDTO : WertemengeDTO
{
    public enum FeldId : UInt16
    {
        Auswahl = 0,
        Bezeichnung = 1,
        Beschreibung = 2,
        Geaendert = 3
    }

    /// <summary>
    /// MinLength and MaxLength of 2 together allow exactly two characters, for example DE.
    /// </summary>
    [MinLength(2)]
    [MaxLength(2)]
    /// <summary>
    /// ISO 3166-1 country code
    /// </summary>
    public required string Iso2 { get; set; }

    public Sprache Sprache { get; set; }

    public required string CytanexStandort { get; set; }

}
