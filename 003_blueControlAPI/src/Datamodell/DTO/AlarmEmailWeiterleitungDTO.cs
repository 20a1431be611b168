namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// One flag per weekday; all false means nothing is forwarded on any day.
/// </summary>
public class AlarmEmailWeiterleitungDTO
{
    /// <summary>
    /// Info, ob die Email-Weiterleitung in Montag aktiv ist oder nicht.
    /// </summary>
    public bool EmailMontag { get; set; }
    /// <summary>
    /// Info, ob die Email-Weiterleitung in Dienstag aktiv ist oder nicht.
    /// </summary>
    public bool EmailDienstag { get; set; }
    /// <summary>
    /// Info, ob die Email-Weiterleitung in Mittwoch aktiv ist oder nicht. 
    /// </summary>
    public bool EmailMittwoch { get; set; }
    /// <summary>
    /// Info, ob die Email-Weiterleitung in Donnerstag aktiv ist oder nicht.
    /// </summary>
    public bool EmailDonnerstag { get; set; }
    /// <summary>
    /// Info, ob die Email-Weiterleitung in Freitag aktiv ist oder nicht.
    /// </summary>
    public bool EmailFreitag { get; set; }
    /// <summary>
    /// Info, ob die Email-Weiterleitung in Samstag aktiv ist oder nicht.
    /// </summary>
    public bool EmailSamstag { get; set; }
    /// <summary>
    /// Info, ob die Email-Weiterleitung in Sonntag aktiv ist oder nicht.
    /// </summary>
    public bool EmailSonntag { get; set; }
}
