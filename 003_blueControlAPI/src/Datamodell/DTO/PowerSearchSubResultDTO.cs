/*
 * Extends a power search result with the ids and display text of a sub-object.
 */
namespace blueControlAPI.Datamodell.DTO;

public class PowerSearchSubResultDTO : PowerSearchResultDTO
{
    public long SubObjektId { get; set; }
    public long SubDatensatzId { get; set; }
    public string SubAnzeigetext { get; set; } = string.Empty;
}
