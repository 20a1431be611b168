/*
 * Flat DTO combining a Tuerkomponente's identity, placement (door, group, site, depot), build and
 * operating settings, battery state and actor list. It inherits BaseDataFieldsDTO and implements
 * IHydrateableTuerkomponenteDTO.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Datamodell.DTO;

public class TuerkomponenteMatrixDTO : BaseDataFieldsDTO, IHydrateableTuerkomponenteDTO
{
    [Required] public long LanbeNex { get; set; }

    public string? Zusatzkennung { get; set; }

    public long? TuerId { get; set; }

    public int? Tuernummer { get; set; }

    public string? Tuername { get; set; }

    public long? TuergruppeId { get; set; }

    public long? StandortId { get; set; }

    public bool Depot { get; set; }

    public TuerkomponenteDTO.Bauformen? Bauform { get; set; }

    public bool? Defekt { get; set; }

    public bool MitFreierSchrankwahl { get; set; }

    public TuerkomponenteDTO.FreieSchrankwahlModes? FreieSchrankwahlModeCbNr { get; set; }

    /// <summary>
    /// Explicit interface implementation, so this value can be read or written only through an
    /// IHydrateableTuerkomponenteDTO reference and is not a member of the class's own public
    /// surface.
    /// </summary>
    bool? IHydrateableTuerkomponenteDTO.MitBatteriemanagement { get; set; }

    public long? BatterietypId { get; set; }

    public int? AnzahlVerwendeteAktoren { get; set; }

    public bool? MitFunkvernetzung { get; set; }

    /// <summary>
    /// Starts as an empty list with capacity 2, so AktorenList is never null on a new instance.
    /// </summary>
    private List<AktorDTO> aktorenList = new(2);

    public List<AktorDTO> AktorenList
    {
        get => aktorenList;
        // AllowNull lets callers assign null without a nullable warning; the setter then stores a
        // fresh empty list, so reads never return null.
        [param: AllowNull]
        set => aktorenList = value ?? [];
    }

    public bool OnlineKomponente { get; set; }

    public int? BatterieRestkapazitaet { get; set; }

    public bool BatterieInnenwiderstandKritisch { get; set; }

    public bool BatterieLebensdauerUeberschritten { get; set; }

    public bool BatterieKapazitaetVerbraucht { get; set; }

    /// <summary>
    /// Explicit like MitBatteriemanagement: reachable only through the interface.
    /// </summary>
    DateTime? IHydrateableTuerkomponenteDTO.BatterieLetztesEreignis { get; set; }

    public bool PassivZylinder { get; set; }

    /// <summary>
    /// Defaults to Standard, so an instance built without setting it reports Standard rather than
    /// null; null can still be assigned explicitly.
    /// </summary>
    public TuerkomponenteDTO.Betriebsarten? Betriebsart { get; set; } = TuerkomponenteDTO.Betriebsarten.Standard;
}
