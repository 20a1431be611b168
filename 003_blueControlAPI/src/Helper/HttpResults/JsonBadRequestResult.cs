using System.Reflection;
using System.Text.Json.Serialization.Metadata;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Metadata;

namespace blueControlAPI.Helper.HttpResults;

/// <summary>
/// An IResult that returns a 400 response with Json content.
/// </summary>
/// <typeparam name="TValue"></typeparam>
/// <remarks>
/// Initializes a new instance of the <see cref="JsonBadRequestResult{TValue}"/> class with the values.
/// </remarks>
/// <param name="value">The value to be written in response.</param>
/// <param name="jsonTypeInfo">The metadata information for serialization.</param>
public sealed class JsonBadRequestResult<TValue>(
    TValue value,
    JsonTypeInfo<TValue> jsonTypeInfo)
    : JsonResult<TValue>(value, jsonTypeInfo, ResultStatusCode), IEndpointMetadataProvider
{
    /// <summary>
    /// Used both as the response status and in the endpoint metadata, so the two cannot drift
    /// apart.
    /// </summary>
    private const int ResultStatusCode = StatusCodes.Status400BadRequest;

    /// <summary>
    /// Adds metadata to the builder associated with an endpoint.
    /// </summary>
    /// <param name="method">The <see cref="MethodInfo"/> associated with the builder.</param>
    /// <param name="builder">The current <see cref="EndpointBuilder"/>.</param>
    public static void PopulateMetadata(MethodInfo method, EndpointBuilder builder)
    {
        // Base metadata first, then a 400 entry typed as TValue. This lets API descriptions show
        // the error body shape for this status.
        PopulateBaseMetadata(method, builder);
        // The response type is typeof(TValue), so the documented body is the generic argument of
        // the endpoint's declared return type.
        builder.Metadata.Add(new ProducesResponseTypeMetadata(ResultStatusCode, typeof(TValue), ResultHelper.ApplicationJsonContentTypes));
    }
}
