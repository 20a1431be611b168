/*
 * Holds the settings of one permission-matrix export as plain settable properties. Only the
 * defaults are set here, and no value is checked.
 */
namespace blueControlAPI.Helper.MatrixCsvExport {
    /// <summary>
    /// Export-Optionen der Berechtigungsmatrix: welcher Reiter, welche Filter und welche Anzeige.
    /// Leere Listen, null und false filtern nicht.
    /// </summary>
    public class MatrixExportOptions {
        /// <summary>
        /// The enum values count from 0 in declaration order, so reordering the members changes
        /// what a stored or transmitted number means.
        /// </summary>
        public enum MatrixTab {
            Personen,
            Gruppenschl,
            GsBausteine,
        }

        public enum IdentmedienKennung {
            Lanbenex,
            Zusatzkennung,
        }

        public enum TuerkomponentenKennung {
            Tuernummer,
            Lanbenex,
            Zusatzkennung,
        }

        /// <summary>
        /// When not set, TabId is Personen, the enum's first member, whose value is 0.
        /// </summary>
        public MatrixTab TabId { get; set; }

        public long? MandantId { get; set; }

        // Filter der Identmedien-Seite
        public List<long> Personen { get; set; } = [];
        /// <summary>
        /// Each list starts out empty rather than null, so readers can enumerate it without a null
        /// check unless a caller assigns null.
        /// </summary>
        public List<long> Abteilungen { get; set; } = [];
        public List<long> Standorte { get; set; } = [];
        public List<long> Unternehmen { get; set; } = [];
        public bool ShowSmDepot { get; set; }
        public bool NurBerechtigteIdentmedien { get; set; }

        // Anzeige der Identmedien-Seite
        public bool ShowSmTyp { get; set; }
        public bool ShowNames { get; set; }
        public bool ShowVornameVorNachname { get; set; }
        public IdentmedienKennung? ShowIdentmedienKennung { get; set; }
        public bool UnternehmenGruppieren { get; set; }
        public bool AbteilungenGruppieren { get; set; }

        // Filter der Tür-Seite
        public List<long> Tuergruppen { get; set; } = [];
        public List<long> TuerStandorte { get; set; } = [];
        /// <summary>
        /// Either bound may be set on its own; both are nullable.
        /// </summary>
        public int? TuernummerVon { get; set; }
        public int? TuernummerBis { get; set; }
        public List<long> Tueren { get; set; } = [];
        public bool NurBerechtigteAktoren { get; set; }

        // Anzeige der Tür-Seite
        public bool ShowTkTyp { get; set; }
        public bool ShowBatteriestatus { get; set; }
        public TuerkomponentenKennung? ShowTuerkomponentenKennung { get; set; }

        public bool ShowLegende { get; set; }
    }
}
