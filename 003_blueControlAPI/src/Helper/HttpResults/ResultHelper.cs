using System.Reflection;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http.Metadata;

namespace blueControlAPI.Helper.HttpResults;

internal static class ResultHelper
{
    /// <summary>
    /// Content type shared by every typed result's response metadata.
    /// </summary>
    internal static string[] ApplicationJsonContentTypes = ["application/json"];

    private static readonly MethodInfo PopulateMethod = typeof(ResultHelper).GetMethod(nameof(Populate), BindingFlags.NonPublic | BindingFlags.Static)!;

    /// <summary>
    /// Adds the endpoint metadata that <typeparamref name="TResult"/> contributes, if it is an
    /// <see cref="IEndpointMetadataProvider"/>; a result type that provides none adds nothing.
    /// </summary>
    internal static void PopulateWithMetadataOf<TResult>(MethodInfo method, EndpointBuilder builder)
    {
        if (typeof(IEndpointMetadataProvider).IsAssignableFrom(typeof(TResult)))
            PopulateMethod.MakeGenericMethod(typeof(TResult)).Invoke(null, [method, builder]);
    }

    private static void Populate<TResult>(MethodInfo method, EndpointBuilder builder) where TResult : IEndpointMetadataProvider
        => TResult.PopulateMetadata(method, builder);
}
