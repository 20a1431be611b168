/*
 * Pairs an optional Bauform with an optional quantity; either may be null.
 */
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Helper;

public class DoorComponentSummary
{
    public TuerkomponenteDTO.Bauformen? Bauform { get; set; }

    public int? Quantity { get; set; }
}
