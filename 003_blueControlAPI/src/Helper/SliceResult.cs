/*
 * Holds a list of result items and a separate total count, both fixed at construction.
 */
namespace blueControlAPI.Helper;

public class SliceResult<ResultItem>
{
    public readonly List<ResultItem> list;
    public readonly int totalCount;

    internal SliceResult(List<ResultItem> list, int totalCount)
    {
        this.list = list;
        this.totalCount = totalCount;
    }
}
