/*
 * Carries a free-text search term with a page number and a page size.
 */
namespace blueControlAPI.Datamodell.DTO
{
    public class SearchDTO
    {
        public string? SearchText { get; set; }
        public int Page { get; set; }
        public int PageSize { get; set; }
    }
}
