/*
 * One battery reading of a Tuerkomponente at EventErzeugt: the remaining capacity in percent,
 * three warning flags, and an optional battery type reference.
 */
namespace blueControlAPI.Datamodell.DTO;

public class TuerkomponentenBatterieHistorieDTO : BaseDataFieldsDTO
{
    public long TuerkomponenteId { get; set; }

    public DateTime EventErzeugt { get; set; }

    /// <summary>
    /// Restkapazität in %
    /// </summary>
    public int Restkapazitaet { get; set; }

    public bool InnenwiderstandKritisch { get; set; }

    public bool LebensdauerUeberschritten { get; set; }

    public bool KapazitaetVerbraucht { get; set; } = false;

    public long? BatterietypId { get; set; }
}
