using System.Reflection;
using System.Text.Json.Serialization.Metadata;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Metadata;

namespace blueControlAPI.Helper.HttpResults;

/// <summary>
/// An IResult that returns a 401 response with Json content.
/// </summary>
/// <typeparam name="TValue"></typeparam>
/// <remarks>
/// Initializes a new instance of the <see cref="JsonUnauthorizedResult{TValue}"/> class with the values.
/// </remarks>
/// <param name="value">The value to be written in response.</param>
/// <param name="jsonTypeInfo">The metadata information for serialization.</param>
public sealed class JsonUnauthorizedResult<TValue>(
    TValue value,
    JsonTypeInfo<TValue> jsonTypeInfo)
    : JsonResult<TValue>(value, jsonTypeInfo, ResultStatusCode), IEndpointMetadataProvider
{
    /// <summary>
    /// Sent as the response status and also recorded in the endpoint metadata, so the two stay
    /// equal.
    /// </summary>
    private const int ResultStatusCode = StatusCodes.Status401Unauthorized;

    /// <summary>
    /// Adds metadata to the builder associated with an endpoint.
    /// </summary>
    /// <param name="method">The <see cref="MethodInfo"/> associated with the builder.</param>
    /// <param name="builder">The current <see cref="EndpointBuilder"/>.</param>
    public static void PopulateMetadata(MethodInfo method, EndpointBuilder builder)
    {
        // Declares a 401 response with a TValue JSON body for API descriptions, next to the base
        // JsonHttpResult metadata.
        PopulateBaseMetadata(method, builder);
        builder.Metadata.Add(new ProducesResponseTypeMetadata(ResultStatusCode, typeof(TValue), ResultHelper.ApplicationJsonContentTypes));
    }
}
