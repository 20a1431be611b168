/*
 * Adds a required Iso2 code string to a labeled value.
 */
namespace blueControlAPI.Middleware.V1.DTOs
{
    public class CountryDto : LabeledValueDto
    {
        public required string Iso2  { get; set; }
    }
}
