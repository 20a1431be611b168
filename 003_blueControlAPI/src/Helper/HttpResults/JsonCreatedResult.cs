using System;
using System.Reflection;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Metadata;

namespace blueControlAPI.Helper.HttpResults;

/// <summary>
/// An IResult that returns `201 Created` response with value written as Json content, and a Location response header.
/// </summary>
/// <typeparam name="TValue"></typeparam>
/// <remarks>
/// Initializes a new instance of the <see cref="JsonCreatedResult{TValue}"/> class with the values.
/// </remarks>
/// <param name="location">The location at which the content has been created.</param>
/// <param name="value">The value to be written in response.</param>
/// <param name="jsonTypeInfo">The metadata information for serialization.</param>
public sealed class JsonCreatedResult<TValue>(TValue value, JsonTypeInfo<TValue> jsonTypeInfo, string? location = null)
    : JsonResult<TValue>(value, jsonTypeInfo, ResultStatusCode), IEndpointMetadataProvider
{
    /// <summary>
    /// Sent as the response status and also recorded in the endpoint metadata.
    /// </summary>
    private const int ResultStatusCode = StatusCodes.Status201Created;
    /// <summary>
    /// Gets the location at which the content has been created.
    /// </summary>
    public string? Location { get; } = location;

    /// <inheritdoc/>
    public override Task ExecuteAsync(HttpContext httpContext)
    {
        ArgumentNullException.ThrowIfNull(httpContext);

        // A null or empty location sends no Location header at all, rather than an empty one.
        if (!string.IsNullOrEmpty(Location))
        {
            // The header has to be set before the base writes the body, because headers can no
            // longer change once the response has started.
            httpContext.Response.Headers.Location = Location;
        }

        // Serialization and the status code come from the wrapped JsonHttpResult.
        return base.ExecuteAsync(httpContext);
    }

    /// <summary>
    /// Adds metadata to the builder associated with an endpoint.
    /// </summary>
    /// <param name="method">The <see cref="MethodInfo"/> associated with the builder.</param>
    /// <param name="builder">The current <see cref="EndpointBuilder"/>.</param>
    public static void PopulateMetadata(MethodInfo method, EndpointBuilder builder)
    {
        // Metadata declares 201 with a TValue body. The Location header is not part of this
        // description.
        PopulateBaseMetadata(method, builder);
        builder.Metadata.Add(new ProducesResponseTypeMetadata(ResultStatusCode, typeof(TValue), ResultHelper.ApplicationJsonContentTypes));
    }
}
