using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DTO
{
    /// <summary>
    /// Time profile header; the day lists travel in ZPTageslisten and are filled by the manager,
    /// not by the mapping.
    /// </summary>
    public class ZeitprofilHeaderDTO : WertemengeDTO
    {
        /// <summary>
        /// Stored as a number; Global and Spezifisch have the numbers of the middleware's
        /// TimeProfileType (SystemGlobal = 1, ComponentSpecific = 2). Unbestimmt stands for a
        /// profile without type (null in the table) and is used as a filter value.
        /// </summary>
        public enum Zeitprofiltypen
        {
            Unbestimmt = 0,
            Global = 1,
            Spezifisch = 2
        }

        public enum FeldId : ushort
        {
            Auswahlfeld,
            Bezeichnung,
            Beschreibung,
            Geaendert,
            Zeitprofilnummer,
            Zeitprofiltyp,
            Zeitprofilfavorit
        }

        /// <summary>
        /// Unbestimmt, null or an unknown value gives an empty string.
        /// </summary>
        public static string ZeitprofiltypenUebersetzen(Zeitprofiltypen? zeitprofiltyp, IStringLocalizer<L10n> loc)
        {
            return zeitprofiltyp switch
            {
                Zeitprofiltypen.Global => loc.ValueForKey(L10n.Zeitprofiltypen.Global),
                Zeitprofiltypen.Spezifisch => loc.ValueForKey(L10n.Zeitprofiltypen.Spezifisch),
                _ => string.Empty,
            };
        }

        public int Zeitprofilnummer { get; set; }

        public Zeitprofiltypen? Zeitprofiltyp { get; set; }

        public bool? Zeitprofilfavorit { get; set; }

        /// <summary>
        /// The day lists of the profile, ordered by TageslistenNummer; null when not loaded.
        /// </summary>
        public List<ZeitprofilTageslisteDTO>? ZPTageslisten { get; set; }

        public class ListQueryParameters : PagingQueryParameters
        {
            public string FilterText { get; set; } = "";

            /// <summary>
            /// Empty means all types; Unbestimmt also selects profiles without type.
            /// </summary>
            public List<Zeitprofiltypen> Zeitprofiltypen { get; set; } = new();

            public override string? SortBy { get; set; } = String.Empty;
        }
    }
}
