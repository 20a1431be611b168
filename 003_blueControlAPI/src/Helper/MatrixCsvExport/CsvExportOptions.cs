using System.Text.Json.Serialization;

namespace blueControlAPI.Helper.MatrixCsvExport {
    /// <summary>
    /// CSV Export-Optionen
    /// </summary>
    public class CsvExportOptions : MatrixExportOptions {
        /// <summary>
        /// CSV-Spaltentrenner
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public string Separator { get; set; }

        /// <summary>
        /// CSV-Textqualifizierer
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public string Qualifier { get; set; }
    }
}
