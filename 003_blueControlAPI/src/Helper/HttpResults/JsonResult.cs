using System.Reflection;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Http;

namespace blueControlAPI.Helper.HttpResults;

/// <summary>
/// An IResult that returns a response with Json content.
/// </summary>
/// <typeparam name="TValue"></typeparam>
public abstract class JsonResult<TValue> : IResult, IStatusCodeHttpResult, IValueHttpResult, IValueHttpResult<TValue>, IContentTypeHttpResult
{
    /// <summary>
    /// Writing is delegated to the framework's JsonHttpResult. This class only fixes the status
    /// code and exposes the typed result interfaces for it.
    /// </summary>
    private JsonHttpResult<TValue> _jsonHttpResult;
    /// <summary>
    /// Initializes a new instance of the <see cref="JsonResult{TValue}"/> class with the values.
    /// </summary>
    /// <param name="value">The value to be written in response.</param>
    /// <param name="jsonTypeInfo">The metadata information for serialization.</param>
    /// <param name="statusCode">The status code.</param>
    protected JsonResult(
        TValue value,
        JsonTypeInfo<TValue> jsonTypeInfo,
        int statusCode)
    {
        // Passing jsonTypeInfo serializes through source-generated metadata instead of reflection,
        // so TValue must be covered by that JsonTypeInfo.
        _jsonHttpResult = TypedResults.Json(value, jsonTypeInfo, statusCode: statusCode);
        JsonTypeInfo = jsonTypeInfo;
    }

    /// <inheritdoc/>
    public int? StatusCode => _jsonHttpResult.StatusCode;

    /// <summary>
    /// Gets the content-type header for the response.
    /// </summary>
    public string? ContentType => _jsonHttpResult.ContentType ?? "application/json";

    /// <summary>
    /// The non-generic interface view boxes the same value the typed Value property returns.
    /// </summary>
    object? IValueHttpResult.Value => Value;

    /// <summary>
    /// Gets value to be written to the response.
    /// </summary>
    public TValue? Value => _jsonHttpResult.Value;

    /// <summary>
    /// Gets the JSON serializer options.
    /// </summary>
    public JsonTypeInfo<TValue> JsonTypeInfo { get; }

    /// <inheritdoc/>
    public virtual Task ExecuteAsync(HttpContext httpContext)
    {
        return _jsonHttpResult.ExecuteAsync(httpContext);
    }

    /// <summary>
    /// Adds metadata to the builder associated with an endpoint.
    /// </summary>
    /// <param name="method">The <see cref="MethodInfo"/> associated with the builder.</param>
    /// <param name="builder">The current <see cref="EndpointBuilder"/>.</param>
    protected static void PopulateBaseMetadata(MethodInfo method, EndpointBuilder builder)
    {
        // Adds whatever metadata the framework's JsonHttpResult contributes, so subclasses only
        // need to append their own status entry.
        ResultHelper.PopulateWithMetadataOf<JsonHttpResult<TValue>>(method, builder);
    }
}
