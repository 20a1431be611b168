namespace blueControlAPI.Helper.HttpResults;

internal static class ResultHelper
{
    /// <summary>
    /// Content type shared by every typed result's response metadata.
    /// </summary>
    internal static string[] ApplicationJsonContentTypes = ["application/json"];
}
