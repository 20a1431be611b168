/*
 * Defines localization keys in nested static classes of the partial L10n class. Each field holds a
 * string made of its class name, a dot and its field name; for example, Status holds
 * "EventCategory.Status". The fields are static readonly rather than const, so they cannot be used
 * as switch case labels or attribute arguments.
 */
namespace blueControlAPI.Resources.Localization;

public sealed partial class L10n
{
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class EventCategory
    {
        public static readonly string Status = "EventCategory.Status";
    }

    /// <summary>
    /// There are nine keys, kept under their names as they stand and listed in alphabetical order
    /// of field name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class SystemHistorieKennung
    {
        public static readonly string Inbetriebnahme = "SystemHistorieKennung.Inbetriebnahme";

        public static readonly string Initialisierung = "SystemHistorieKennung.Initialisierung";

        public static readonly string Installation = "SystemHistorieKennung.Installation";

        public static readonly string RemoteService = "SystemHistorieKennung.RemoteService";

        public static readonly string Schulung = "SystemHistorieKennung.Schulung";

        public static readonly string Sonstiges = "SystemHistorieKennung.Sonstiges";

        public static readonly string Update = "SystemHistorieKennung.Update";

        public static readonly string UpdateComplete = "SystemHistorieKennung.UpdateComplete";

        public static readonly string VorOrtService = "SystemHistorieKennung.VorOrtService";
    }

    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class SystemJobs
    {
        /// <summary>
        /// The key text repeats the field name exactly, so a rename must change both to keep them
        /// matched.
        /// </summary>
        public static readonly string RepairGeneralIdentmediumBerechtigungenForOfflineTuerkomponenten = "SystemJobs.RepairGeneralIdentmediumBerechtigungenForOfflineTuerkomponenten";
    }
}
