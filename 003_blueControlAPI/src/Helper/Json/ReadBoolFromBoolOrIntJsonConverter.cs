using System.Text.Json;
using System.Text.Json.Serialization;

namespace blueControlAPI.Helper.Json;

/// <summary>
/// Reads a bool written either as true/false or as an integer (0 is false, any other integer is
/// true); writes true/false.
/// </summary>
public sealed class ReadBoolFromBoolOrIntJsonConverter : JsonConverter<bool>
{
    public override bool Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) => reader.TokenType switch
    {
        JsonTokenType.True => true,
        JsonTokenType.False => false,
        JsonTokenType.Number when reader.TryGetInt64(out long value) => value != 0,
        _ => throw new JsonException($"Cannot read {reader.TokenType} as bool."),
    };

    public override void Write(Utf8JsonWriter writer, bool value, JsonSerializerOptions options) => writer.WriteBooleanValue(value);
}
