using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using System.Collections.Immutable;
using System.ComponentModel.DataAnnotations;
namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Diese DTO ist dafür vorgesehen, ein eingegebenes Einmalpasswort zu parsen und zu validieren.
/// </summary>
public class EnterOneTimePasswordDTO : GetHotlineCodeDTO
{
    /// <summary>
    /// Strukturierte Zeichenkette mit erwartetem Inhalt von entweder Ziffern, ausgenommen '4' oder die Nutzung von "Additional Characters".
    /// Anbetrachts der Ausgabe in der Hotlinezeile, werden alle Zeichen zu Großbuchstaben transformiert.
    /// </summary>
    [Required, MinLength(19), MaxLength(19)]
    public string OneTimePassword { get; set; } = null!;

}
