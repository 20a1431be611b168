/*
 * Pairs a current count with its limit.
 */
namespace blueControlAPI.Datamodell.DTO;

public class LimitStatusDTO
{
    public LimitStatusDTO() {  }

    public LimitStatusDTO(uint current, uint limit) : this()
    {
        Current = current;
        Limit = limit;
    }

    public uint Current { get; set; }
    public uint Limit { get; set; }

    /// <summary>
    /// Equality counts as reached: Current 5 with Limit 5 gives true, and Limit 0 is always
    /// reached.
    /// </summary>
    public bool LimitReached => Current >= Limit;
}
