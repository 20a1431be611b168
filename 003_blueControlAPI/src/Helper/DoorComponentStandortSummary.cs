/*
 * Extends the location component summary with an optional Bauform value.
 */
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Helper;

public class DoorComponentStandortSummary : StandortComponentSummary
{
    public TuerkomponenteDTO.Bauformen? Bauform { get; set; }
}
