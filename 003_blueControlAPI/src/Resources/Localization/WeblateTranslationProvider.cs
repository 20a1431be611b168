/*
 * Loads one JSON file per supported language once, flattens each into key/value pairs and keeps
 * them in frozen dictionaries keyed by language and then by key. After construction no lookup
 * touches the disk, and an unknown language or key reports failure instead of throwing. Language
 * codes and keys match with default string equality, which is case-sensitive.
 */
using System.Collections.Frozen;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Resources.Localization;

public class WeblateTranslationProvider
{
    public static readonly WeblateTranslationProvider Instance = new(
        WeblateLocalizationHelper.SupportedCultures,
        WeblateLocalizationHelper.GetLocalizationFilesDirectory());

    private readonly FrozenDictionary<string, FrozenDictionary<string, string>> _translations;

    /// <summary>
    /// Blank language entries are dropped and the rest trimmed; if none remain, construction
    /// throws.
    /// </summary>
    private WeblateTranslationProvider(string[] languages, string jsonTranslationDirectoryPath)
    {
        languages = [..languages
            .Where(language => !string.IsNullOrWhiteSpace(language))
            .Select(language => language.Trim())];

        if (languages.Length == 0)
        {
            throw new ArgumentException("At least one language must be provided.");
        }

        // Two languages equal after trimming make ToDictionary throw on the duplicate key.
        var translations = ReadTranslationsFromJsonFiles(languages, jsonTranslationDirectoryPath);
        _translations = translations.ToFrozenDictionary();
    }

    public IEnumerable<LocalizedString> GetAllStrings(string language)
    {
        if (!_translations.TryGetValue(language, out var translations))
        {
            // An unknown language yields an empty sequence rather than an error.
            return [];
        }

        return translations.Select(translation => new LocalizedString(translation.Key, translation.Value));
    }

    public bool TryGetString(string name, string language, [MaybeNullWhen(false)] out string value)
    {
        if (_translations.TryGetValue(language, out var translations) && translations.TryGetValue(name, out value))
        {
            return true;
        }

        value = null;

        return false;
    }

    private static Dictionary<string, FrozenDictionary<string, string>> ReadTranslationsFromJsonFiles(string[] languages, string jsonTranslationDirectoryPath)
    {
        var directory = new DirectoryInfo(jsonTranslationDirectoryPath);
        if (!directory.Exists)
        {
            // Checking the directory first gives one clear error for a wrong path instead of one
            // per file.
            throw new DirectoryNotFoundException("The translation file directory '" + jsonTranslationDirectoryPath + "' could not be found.");
        }

        // Each language maps to "<language>.json" in the directory, e.g. "de" to "de.json".
        var filesByLanguage = languages.ToDictionary(
            language => language,
            language => new FileInfo(Path.Combine(jsonTranslationDirectoryPath, language + ".json")));

        // All missing files are reported together, one FileNotFoundException each inside a single
        // AggregateException.
        var missingLanguages = filesByLanguage.Where(kv => !kv.Value.Exists).ToArray();
        if (missingLanguages.Length > 0)
        {
            throw new AggregateException(
                "Translation files for the following languages could not be found: " + string.Join(", ", missingLanguages.Select(it => it.Key)),
                missingLanguages.Select(it => new FileNotFoundException(
                    "The translation file for language '" + it.Key + "' could not be found.",
                    it.Value.FullName)));
        }

        var languageResources = new Dictionary<string, FrozenDictionary<string, string>>(filesByLanguage.Count);
        foreach (var (language, file) in filesByLanguage)
        {
            using var fileStream = File.OpenRead(file.FullName);
            // The top level must be a JSON object; a file holding only null gives an empty table,
            // other shapes make the deserializer throw.
            var json = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, System.Text.Json.JsonElement>>(fileStream);

            languageResources[language] = json is not null
                ? FlattenTranslations(json)
                : FrozenDictionary<string, string>.Empty;
        }

        return languageResources;
    }

    /// <summary>
    /// Flattens one level of nesting: {"Errors":{"NotFound":"x"}} becomes "Errors.NotFound" = "x".
    /// JSON null values become empty strings, while numbers, booleans, arrays or deeper objects
    /// make GetString throw.
    /// </summary>
    private static FrozenDictionary<string, string> FlattenTranslations(Dictionary<string, System.Text.Json.JsonElement> translations)
    {
        var flattened = new Dictionary<string, string>();
        foreach (var (key, value) in translations)
        {
            if (value.ValueKind == System.Text.Json.JsonValueKind.Object)
            {
                foreach (var property in value.EnumerateObject())
                {
                    // A nested key and a literal dotted key with the same text collide, and the
                    // later one overwrites the earlier.
                    flattened[key + "." + property.Name] = property.Value.GetString() ?? string.Empty;
                }
                continue;
            }
            flattened[key] = value.GetString() ?? string.Empty;
        }

        return flattened.ToFrozenDictionary();
    }
}
