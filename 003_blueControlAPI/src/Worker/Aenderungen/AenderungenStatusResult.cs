/*
 * Pairs one page of AenderungStatusDTO entries with an AenderungsInfo that starts non-null.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;

namespace blueControlAPI.Worker.Aenderungen;

public class AenderungenStatusResult : PagedResult<AenderungStatusDTO>
{
    public AenderungsInfo Info { get; set; } = new AenderungsInfo();
}
