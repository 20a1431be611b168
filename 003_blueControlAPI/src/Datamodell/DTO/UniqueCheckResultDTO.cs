using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

/// <param name="QueriedValue">Der geprüfte Wert</param>
/// <param name="Id">null falls nicht in Verwendung</param>
/// <param name="ValueInUse">true falls der Wert in Verwendung ist, false falls nicht verwendet</param>
public record UniqueCheckResultDTO<T>(
    T QueriedValue,
    long? Id,
    bool ValueInUse
);

/// <summary>
/// A non-generic companion class so callers can let the compiler infer T.
/// </summary>
public static class UniqueCheckResultDTO
{
    /// <summary>
    /// The value counts as in use only when the optional result holds a value.
    /// </summary>
    public static UniqueCheckResultDTO<T> FromOptional<T>(T queriedValue, OptionalResult<long?> idResult)
    {
        // When no result is held, id is left at its default (null), which matches the "not in use"
        // contract.
        var valueInUse = idResult.TryGetResult(out var id);
        return new UniqueCheckResultDTO<T>(queriedValue, id, valueInUse);
    }
}
