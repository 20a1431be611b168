/*
 * Carries one interface value, which defaults to Undefined, the first member of
 * GeraeteSystemdatenInterface.
 */
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.DTO;

public class GeraeteSystemdaten
{
    public ProgrammiergeraetDTO.GeraeteSystemdatenInterface Interface { get; set; }
}
