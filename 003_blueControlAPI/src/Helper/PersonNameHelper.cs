/*
 * Joins salutation, first name and last name with single spaces into one display name. Three
 * salutation texts are looked up from the localization once, at construction, and decide which
 * salutations are left out.
 */
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources.Localization;

namespace blueControlAPI.Helper;

/// <inheritdoc />
internal sealed class PersonNameHelper : IPersonNameHelper
{
    private readonly string _anredeFrau;
    private readonly string _anredeHerr;
    private readonly string _anredeKeineAngabe;

    public PersonNameHelper(IApiEnvironment apiEnvironment)
    {
        _anredeFrau = apiEnvironment.Loc.ValueForKey(L10n.AnredeFrau);
        _anredeHerr = apiEnvironment.Loc.ValueForKey(L10n.AnredeHerr);
        _anredeKeineAngabe = apiEnvironment.Loc.ValueForKey(L10n.AnredeKA);
    }

    /// <inheritdoc />
    public string? GetPersonName(string? anrede, string? vorname, string? nachname)
    {
        // Returns null only when both name parts are blank; a salutation alone does not count as a
        // name.
        if (string.IsNullOrWhiteSpace(vorname) && string.IsNullOrWhiteSpace(nachname))
        {
            return null;
        }

        // A salutation is dropped when it is blank or equals one of the three stored texts,
        // ignoring case under the current culture; any other salutation is kept, trimmed.
        anrede = string.IsNullOrWhiteSpace(anrede)
                 || anrede.Equals(_anredeKeineAngabe, StringComparison.CurrentCultureIgnoreCase)
                 || anrede.Equals(_anredeFrau, StringComparison.CurrentCultureIgnoreCase)
                 || anrede.Equals(_anredeHerr, StringComparison.CurrentCultureIgnoreCase) ? null
                : anrede.Trim();
        vorname = string.IsNullOrWhiteSpace(vorname) ? null : vorname.Trim();
        nachname = string.IsNullOrWhiteSpace(nachname) ? null : nachname.Trim();

        var separator = " ";
        return StringHelper.ConcatWithSeparator(separator, anrede, vorname, nachname)
               ?? string.Empty;
    }
}
