/*
 * Supplies the culture list and the translation file directory that the localization setup and the
 * translation provider share.
 */
using System.Linq;
using System.Reflection;
using GlobalEnums = blueControlAPI.Helper.GlobalEnums;
using blueControlAPI.Helper.Extensions;

namespace blueControlAPI.Resources.Localization;

public static class WeblateLocalizationHelper
{
    public static string GetLocalizationFilesDirectory()
    {
        // If the assembly location has no directory part, the result falls back to the relative
        // path "Resources/Localization".
        var executingAssemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? string.Empty;
        return Path.Combine(executingAssemblyPath, "Resources", "Localization");
    }

    /// <summary>
    /// One entry per Sprache member in enum order, so the first member decides the default culture.
    /// </summary>
    public static readonly string[] SupportedCultures = Enum.GetValues<GlobalEnums.Sprache>()
        .Select(x => x.GetIso2())
        .ToArray();
}
