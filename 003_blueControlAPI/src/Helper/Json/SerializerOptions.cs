/*
 * Builds one shared System.Text.Json options instance for the API on web defaults (camelCase
 * names), with lenient reading: numbers sent as strings like "42", any property-name casing,
 * trailing commas and skipped comments.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace blueControlAPI.Helper.Json;

public static class SerializerOptions
{
    public static readonly JsonSerializerOptions Api = CreateApiSerializerOptions();

    private static JsonSerializerOptions CreateApiSerializerOptions()
    {
        var options = new JsonSerializerOptions(JsonSerializerDefaults.Web)
        {
            NumberHandling = JsonNumberHandling.AllowReadingFromString,
            PropertyNameCaseInsensitive = true,
            AllowTrailingCommas = true,
            ReadCommentHandling = JsonCommentHandling.Skip
        };
        return options;
    }
}
