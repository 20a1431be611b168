/*
 * Holds an actuator number and its configuration for an online door component.
 */
namespace blueControlAPI.Datamodell.DTO;

public class OnlineTuerkomponenteAktorDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// New instances use this value as Aktornummer until one is set.
    /// </summary>
    public const long DummyAktornummer = 2000000L;

    public long Aktornummer { get; set; } = DummyAktornummer;
    public AktorDTO.AktorKonfiguration KonfigurationCbNr { get; set; }
}
