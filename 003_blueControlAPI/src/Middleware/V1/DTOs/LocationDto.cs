/*
 * Extends a labeled value with a non-nullable RegionId that is 0 until set, optional address and
 * contact fields, and an optional time zone string.
 */
namespace blueControlAPI.Middleware.V1.DTOs
{
    public class LocationDto : LabeledValueDto
    {
        public long RegionId { get; set; }
        public string? Street { get; set; }
        public string? Zip { get; set; }
        public string? City { get; set; }
        public string? Phone { get; set; }
        public string? Mobile { get; set; }
        public string? Fax { get; set; }
        public string? Email { get; set; }
        public string? Website { get; set; }
        public string? DeviatingTimeZone { get; set; }
    }
}
