/*
 * One closing-count record of a Tuerkomponente at EventErzeugt, tagged with the kind of event that
 * produced it, plus an optional battery-related closing count.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class TuerkomponentenSchliessungenHistorieDTO : BaseDataFieldsDTO
{
    public long TuerkomponenteId { get; set; }

    public DateTime EventErzeugt { get; set; }

    public enum EventTypen
    {
        IdentifyEvent,
        BatteryChangeEvent,
        TkComponentEvent,
        VnEvents,
        BDEImport,
        AddTuerkomponente,
        ReactivateTuerkomponente,
        ReplacedByServiceComponent
    }

    /// <summary>
    /// EnumDataType makes DataAnnotations validation reject numbers outside the eight declared
    /// members (0 through 7), for example 8.
    /// </summary>
    [EnumDataType(typeof(EventTypen))]
    public EventTypen EventTyp { get; set; }


    /// <summary>
    /// Unsigned, so the count cannot be negative.
    /// </summary>
    public uint Anzahlschliessungen { get; set; }

    public uint? Batterieanzahlschliessungen { get; set; }
}
