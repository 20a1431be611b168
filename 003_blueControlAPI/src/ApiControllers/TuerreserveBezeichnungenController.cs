/*
 * Serves HTTP endpoints under api/tuerenreservebez for TuerReserveBezeichnung records, exchanged
 * as WertemengeDTO, using the ReadUpdateController base. The constructor passes that base the
 * manager and only two permission ids, the Datenfelder viewing and editing ones. The three
 * TypeInfo overrides supply the System.Text.Json metadata for a single DTO, a paged result and a
 * list. One extra action checks whether a Bezeichnung is already used and needs only the viewing
 * permission.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers
{
    /// <summary>
    /// Controller zur Verwaltung von Türreservebezeichnungen
    /// </summary>
    [ApiController]
    [Route("api/tuerenreservebez")]
    public sealed class TuerReserveBezeichnungenController : ReadUpdateController<TuerReserveBezeichnung, WertemengeDTO>
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="TuerReserveBezeichnungenController"/> Klasse.
        /// </summary>
        /// <param name="apiEnv">Das ApiEnvironment-Objekt.</param>
        /// <param name="manager">Manager-Objekt für Datenbankzugriff/-logik für Türreservebezeichnungen-Daten.</param>
        public TuerReserveBezeichnungenController(IApiEnvironment apiEnv, ITuerReserveBezeichnungenManager manager) : base(apiEnv, manager,
            BerechtigungsobjektId.DatenfelderAnzeigen, BerechtigungsobjektId.DatenfelderBearbeiten)
        {

        }

        /// <inheritdoc />
        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<WertemengeDTO> TypeInfoSingleResult => SerializerContext.WertemengeDTO;

        /// <inheritdoc />
        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<PagedResult<WertemengeDTO>> TypeInfoPagedResult => SerializerContext.PagedResultWertemengeDTO;

        /// <inheritdoc />
        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<System.Collections.Generic.List<WertemengeDTO>> TypeInfoListResult => SerializerContext.ListWertemengeDTO;

        #region "IsInUse"

        /// <summary>
        /// Überprüft ob die Bezeichnung eindeutig ist.
        /// </summary>
        /// <param name="query">Die Überprüfungsanfrage.</param>
        /// <param name="cancellationToken">Ein Abbruch-Token.</param>
        /// <returns>Ein JsonOkResult mit dem Ergebnis der Überprüfung.</returns>
        [HttpPost("exists/Bezeichnung")]
        [CheckBerechtigung(BerechtigungsobjektId.DatenfelderAnzeigen)]
        public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
        {
            // Looks up the id of a stored TuerReserveBezeichnung whose Bezeichnung equals the
            // queried value exactly. Any match counts, including the entry being edited. The
            // request-bound token cancels the lookup if the client aborts.
            var resultEntityUsed = await DataManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, null, cancellationToken);

            // FromOptional builds the answer from the queried string and whatever id the lookup
            // returned. Passing UniqueCheckResultDTOString tells Ok which generated JSON metadata
            // to use for the response body.
            return Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, resultEntityUsed), SerializerContext.UniqueCheckResultDTOString);
        }
        #endregion
    }
}
