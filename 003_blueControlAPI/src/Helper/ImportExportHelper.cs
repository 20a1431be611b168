
/*
 * Helpers for import/export settings. They parse a JSON field-order string into (field id,
 * visibility) pairs and turn separator and qualifier settings into literal strings. Parsing uses
 * the source-generated JSON context declared at the end, which allows trailing commas and skips
 * comments, and parse errors are wrapped in ObjectIsInvalid.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace blueControlAPI.Helper;

public static partial class ImportExportHelper
{
    /// <summary>
    /// Expects a JSON array of two-element arrays: "[[3,true],[7,false]]" gives (3, true) and (7,
    /// false). Null throws ObjectIsNull, while an empty string gives an empty list.
    /// </summary>
    public static List<(ushort FeldId, bool VisibilityFlag)> ParseFieldOrderString(string? felderReihenfolge)
    {
        if (felderReihenfolge == null)
            throw new ObjectIsNull();
        if (felderReihenfolge.Length == 0)
            return [];
        List<List<JsonElement>>? felderReihenfolgeJson;
        try
        {
            felderReihenfolgeJson = JsonSerializer.Deserialize(felderReihenfolge, ImportExportHelperJsonContext.Default.ListListJsonElement);
        }
        catch (JsonException exc)
        {
            throw new ObjectIsInvalid(exc, "Could not parse felderReihenfolge");
        }
        // A literal JSON null deserializes to null rather than throwing, so it is rejected here.
        if (felderReihenfolgeJson == null)
            throw new ObjectIsInvalid();
        try
        {
            // ToList runs the lambda inside this try, so a FormatException from GetUInt16 (for
            // example a negative value or one above 65535) is converted; a lazy sequence would
            // throw later, outside it.
            return felderReihenfolgeJson.Select(static t =>
            {
                // Each inner entry must be exactly a pair, so [3] or [3,true,1] is rejected.
                if (t.Count != 2) throw new ObjectIsInvalid();
                return (t[0].GetUInt16(), t[1].GetBoolean());
            }).ToList(); // must be ToList!
        }
        catch (FormatException exc)
        {
            throw new ObjectIsInvalid(exc, "Could not parse contained values");
        }
    }
    /// <summary>
    /// Ersetzt den String 'TAB' durch das Tabulator-Zeichen
    /// </summary>
    public static string ToLiteralSeparator(string? separator) =>
        separator switch
        {
            null or { Length: 0 } => string.Empty,
            "TAB" => "\t",
            _ => separator
        };
    /// <summary>
    /// Liefert den Qualifier, bei null einen leeren String
    /// </summary>
    public static string ToLiteralQualifier(string? qualifier) =>
        qualifier switch
        {
            null or { Length: 0 } => string.Empty,
            _ => qualifier
        };
    [JsonSourceGenerationOptions(JsonSerializerDefaults.General, WriteIndented = false,
        AllowTrailingCommas = true, PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip)]
    [JsonSerializable(typeof(List<List<JsonElement>>))]
    private partial class ImportExportHelperJsonContext : JsonSerializerContext;
}
