/*
 * Pairs two SchliessmediumDTO snapshots, SchliessmediumDb and SchliessmediumPg, with a Difference
 * flag. All three are required, so an object initializer must set each of them.
 */
namespace blueControlAPI.Datamodell.DTO
{
    public class SchliessmediumIdentDTO
    {
        public required SchliessmediumDTO SchliessmediumDb { get; set; }
        public required SchliessmediumDTO SchliessmediumPg { get; set; }

        public required bool Difference { get; set; } 
    }
}
