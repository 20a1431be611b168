using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class AnzeigeeinstellungDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// Required on a long only rejects a missing value in model binding; 0 still passes.
    /// </summary>
    [Required]
    public long BenutzerId { get; set; }

    [Required]
    public FeldsteuerungDTO.FeldsteuerungObjektId ObjektId { get; set; }

    /// <summary>
    /// Kept as a raw string, so its format is not checked here.
    /// </summary>
    public string? QueryParams { get; set; }

    /// <summary>
    /// Letzter bekannter Zustand der Accordion Auswahl
    /// Kommaseparierter Liste für Indizes im Array Form (0,1,2..)
    /// </summary>
    /// <example>0,2,10..</example>
    public string? AccordionZustand { get; set; }

    /// <summary>
    /// Sortierung der Reihenfolge der Spalten
    /// die sich der Benutzer ausgesucht hat
    /// Kommaseparierter Liste von sieb aufgezählte Felder type HeaderSpalte
    /// </summary>  
    public string? FelderReihenfolge { get; set; }
}
