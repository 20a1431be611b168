namespace blueControlAPI.Middleware.V1.DTOs;

using System.Text.Json.Serialization;

/// <summary>
/// <b>EXPERIMENTAL</b> DTO that is used for endpoints which return the result only if they complete.<para/>
/// This DTO is a single Progress object or the result in one JSON response.
/// It is usually returned from the last <c>yield return</c> or <c>return</c>
/// of a supplying <c>async IAsyncEnumerable</c> method <b>or</b> one that has
/// an <c>IProgress&lt;<typeparamref name="TProgress"/>></c> parameter.
/// </summary>
/// <typeparam name="TProgress">Type of the progress.</typeparam>
/// <typeparam name="TResult">Type of the end result.</typeparam>
public record ProgressOrResultDto<TProgress, TResult>(
    [property: JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    ProgressDto<TProgress>? Progress = null,
    [property: JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    TResult? Result = default);
