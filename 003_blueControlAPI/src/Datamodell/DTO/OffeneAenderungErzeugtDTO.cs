/*
 * Reports whether open changes were created.
 */
namespace blueControlAPI.Datamodell.DTO;

public class OffeneAenderungErzeugtDTO
{
    public bool OffeneAenderungenErzeugt { get; set; }
}
