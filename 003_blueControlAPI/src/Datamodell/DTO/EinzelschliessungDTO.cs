using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;


namespace blueControlAPI.Datamodell.DTO;


/// <summary>
/// Berechtigung für eine Einzelschließung.
/// </summary>
/// <remarks>
/// Bildet die <i>Identmediumberechtigung</i> für <b>E</b>inzel<b>s</b>chließung.
/// </remarks>
[JsonDerivedType(typeof(EinzelschliessungDTO), typeDiscriminator: TypeDiscriminator)]
public class EinzelschliessungDTO : BerechtigungDTO, IIdentmediumBerechtigungDTO, IAktorBerechtigungDTO
{
    /// <summary>
    /// Der in der API verwendete Wert zur Unterscheidung der Typen in abgeleitetem Typ.
    /// </summary>
    public const string TypeDiscriminator = "es";


    /// <summary>
    /// Die ID des Schließmediums mit dieser Einzelschließung.
    /// </summary>
    public long SchliessmediumId { get; set; }


    /// <summary>
    /// Die ID der übergeordnete Berechtigungsgruppe, falls vorhanden.
    /// </summary>
    /// <remarks>Setzt den Wert <see langword="null"/> für einen Override in einer Teilvererbung zurück.</remarks>
    public long? BerechtigungsgruppeId { get; set; }


    /// <summary>
    /// Die ID des übergeordnete Berechtigungsgruppenbausteins, falls vorhanden.
    /// </summary>
    /// <remarks>Setzt den Wert <see langword="null"/> für einen Override in einer Teilvererbung zurück.</remarks>
    public long? BerechtigungsgruppenbausteinId { get; set; }


    /// <summary>
    /// Die ID des Aktors (Tür), welcher freigegeben oder gesperrt werden soll.
    /// </summary>
    public long AktorId { get; set; }


    /// <summary>
    /// Die ID der Komponente mit diesem Aktor.
    /// </summary>
    public long TuerkomponenteId { get; set; }


    /// <summary>
    /// Der Freigabetyp.
    /// </summary>
    public GlobalEnums.BerechtigungsArtEinzelschliessung Berechtigungsart { get; set; }


    /// <summary>
    /// Der alte Wert des Freigabetyps für's Logging.
    /// </summary>
    public GlobalEnums.BerechtigungsArtEinzelschliessung? BerechtigungsartAlt { get; set; }


    /// <summary>
    /// Die ID des Zeitprofils, welches für die Berechtigung in dieser Tür gilt.
    /// </summary>
    public long? ZeitprofilBerechtId { get; set; }


    /// <summary>
    /// Die ID des alten Zeitprofils für's Logging.
    /// </summary>
    public long? ZeitprofilBerechtIdAlt { get; set; }


    /// <summary>
    /// Ob die Friktional gesperrt ist, sofern eine Berechtigungsgruppe definiert ist. Wirkt direkt auf die Freigabe,
    /// nimmt also Einfluss auf die Anzeige der Berechtigung im Schließmedium.
    /// </summary>
    public GlobalEnums.BerechtigungsSperrStatus Sperrstatus { get; set; }


    /// <summary>
    /// Beginn der zeitlichen Gültigkeit der Berechtigung in der Tür.
    /// </summary>
    public DateTime? GueltigVon { get; set; }


    /// <summary>
    /// Ending der zeitlichen Gültigkeit der Berechtigung in der Tür.
    /// </summary>
    public DateTime? GueltigBis { get; set; }


    /// <summary>
    /// Die alte Property <see cref="GueltigVon"/> für's Logging.
    /// </summary>
    public DateTime? GueltigVonAlt { get; set; }


    /// <summary>
    /// Die alte Property <see cref="GueltigBis"/> für's Logging.
    /// </summary>
    public DateTime? GueltigBisAlt { get; set; }


    /// <summary>
    /// <b>Nur für den Datentransfer</b>: Das Bit im globalen Freigabebyte, welches die von der Komponente abzuleitenden
    /// Status ketzt.
    /// </summary>
    /// <remarks>
    /// Ist dieses Property <see langword="null"/>, der Datensatz aber von höherer Stelle als schreibenswert
    /// markiert, wird das Identmedium komplett und nicht bloß teilweise zum Senden vorbereitet.
    /// </remarks>
    public GlobalEnums.TransaktionsTransport? Transport { get; set; }


    /// <summary>
    /// Die Änderungsnummer für die Schließgruppe. Wird in der Datenbank für die Lockdown-Kommunikation gesetzt.
    /// </summary>
    public long? Aenderungsnummer { get; set; }


    /// <summary>
    /// Die Version für die Sequence.
    /// </summary>
    [Range(0d, 16_777_215d)]
    public uint? Version { get; set; }
}
