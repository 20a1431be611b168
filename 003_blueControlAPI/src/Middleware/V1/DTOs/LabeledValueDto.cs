/*
 * Adds a required Label and an optional Description to base data fields.
 */
namespace blueControlAPI.Middleware.V1.DTOs
{
    public class LabeledValueDto : BaseDataFieldsDto
    {
        public required string Label { get; set; }
        public string? Description { get; set; }
    }
}
