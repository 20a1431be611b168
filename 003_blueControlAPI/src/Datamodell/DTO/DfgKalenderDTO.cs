namespace blueControlAPI.Datamodell.DTO;


public class DfgKalenderDTO : WertemengeDTO
{
    /// <summary>
    /// Liste mit Zeiträumen
    /// </summary>
    public List<SperrZeitraumDTO> SperrZeitraeume { get; set; } = new();


    /// <summary>
    /// Field identifiers as ushort values, from Auswahl at 0 to Aenderungsdatum at 2.
    /// </summary>
    public enum FeldId : ushort
    {
        Auswahl = 0x00,
        Bezeichnung = 0x01,
        Aenderungsdatum = 0x02,
    }


    /// <summary>
    /// Zeitraum (z.B. Feiertag)
    /// </summary>
    public record SperrZeitraumDTO(DateOnly Beginn, DateOnly Ende);
}
