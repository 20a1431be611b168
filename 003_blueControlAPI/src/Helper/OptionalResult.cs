using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Helper;

/// <summary>
/// Helper to create <see cref="OptionalResult{T}"/>.
/// </summary>
public static class OptionalResult
{
    public static OptionalResult<T> Result<T>(T value) => new OptionalResult<T>(value);

    public static OptionalResult<T> NoResult<T>() => new OptionalResult<T>();
}

/// <summary>
/// Represents a **Result** or **No Result** type with value.
/// </summary>
public readonly struct OptionalResult<T>
{
    /// <summary>
    /// default(OptionalResult&lt;T&gt;) leaves this false, so it behaves like NoResult.
    /// </summary>
    private readonly bool _hasResult;

    private readonly T? _result;

    /// <summary>
    /// Constructs a **Result** type with a given value.
    /// </summary>
    public OptionalResult(T result)
    {
        this._hasResult = true;
        // A result may itself be null. Whether there is a result is tracked only by _hasResult.
        this._result = result;
    }

    /// <summary>
    /// Constructs a **No Result** type.
    /// </summary>
    public OptionalResult()
    {
        this._hasResult = false;
        this._result = default;
    }

    /// <summary>
    /// Returns <c>True</c> when a result is available and sets <paramref name="result"/> to the result value.
    /// </summary>
    public bool TryGetResult([MaybeNullWhen(false)] out T result)
    {
        // On NoResult, result is default(T).
        result = this._result;
        return this._hasResult;
    }

    public override string ToString() => _hasResult ? $"{nameof(OptionalResult.Result)}({_result})" : nameof(OptionalResult.NoResult);

    /// <inheritdoc cref="OptionalResult.Result{T}(T)"/>
    public static implicit operator OptionalResult<T>(T value) => OptionalResult.Result(value);
}
