/*
 * Implements IStringLocalizer<L10n> over the shared translation provider, looking keys up in the
 * language of the current UI culture. A key with no translation yields the key itself, marked as
 * not found, so a missing translation shows up as the raw key instead of failing.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Resources.Localization;

public class WeblateStringLocalizer : IStringLocalizer<L10n>
{
    public static readonly WeblateStringLocalizer Instance = new(WeblateTranslationProvider.Instance);
    private readonly WeblateTranslationProvider _translationProvider;

    private WeblateStringLocalizer(WeblateTranslationProvider translationProvider)
    {
        _translationProvider = translationProvider;
    }

    public LocalizedString this[string name]
    {
        get
        {
            var localizedString = TryGetString(name, out var translation);
            // The third argument is resourceNotFound, so it is true exactly when the lookup
            // failed.
            return new LocalizedString(name, localizedString? translation : name, !localizedString);
        }
    }

    public LocalizedString this[string name, params object[] arguments]
    {
        get
        {
            // For a missing key the key itself is used as the format string, so braces in a key
            // act as placeholders; formatting uses CurrentCulture while lookup uses
            // CurrentUICulture.
            var localizedString = TryGetString(name, out var translation);
            return new LocalizedString(name,
                localizedString
                    ? string.Format(CultureInfo.CurrentCulture, translation, arguments)
                    : string.Format(CultureInfo.CurrentCulture, name, arguments),
                !localizedString);
        }
    }

    private bool TryGetString(string name, [MaybeNullWhen(false)] out string value)
    {
        return _translationProvider.TryGetString(name, GetCurrentLanguage(), out value);
    }

    public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures)
    {
        // includeParentCultures is not used: only the exact language's strings are returned, or
        // none if that language was not loaded.
        return _translationProvider.GetAllStrings(GetCurrentLanguage());
    }

    private static string GetCurrentLanguage()
    {
        // Regional cultures share one file, e.g. "de-CH" and "de-AT" both resolve to "de".
        return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
    }
}
