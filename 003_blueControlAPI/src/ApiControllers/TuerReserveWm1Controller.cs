/*
 * Serves HTTP endpoints under api/tuerenreservewm1 for the TuerReserveWm1 entity, exchanged as
 * WertemengeDTO, with the create, read, update and delete actions supplied by the CRUDController
 * base. The constructor passes the base the injected manager and four permission ids, so the base
 * can guard each action. The three TypeInfo overrides give the base the System.Text.Json metadata
 * for a single DTO, a paged result and a plain list. The one extra action checks whether a
 * Bezeichnung is already taken and needs only the viewing permission.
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
    /// Controller zur Verwaltung der Wertemenge 1 für Türreservefelder
    /// </summary>
    [ApiController]
    [Route("api/tuerenreservewm1")]
    public sealed class TuerReserveWm1Controller : CRUDController<TuerReserveWm1, WertemengeDTO>
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="TuerReserveWm1Controller"/> Klasse.
        /// </summary>
        /// <param name="apiEnv">Das ApiEnvironment-Objekt.</param>
        /// <param name="manager">Manager-Objekt für Datenbankzugriff/-logik für Daten der Türreserve-Wertemenge 1.</param>
        public TuerReserveWm1Controller(IApiEnvironment apiEnv, ITuerReserveWm1Manager manager) : base(apiEnv, manager,
             BerechtigungsobjektId.EinstellungenOrgEinheitenHinzufuegen, BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen, BerechtigungsobjektId.EinstellungenOrgEinheitenBearbeiten,
             BerechtigungsobjektId.EinstellungenOrgEinheitenLoeschen)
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
        [CheckBerechtigung(BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen)]
        public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
        {
            // Looks up the id of a stored record whose Bezeichnung equals the queried value
            // exactly. Any match counts, including a record the caller is currently editing.
            // ASP.NET Core binds the token to the request, so an aborted request cancels the
            // lookup.
            var resultEntityUsed = await DataManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, null, cancellationToken);

            // FromOptional builds the answer from the queried string and the lookup result as
            // returned. Passing UniqueCheckResultDTOString tells Ok which generated JSON metadata
            // to use for the response body.
            return Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, resultEntityUsed), SerializerContext.UniqueCheckResultDTOString);
        }
        #endregion
    }
}
