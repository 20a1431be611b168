using System.ComponentModel.DataAnnotations;
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Not derived from another DTO, so the CS0108 suppression has no hidden member to act on here;
/// Status defaults to the enum's zero value.
/// </summary>
public class AenderungStatusTransaktionDTO
{
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
    /// <summary>
    /// Zero is used rather than a named member, so the default holds even if the enum's members are
    /// renamed.
    /// </summary>
    public GlobalEnums.AenderungStatus Status { get; set; } = 0;

    /// <summary>
    /// Identifies the transaction whose status this record reports.
    /// </summary>
    public long TransaktionId { get; set; }

    /// <summary>
    /// Der Status nach Anhaltung der Aenderung.
    /// </summary>
    /// <value></value>
    [property: EnumDataType(typeof(GlobalEnums.TransaktionsStatus))]
    public GlobalEnums.TransaktionsStatus Transaktionsstatus { get; set; }

    /// <summary>
    /// Ein Fehlercode für diesen Aenderung.
    /// </summary>
    /// <value></value>
    public uint Fehlercode { get; set; }

    /// <summary>
    /// Ein Fehlertext für diesen Aenderung.
    /// </summary>
    /// <value></value>
    public string? Fehlertext { get; set; }


    /// <summary>
    /// Die Id des verwendeten Transportmediums.
    /// </summary>
    /// <value></value>
    public long? TransportmediumLanbeNex { get; set; }

    /// <summary>
    /// Wurde die Aenderung auf dem offline transport Weg uebertragen. 
    /// </summary>
    /// <value></value>
    public bool TransportOffline { get; set; }

    /// <summary>
    /// Wurde die Aenderung auf dem online transport Weg uebertragen.
    /// </summary>
    /// <value></value>
    public bool TransportOnline { get; set; }

    /// <summary>
    /// Der Erstelldatetime dieser Aenderung.
    /// </summary>
    /// <value></value>
    public DateTime Angelegt { get; set; }

    /// <summary>
    ///Der Datetime wann diese Aenderung uebertragen wurde. 
    /// </summary>
    /// <value></value>
    public DateTime? Uebertragen { get; set; }

    /// <summary>
    /// Die Bezeichnung des verwendeten WHU.
    /// </summary>
    /// <value></value>
    public string TransportmediumBezeichnung { get; set; } = string.Empty;
#pragma warning restore CS0108 // Member hides inherited member; missing new keyword
}
