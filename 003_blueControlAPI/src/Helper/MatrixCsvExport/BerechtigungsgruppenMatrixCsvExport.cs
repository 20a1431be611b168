/*
 * Writes a CSV permission matrix with one column per Berechtigungsgruppe and one row per Aktor of
 * each door component, putting "X" where an assignment links that Aktor to that group.
 * WriteCsvAsync loads the components, builds the assignment query from them, loads the assignments
 * and then the groups. Only after that does it write the header and rows, so both lists are
 * complete before any output. The two managers are resolved once in the constructor and reused.
 * Cancellation is checked before each load and before each component's rows.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Resources.Localization;
using blueControlAPI.Worker;

namespace blueControlAPI.Helper.MatrixCsvExport {
    /// <summary>
    /// Berechtigungsgruppen CSV Matrix Export
    /// </summary>
    sealed internal class BerechtigungsgruppenMatrixCsvExport : MatrixCsvExport {
        private readonly IBerechtigungenManager _berechtigungenManager;
        private readonly IBerechtigungsgruppenManager _berechtigungsgruppenManager;

        public BerechtigungsgruppenMatrixCsvExport(IApiEnvironment apiEnvironment, MatrixExportOptions matrixExportOptions) : base(apiEnvironment, matrixExportOptions) {
            _berechtigungenManager = apiEnvironment.ResolveService<IBerechtigungenManager>();
            _berechtigungsgruppenManager = apiEnvironment.ResolveService<IBerechtigungsgruppenManager>();
        }

        /// <summary>
        /// Exportdatei-Name
        /// </summary>
        public override string FileName => $"{ApiEnvironment.Loc.ValueForKey(L10n.Berechtigungsmatrix)}_{ApiEnvironment.Loc.ValueForKey(L10n.Gruppenschliessungen)}.csv";

        /// <summary>
        /// System-Ereignis
        /// </summary>
        public override GlobalEnums.SystemEreignis SystemEreignis => GlobalEnums.SystemEreignis.ExportMatrixGruppenSchliessungen;

        /// <inheritdoc/>
        protected override async Task WriteCsvAsync(StreamWriter streamWriter, string qualifier, string separator, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();
            var tuerkomponentenList = await GetTuerkomponentenListAsync();
            var argsBerechtigungen = GetBerechtigungenQueryParameters(tuerkomponentenList);

            cancellationToken.ThrowIfCancellationRequested();
            // With no components, the assignment query is skipped and an empty list is used, so
            // every matrix cell stays blank.
            var berechtigungenList = (tuerkomponentenList != null && tuerkomponentenList.Count > 0) ? (await _berechtigungenManager.GetAktorZuBerechtigungsgruppeItemsAsync(argsBerechtigungen)).Data : new();
            cancellationToken.ThrowIfCancellationRequested();
            // The Mandant filter is a one-element list holding MandantId when the export options
            // set one, otherwise an empty list.
            var resultList = await _berechtigungsgruppenManager.GetItemsAsync(0, 0, new(), (MatrixExportOptions.MandantId.HasValue) ? new(1) { MatrixExportOptions.MandantId.Value } : new(), "", SortType.ASC);
            var gruppenList = resultList.Data;
            // Header
            CsvExportWorker.WriteCsvRecord(streamWriter, gruppenList.Select(c => c.Gruppenbezeichnung).Prepend(string.Empty), qualifier, separator);

            foreach (var tuerkomponenteDTO in tuerkomponentenList) {
                cancellationToken.ThrowIfCancellationRequested();
                // Components without an Aktor list add no rows.
                if(tuerkomponenteDTO.AktorenList != null) {
                    foreach (var aktor in tuerkomponenteDTO.AktorenList) {
                        // Each cell scans the whole assignment list. For group Id 7 and Aktor Id
                        // 3, the cell is "X" only if some entry has BerechtigungsgruppeId 7 and
                        // AktorId 3. The row's first cell comes from GetAktorHeader, under the
                        // empty first header cell.
                        CsvExportWorker.WriteCsvRecord(streamWriter, gruppenList.Select(c => berechtigungenList.Any(a => a.BerechtigungsgruppeId == c.Id && a.AktorId == aktor.Id) ? "X" : string.Empty).Prepend(GetAktorHeader(aktor.Id, tuerkomponenteDTO)), qualifier, separator);
                    }
                }
            }
        }
    }
}
