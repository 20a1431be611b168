/*
 * Describes a programming card: required LanbeNex and WHSchliessmediumId, optional NXPId and
 * Bauform, nullable state flags, last-login data and an optional assigned user.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class ProgrammierkarteDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// Implicit values run from Auswahlfeld = 0 to Geaendert = 10.
    /// </summary>
    public enum FeldId : ushort
    {
        Auswahlfeld,
        Bauform,
        LanbeNex,
        BenutzerName,
        Gesperrt,
        Depot,
        Defekt,
        Bemerkungen,
        LetzteAnmeldung,
        BenutzerLetzteAnmeldung,
        Geaendert,
    }

    /// <summary>
    /// Required on a non-nullable long is always satisfied, so a value of 0 passes validation.
    /// </summary>
    [Required]
    public long LanbeNex { get; set; }

    /// <summary>
    /// Optional, unlike the required LanbeNex.
    /// </summary>
    public string? NXPId { get; set; }

    [Required]
    public int WHSchliessmediumId { get; set; }

    public SchliessmediumDTO.Bauformen? Bauform { get; set; }

    public string? Bemerkungen { get; set; }

    /// <summary>
    /// Null here stands apart from false, meaning the flag carries no value.
    /// </summary>
    public bool? Depot { get; set; }

    public bool? Defekt { get; set; }

    public bool? Gesperrt { get; set; }

    public DateTime? LetzteAnmeldung { get; set; }

    public string? BenutzerLetzteAnmeldung { get; set; }

    public BenutzerDTO? Benutzer { get; set; }
}
