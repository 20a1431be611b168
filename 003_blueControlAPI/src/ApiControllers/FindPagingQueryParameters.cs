/*
 * Paging query parameters whose sort column defaults to Id.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.ApiControllers;

public sealed class FindPagingQueryParameters : PagingQueryParameters
{
    public override string SortBy { get; set; } = "Id";
}
