/*
 * Writes a CSV permission matrix with one column per Berechtigungsgruppenbaustein and one row per
 * Aktor of each door component, marking "X" where an Aktor is assigned to that building block.
 * WriteCsvAsync fetches the components first, because the assignment query parameters are derived
 * from them. It then loads the assignments and the building blocks, and only then writes the
 * header and data rows. The managers are resolved once in the constructor. The cancellation token
 * is checked between the loads and once per component while writing.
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
    /// Berechtigungsgruppenbausteine CSV Matrix Export
    /// </summary>
    sealed internal class BerechtigungsgruppenbausteineMatrixCsvExport : MatrixCsvExport {
        private readonly IBerechtigungenManager _berechtigungenManager;
        private readonly IBerechtigungsgruppenbausteineManager _berechtigungsgruppenbausteineManager;

        public BerechtigungsgruppenbausteineMatrixCsvExport(IApiEnvironment apiEnvironment, MatrixExportOptions matrixExportOptions) : base(apiEnvironment, matrixExportOptions) {
            _berechtigungenManager = apiEnvironment.ResolveService<IBerechtigungenManager>();
            _berechtigungsgruppenbausteineManager = apiEnvironment.ResolveService<IBerechtigungsgruppenbausteineManager>();
        }

        /// <summary>
        /// Exportdatei-Name
        /// </summary>
        public override string FileName => $"{ApiEnvironment.Loc.ValueForKey(L10n.Berechtigungsmatrix)}_{ApiEnvironment.Loc.ValueForKey(L10n.Gruppenschliessungsbausteine)}.csv";

        /// <summary>
        /// System-Ereignis
        /// </summary>
        public override GlobalEnums.SystemEreignis SystemEreignis => GlobalEnums.SystemEreignis.ExportMatrixGruppenSchliessungsBausteine;

        /// <inheritdoc/>
        protected override async Task WriteCsvAsync(StreamWriter streamWriter, string qualifier, string separator, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();
            var tuerkomponentenList = await GetTuerkomponentenListAsync();
            var argsBerechtigungen = GetBerechtigungenQueryParameters(tuerkomponentenList);

            cancellationToken.ThrowIfCancellationRequested();
            // The assignment query runs only when components exist; otherwise an empty list makes
            // every cell blank.
            var berechtigungenList = (tuerkomponentenList != null && tuerkomponentenList.Count > 0) ? (await _berechtigungenManager.GetAktorZuBerechtigungsgruppenbausteinItemsAsync(argsBerechtigungen)).Data : new();
            cancellationToken.ThrowIfCancellationRequested();
            // The building blocks are restricted to MandantId through a one-element list when the
            // options set one, otherwise an empty list is passed.
            var resultList = await _berechtigungsgruppenbausteineManager.GetItemsAsync(0, 0, new(), (MatrixExportOptions.MandantId.HasValue) ? new(1) { MatrixExportOptions.MandantId.Value } : new(), "", SortType.ASC);
            var gruppenbausteineList = resultList.Data;

            // Header
            CsvExportWorker.WriteCsvRecord(streamWriter, gruppenbausteineList.Select(c => c.Gruppenbausteinbezeichnung).Prepend(string.Empty), qualifier, separator);

            foreach (var tuerkomponenteDTO in tuerkomponentenList) {
                cancellationToken.ThrowIfCancellationRequested();
                // A component whose Aktor list is null contributes no rows.
                if(tuerkomponenteDTO.AktorenList != null) {
                    foreach (var aktor in tuerkomponenteDTO.AktorenList) {
                        // For building block Id 4 and Aktor Id 9, the cell is "X" only if some
                        // assignment has BerechtigungsgruppenbausteinId 4 and AktorId 9, found by
                        // scanning the whole list. The leading cell from GetAktorHeader lines up
                        // with the header's empty first cell.
                        CsvExportWorker.WriteCsvRecord(streamWriter, gruppenbausteineList.Select(c => berechtigungenList.Any(a => a.BerechtigungsgruppenbausteinId == c.Id && a.AktorId == aktor.Id) ? "X" : string.Empty).Prepend(GetAktorHeader(aktor.Id, tuerkomponenteDTO)), qualifier, separator);
                    }
                }
            }
        }
    }
}
