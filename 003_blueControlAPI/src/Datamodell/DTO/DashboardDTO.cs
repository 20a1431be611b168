using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.WhComm;


namespace blueControlAPI.Datamodell.DTO;


/// <summary>
/// DTO für die Daten eines Dashboard-Moduls
/// </summary>
public class DashboardSubDTO
{
    /// <summary>
    /// Beschriftung des Moduls im Dashboard
    /// </summary>
    public string Title { get; set; } = string.Empty;

    /// <summary>
    /// Die Berechtigungen online/offline, die in diesem Modul angezeigt werden
    /// </summary>
    public DashboardAnzahlDTO Berechtigungen { get; set; } = new();

    /// <summary>
    /// Die Komponentenparameter online/offline, die in diesem Modul angezeigt werden
    /// </summary>
    public DashboardAnzahlDTO Komponentenparam { get; set; } = new();
}


/// <summary>
/// DTO für die Anzahl online und offline
/// </summary>
public class DashboardAnzahlDTO
{
    /// <summary>
    /// Anzahl offline
    /// </summary>
    public int Offline { get; set; }

    /// <summary>
    /// Anzahl online
    /// </summary>
    public int Online { get; set; }

    /// <summary>
    /// Die gesamte Anzahl der Komponenten
    /// </summary>
    public int Gesamt { get => Offline + Online; }
}
