namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Counts shown together; each starts at 0.
/// </summary>
public class AnzahlAenderungenDTO
{
    /// <summary>
    /// Anzahl Aenderungen
    /// </summary>
    /// <value></value>
    public int AnzahlAenderungenOffen { get; set; }

    /// <summary>
    /// Anzahl aller angehaltenen Aenderungen, die momentan in Bearbeitung sind. 
    /// </summary>
    /// <value></value>
    public int AnzahlAenderungenInBearbeitung { get; set; }

    /// <summary>
    /// Anzahl der verfügbaren VNs.
    /// </summary>
    public int AnzahlVnBefehle { get; set; }
}
