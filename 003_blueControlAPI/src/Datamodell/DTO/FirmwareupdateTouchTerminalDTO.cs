/*
 * Adds the full Firmwareupdate, TouchTerminal and Tuerkomponente objects to the inherited id
 * fields.
 */
namespace blueControlAPI.Datamodell.DTO;

public class FirmwareupdateTouchTerminalDTO : FirmwareupdateTouchTerminalSetDTO
{
    
    public FirmwareupdateKurzDTO Firmwareupdate { get; set; } = null!;
    public TouchTerminalDTO TouchTerminal { get; set; } = null!;
    public TuerkomponenteKurzDTO Tuerkomponente { get; set; } = null!;
    
}
