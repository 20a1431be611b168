/*
 * Adds a company's postal address and its phone, fax, email and website fields to a labeled value;
 * every added field is optional and may be null.
 */
namespace blueControlAPI.Middleware.V1.DTOs
{
    public class CompanyDto : LabeledValueDto
    {
        public string? Street       { get; set; }
        public string? Zip          { get; set; }
        public string? City         { get; set; }
        public string? Phone        { get; set; }
        public string? Mobile       { get; set; }
        public string? Fax          { get; set; }
        public string? Email        { get; set; }
        public string? Website      { get; set; }
    }
}
