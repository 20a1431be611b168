using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace blueControlAPI.Helper.Json;

/// <summary>
/// Reads a string written either as a string or as a non-negative whole number, which is taken as
/// its decimal digits; negative or fractional numbers are refused. Writes a string.
/// </summary>
public sealed class ReadStringFromNonNegativeNonFractionalNumberJsonConverter : JsonConverter<string>
{
    public override bool HandleNull => false;

    public override string? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) => reader.TokenType switch
    {
        JsonTokenType.String => reader.GetString(),
        JsonTokenType.Number when reader.TryGetUInt64(out ulong value) => value.ToString(CultureInfo.InvariantCulture),
        JsonTokenType.Number when reader.TryGetDecimal(out decimal value) && value >= 0 && decimal.Truncate(value) == value => value.ToString("0", CultureInfo.InvariantCulture),
        _ => throw new JsonException($"Cannot read {reader.TokenType} as a string of a non-negative whole number."),
    };

    public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options) => writer.WriteStringValue(value);
}
