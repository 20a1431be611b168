/*
 * Pairs an optional quantity with an optional Standort id.
 */
namespace blueControlAPI.Helper
{
    public class StandortComponentSummary
    {
        public int? Quantity { get; set; }

        public long? StandortId { get; set; }
    }
}
