/*
 * One room row: a required door, sets of medium and extra-area ids, and an optional occupied-until
 * time.
 */
namespace blueControlAPI.Datamodell.DTO;

public class HotelbelegungZimmerDTO
{
    public required TuerDTO Tuer { get; set; }
    /// <summary>
    /// Being HashSets, these collections drop a repeated id.
    /// </summary>
    public HashSet<long> IdentmedienIds { get; set; } = [];
    public HashSet<long> ZusatzbereichIds { get; set; } = [];
    public DateTime? BelegtBis { get; set; }
}
