/*
 * Adds the Firmwareupdate, Tuerkomponente and Programmiergeraet objects to the inherited ids; they
 * stay null until set.
 */
namespace blueControlAPI.Datamodell.DTO;

public class FirmwareupdateTuerkomponenteDTO : FirmwareupdateTuerkomponenteSetDTO
{
    
    public FirmwareupdateKurzDTO Firmwareupdate { get; set; } = null!;
    public TuerkomponenteKurzDTO Tuerkomponente { get; set; } = null!;
    public ProgrammiergeraetKurzDTO Programmiergeraet { get; set; } = null!;
    
}
