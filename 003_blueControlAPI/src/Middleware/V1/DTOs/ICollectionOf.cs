namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Common base class for data lists
/// </summary>
public interface ICollectionOf
{
    /// <summary>
    /// Total count of items available, not just those in this page, or null if the total count
    /// is not requested.
    /// </summary>
    long? TotalCount { get; }

    /// <summary>
    /// The requested data.
    /// </summary>
    System.Collections.ICollection Data { get; }
}
