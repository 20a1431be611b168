using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers
{
    /// <summary>
    /// Provides API endpoints for managing time profile headers (<c>ZeitprofilHeader</c> entities)
    /// on top of the <see cref="LegacyCRUDController{TEntity, TEntityDTO}"/> base implementation.
    /// </summary>
    /// <seealso cref="LegacyCRUDController{TEntity, TEntityDTO}"/>
    /// <seealso cref="IZeitprofilHeaderManager"/>
    [ApiController]
    [Route("api/zeitprofilheader")]
    public sealed class ZeitprofilHeaderController : LegacyCRUDController<ZeitprofilHeader, ZeitprofilHeaderDTO>
    {
        readonly IZeitprofilHeaderManager _manager;

        /// <summary>
        /// The four permission ids map, in order, to add, view, edit and delete; the base class
        /// exposes them as BerechtigungsobjektIdHinzufuegen, Anzeigen, Bearbeiten and Loeschen.
        /// </summary>
        public ZeitprofilHeaderController(IApiEnvironment apiEnv, IZeitprofilHeaderManager manager) : base(apiEnv, manager,
            BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenZeitprofileHinzufuegen,
            BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenZeitprofileAnzeigen,
            BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenZeitprofileBearbeiten,
            BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenZeitprofileLoeschen)
        {
            this._manager = manager;
        }
        #pragma warning disable MA0051, CA1502, CA2025, MA0075, MA0147
        /// <summary>
        /// Retrieves a paginated, optionally filtered and sorted collection of time profile headers.
        /// Returns a <see cref="PagedResult{ZeitprofilHeaderDTO}"/>.
        /// </summary>
        /// <param name="queryParameters">Optional paging, filtering and sorting parameters.</param>
        /// <returns>A paged representation of matching time profile headers or Forbidden.</returns>
        [HttpGet(Order = 1)]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
        public Results<JsonOkResult<PagedResult<ZeitprofilHeaderDTO>>, ForbidHttpResult> GetItems([FromQuery] ZeitprofilHeaderDTO.ListQueryParameters queryParameters)
        {
            // Permission is checked in code, not by attribute, so a missing permission yields a
            // typed Forbid result.
            if (!this.CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdAnzeigen))
            {
                return TypedResults.Forbid();
            }

            var result = this._manager.GetItems(queryParameters);
            return TypedResults.Ok(result, this.TypeInfoPagedResult);
        }

        /// <summary>Creates a new ZeitprofilHeader record from the supplied DTO payload.</summary>
        /// <param name="entity">The new <see cref="ZeitprofilHeaderDTO"/> to create.</param>
        /// <returns>
        /// A created response with the new item URI on success, or HTTP 403 when blocked by access guards.
        /// </returns>
        /// <response code="201">The created entity was successfully added.</response>
        /// <response code="400">Bad request due to invalid or null input.</response>
        /// <response code="403">Forbidden due to missing/insufficient benutzergruppen-berechtigung.</response>
        [HttpPost(Order = 1)]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
        public async Task<Results<JsonCreatedResult<ZeitprofilHeaderDTO>, JsonForbidResult<StandardErrorDto>>> PostAsync([FromBody] ZeitprofilHeaderDTO entity)
        {
            // A null body is raised as an exception before the permission check, so it surfaces as
            // a 400 even for callers lacking permission.
            if (entity is null)
            {
                throw new ObjectIsNull();
            }

            if (!this.CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdHinzufuegen))
            {
                // Unlike GetItems, this returns a JSON error body with the 403 instead of a bare
                // Forbid.
                return FrontendControllerBase.BuildUnauthorizedForbidResult();
            }

            await this._manager.AddAsync(entity, ApiEnvironment.GetUserPrincipal());
            // The location URL is built from entity.Id, which only carries the new id if AddAsync
            // writes it back into the DTO.
            return TypedResults.Created(Url.Action("GetById", new { id = entity.Id }), entity, this.TypeInfoSingleResult);
        }

        /// <summary>Not allowed on this controller. Use <see cref="PutAsync(long, ZeitprofilHeaderDTO)"/> instead.</summary>
        /// <response code="403">Forbidden because not allowed on this controller.</response>
        [NonAction]
        public override Task<Results<NoContent, ForbidHttpResult, NotFound>> Put(long id, [FromBody] ZeitprofilHeaderDTO entity)
            => Task.FromResult<Results<NoContent, ForbidHttpResult, NotFound>>(TypedResults.Forbid());

        /// <summary>Updates an existing ZeitprofilHeader record by ID.</summary>
        /// <param name="id">The target entity ID.</param>
        /// <param name="entity">The updated data.</param>
        /// <returns>
        /// <list type="bullet">
        /// <item><description><c>204 no content</c>: Update succeeded.</description></item>
        /// <item><description><c>403 forbidden</c>: Missing/insufficient benutzergruppen-berechtigung.</description></item>
        /// </list>
        /// </returns>
        /// <response code="204">Changes were saved to the provided Entity.</response>
        /// <response code="400">Bad request due to invalid or null input.</response>
        /// <response code="403">Forbidden due to missing/insufficient benutzergruppen-berechtigung.</response>
        /// <response code="404">Not found or non-existent Entity provided.</response>
        [HttpPut("{id}", Order = 1)]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
        public async Task<Results<NoContent, JsonForbidResult<StandardErrorDto>>> PutAsync(long id, [FromBody] ZeitprofilHeaderDTO entity)
        {
            // A null body throws before the permission check, matching PostAsync.
            if (entity is null)
            {
                throw new ObjectIsNull();
            }

            if (!this.CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdBearbeiten))
            {
                return FrontendControllerBase.BuildUnauthorizedForbidResult();
            }

            // The id comes from the route, so the update targets it rather than any id inside the
            // body.
            await this._manager.UpdateZpAsync(id, entity, false, ApiEnvironment.GetUserPrincipal());
            return TypedResults.NoContent();
        }

        /// <summary>Deletes one or more ZeitprofilHeader records using the <see cref="IZeitprofilHeaderManager"/>.</summary>
        /// <param name="idList">List of Ids to delete.</param>
        /// <returns><c>204 no content</c> when the delete succeeded.</returns>
        /// <response code="204">Deletion of the provided id was successful.</response>
        [HttpDelete("batch")]
        [CheckBerechtigung(
            BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenZeitprofileLoeschen
        )]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
        public async Task<NoContent> DeleteBatchAsync([FromBody] List<long> idList)
        {
            // Permission is enforced by the CheckBerechtigung attribute here, so the body only
            // enforces setup state.
            var systemeinstellungenManager = ApiEnvironment.ResolveService<ISystemeinstellungenManager>();
            var systemeinstellungenEntity = await systemeinstellungenManager.GetSystemeinstellungenAsync();

            // Batch delete is only allowed while setup is not completed; after completion this
            // throws.
            if (systemeinstellungenEntity.SetupStatus == SetupStatus.SetupAbgeschlossen)
            {
                throw new SystemsettingsSetupIsCompleted();
            }

            var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();

            // Any existing door component blocks deletion entirely, whichever ids are requested.
            if (await tuerkomponentenManager.HasAnyItemAsync())
            {
                throw new DeleteZpNotAllowedTuerKompVorhanden();
            }

            // An empty idList is passed through unchanged; the outcome depends on the manager.
            await this._manager.DeleteBatchAsync(idList, true);
            return TypedResults.NoContent();
        }

        /// <summary>Updates the Bezeichnung and Beschreibung of a ZeitprofilHeader using the <see cref="IZeitprofilHeaderManager"/>.</summary>
        /// <param name="zeitprofileHeaderList">List of header texts to update.</param>
        /// <returns>
        /// <list type="bullet">
        /// <item><description><c>204 no content</c>: Update succeeded.</description></item>
        /// <item><description><c>403 forbidden</c>: Missing/insufficient benutzergruppen-berechtigung.</description></item>
        /// </list>
        /// </returns>
        /// <response code="204">Changes were saved to the provided Entities.</response>
        /// <response code="400">Bad request due to invalid or null input.</response>
        /// <response code="403">Forbidden due to missing/insufficient benutzergruppen-berechtigung.</response>
        [HttpPut("texte")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
        public async Task<Results<NoContent, ForbidHttpResult>> UpdateHeaderTexteAsync([FromBody] List<ZeitprofilHeaderTexteDTO> zeitprofileHeaderList)
        {
            // The list is updated item by item with no surrounding transaction here, so a failure
            // partway leaves earlier items already saved.
            if (zeitprofileHeaderList is null)
            {
                throw new ObjectIsNull();
            }

            // Uses the edit permission, same as PutAsync, but returns a bare Forbid rather than a
            // JSON error body.
            if (!this.CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdBearbeiten))
            {
                return TypedResults.Forbid();
            }

            foreach (var headerTexte in zeitprofileHeaderList)
            {
                await this._manager.UpdateBezeichnungAsync(headerTexte.Id, headerTexte.Bezeichnung, headerTexte.Beschreibung, ApiEnvironment.GetUserPrincipal());
            }

            return TypedResults.NoContent();
        }

        /// <summary>
        /// Uniqueness checks need only the view permission because they return at most an existing
        /// id, not the entity.
        /// </summary>
        [HttpPost("exists/Bezeichnung")]
        [CheckBerechtigung(
            BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenZeitprofileAnzeigen
        )]
        public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
        {
            // Exact equality match on Bezeichnung; whether casing is ignored depends on the
            // database collation.
            var result = await this.DataManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, cancellationToken: cancellationToken);
            // FromOptional wraps the queried value together with any matching id, so the client
            // can tell whether the value is taken and by which record.
            return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, result), SerializerContext.UniqueCheckResultDTOString);
        }

        /// <summary>
        /// Same pattern as the Bezeichnung check, matching on Zeitprofilnummer.
        /// </summary>
        [HttpPost("exists/Zeitprofilnummer")]
        [CheckBerechtigung(
            BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenZeitprofileAnzeigen
        )]
        public async Task<JsonOkResult<UniqueCheckResultDTO<int>>> IsZeitprofilnummerInUseAsync(UniqueCheckRequestDTO<int> query, CancellationToken cancellationToken)
        {
            // Exact numeric match; zero or negative numbers are queried as given.
            var result = await this.DataManager.EntityDbSet.GetIdWithFilterAsync(e => e.Zeitprofilnummer == query.QueriedValue, cancellationToken: cancellationToken);
            return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, result), SerializerContext.UniqueCheckResultDTOInt32);
        }

        /// <inheritdoc/>
        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<ZeitprofilHeaderDTO> TypeInfoSingleResult => SerializerContext.ZeitprofilHeaderDTO;

        /// <inheritdoc/>
        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<PagedResult<ZeitprofilHeaderDTO>> TypeInfoPagedResult => SerializerContext.PagedResultZeitprofilHeaderDTO;

        /// <inheritdoc/>
        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<List<ZeitprofilHeaderDTO>> TypeInfoListResult => SerializerContext.ListZeitprofilHeaderDTO;
    }
}
#pragma warning restore MA0051, CA1502, CA2025, MA0075, MA0147
