/*
 * Settable DTO properties: Id, battery management and battery state fields, an AktorDTO list and
 * the PassivZylinder flag. The nullable members can hold no value, while the bool flags default to
 * false.
 */
namespace blueControlAPI.Datamodell.DTO;

public interface IHydrateableTuerkomponenteDTO
{
    long Id { get; set; }

    bool? MitBatteriemanagement { get; set; }

    long? BatterietypId { get; set; }

    List<AktorDTO> AktorenList { get; set; }

    int? BatterieRestkapazitaet { get; set; }

    bool BatterieInnenwiderstandKritisch { get; set; }

    bool BatterieLebensdauerUeberschritten { get; set; }

    bool BatterieKapazitaetVerbraucht { get; set; }

    DateTime? BatterieLetztesEreignis { get; set; }

    public bool PassivZylinder { get; set; }
}
