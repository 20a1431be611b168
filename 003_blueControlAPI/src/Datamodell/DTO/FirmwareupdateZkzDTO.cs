/*
 * Adds the Firmwareupdate and Zkz objects to the inherited ids.
 */
namespace blueControlAPI.Datamodell.DTO;

public class FirmwareupdateZkzDTO : FirmwareupdateZkzSetDTO
{
    
    public FirmwareupdateKurzDTO Firmwareupdate { get; set; } = null!;
    public ZkzKurzDTO Zkz{ get; set; } = null!;
    
}
