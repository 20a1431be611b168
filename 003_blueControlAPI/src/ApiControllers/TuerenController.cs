/*
 * Serves door records over HTTP under api/tueren on top of the generic CRUDController, which gets
 * the add, show, edit and delete permission ids for doors. The inherited GetItems and Delete are
 * marked NonAction and only return Forbid, so listing and deleting go through GetItemsAsync and
 * DeleteAsync instead. CSV and PDF exports load every filtered row through the same manager query
 * as the list endpoint and hand the rows to the export workers. CSV import uses a per-request
 * TuerenCsvImportManager inside CsvImportWorker. Permissions are checked either inline with
 * CheckBenutzergruppenBerechtigung or with the CheckBerechtigung attribute.
 */
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Resources.Localization;
using blueControlAPI.Worker;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers
{
    [ApiController]
    [Route("api/tueren")]
    public sealed class TuerenController : CRUDController<Tuer, TuerDTO>
    {
        /// <summary>
        /// Holds the same manager instance passed to the base constructor, typed as ITuerenManager
        /// so the door-specific methods can be called without a cast.
        /// </summary>
        private ITuerenManager tuerenManager;

        public TuerenController(IApiEnvironment apiEnv, ITuerenManager manager)
            : base(apiEnv, manager, BerechtigungsobjektId.TuerenHinzufuegen, BerechtigungsobjektId.TuerenAnzeigen, BerechtigungsobjektId.TuerenBearbeiten, BerechtigungsobjektId.TuerenLoeschen)
        {
            tuerenManager = manager;
        }

        /// <summary>
        /// These three overrides give the base class the JSON type metadata it uses to serialize
        /// single, paged and list results.
        /// </summary>
        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<TuerDTO> TypeInfoSingleResult => SerializerContext.TuerDTO;
        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<PagedResult<TuerDTO>> TypeInfoPagedResult => SerializerContext.PagedResultTuerDTO;
        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<List<TuerDTO>> TypeInfoListResult => SerializerContext.ListTuerDTO;

        /// <summary>
        /// NonAction stops this inherited list action from being mapped as a route, and a direct
        /// call only returns Forbid, so GetItemsAsync is the only list endpoint.
        /// </summary>
        [NonAction]
        public override Task<Results<JsonOkResult<PagedResult<TuerDTO>>, ForbidHttpResult>> GetItems(
            string filterText, 
            string sortBy, 
            string sort = null, 
            int page = 0,
            int pageSize = 0)
        {
            return Task.FromResult<Results<JsonOkResult<PagedResult<TuerDTO>>, ForbidHttpResult>>(
                TypedResults.Forbid());
        }

        [HttpGet(Order = 1)]
        public async Task<Results<JsonOkResult<PagedResult<TuerDTO>>, ForbidHttpResult>> GetItemsAsync(
            [FromQuery] TuerDTO.ListQueryParameters queryParameters)
        {
            // BerechtigungsobjektIdAnzeigen is the show permission the constructor passed to the
            // base, which is TuerenAnzeigen.
            if (!this.CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdAnzeigen))
                return TypedResults.Forbid();

            // Filtering, sorting and paging all come from the bound query-parameter object and are
            // applied by the manager.
            var result = await this.tuerenManager.GetItemsAsync(queryParameters);
            return TypedResults.Ok(result, FrontendControllerBase.SerializerContext.PagedResultTuerDTO);
        }

        /// <summary>
        /// With the default ThrowIfAssigned mode, newDoorId keeps its default of 0, and this method
        /// only reads it in AssignToOtherDoor mode.
        /// </summary>
        [HttpDelete("{tuerId}", Order = 10)]
        public async Task<Results<NoContent, BadRequest<string>, ForbidHttpResult, NotFound<string>>> DeleteAsync(
            long tuerId,
            TuerDTO.DoorComponentHandlingOnDelete tuerkomponentenHandling = TuerDTO.DoorComponentHandlingOnDelete.ThrowIfAssigned,
            long newDoorId = 0)
        {
            if (!this.CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdLoeschen))
                return TypedResults.Forbid();

            // Model binding can accept a number that no enum member has, for example 99, so such
            // values are rejected with 400 before any lookup.
            if (!Enum.IsDefined(tuerkomponentenHandling))
                return TypedResults.BadRequest($"Invalid value '{tuerkomponentenHandling}' for '{nameof(tuerkomponentenHandling)}'.");

            // The door is looked up first so that an unknown id gives 404 instead of reaching the
            // manager's delete.
            Tuer? tuer = await this.tuerenManager.GetByIdExternalAsync(tuerId);
            if (tuer == null)
            {
                return TypedResults.NotFound("The Tuer record couldn't be found.");
            }

            if (tuerkomponentenHandling == TuerDTO.DoorComponentHandlingOnDelete.AssignToOtherDoor)
            {
                // The target door only has to exist when components are moved to it; in other
                // modes newDoorId is passed on unchecked.
                Tuer? otherTuer = await this.tuerenManager.GetByIdExternalAsync(newDoorId);
                if (otherTuer == null)
                {
                    return TypedResults.NotFound("The Tuer record couldn't be found.");
                }
            }

            // The manager gets the handling mode, the target id and the current user principal,
            // and performs the delete.
            await this.tuerenManager.DeleteAsync(tuer, tuerkomponentenHandling, newDoorId, this.ApiEnvironment.GetUserPrincipal());
            return TypedResults.NoContent();
        }

        /// <summary>
        /// Hidden like GetItems, so deletes must go through DeleteAsync with its component
        /// handling.
        /// </summary>
        [NonAction]
        public override Task<Results<NoContent, ForbidHttpResult>> Delete(long id)
        {
            return Task.FromResult<Results<NoContent, ForbidHttpResult>>(
                TypedResults.Forbid());
        }

        [HttpGet("csvExport")]
        [ProducesResponseType<FileStreamResult>(StatusCodes.Status200OK, "text/csv; charset=utf-8")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
        [CheckBerechtigung(gewünschteBenutzergruppenBerechtigungen: BerechtigungsobjektId.TuerenExportieren)]
        public async Task<FileContentHttpResult> CsvExportAsync(
            [FromQuery] TuerDTO.ListQueryParameters queryParameters,
            [FromQuery] string separator,
            [FromQuery] string qualifier,
            [FromQuery] bool withColumnHeader,
            CancellationToken cancellationToken = default)
        {
            // Switches the current culture to invariant, so values formatted later in the export
            // do not depend on the server's culture.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Only use the query parameters for filtering and sorting, but not for pagination
            queryParameters.Page = 0;
            queryParameters.PageSize = 0;
            // Uses the same manager query as GetItemsAsync, so the export holds exactly the rows
            // the list filter and sort would show, without paging.
            var data = await tuerenManager.GetItemsAsync(queryParameters);

            // The rows go to the CSV worker with the door field-control object id and the
            // ExportTuer system event; separator, qualifier and the header flag come straight from
            // the query.
            return await CsvExportWorker.PerformExportAsync<Tuer, TuerDTO, TuerDTO>(
                this.ApiEnvironment,
                FeldsteuerungObjektId.Tuer,
                SystemEreignis.ExportTuer,
                tuerenManager,
                data.Data!,
                separator,
                qualifier,
                withColumnHeader,
                false,
                cancellationToken);
        }

        [HttpGet("pdfExport")]
        [ProducesResponseType<FileStreamResult>(StatusCodes.Status200OK, "application/pdf")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
        [CheckBerechtigung(gewünschteBenutzergruppenBerechtigungen: BerechtigungsobjektId.TuerenExportieren)]
        public async Task<FileContentHttpResult> PdfExportAsync(
            [FromQuery] TuerDTO.ListQueryParameters queryParameters,
            [FromQuery] string separator,
            [FromQuery] string qualifier,
            [FromQuery] bool withColumnHeader,
            CancellationToken cancellationToken = default)
        {
            // Same preparation as the CSV export: invariant culture, paging cleared, and the full
            // filtered list loaded.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Only use the query parameters for filtering and sorting, but not for pagination
            queryParameters.Page = 0;
            queryParameters.PageSize = 0;
            var data = await tuerenManager.GetItemsAsync(queryParameters);

            // Of the formatting parameters, the PDF worker is given only qualifier.
            return await PdfExportWorker.PerformExportAsync<Tuer, TuerDTO, TuerDTO>(
                this.ApiEnvironment,
                FeldsteuerungObjektId.Tuer,
                SystemEreignis.ExportTuer,
                tuerenManager,
                data.Data!,
                qualifier,
                false,
                cancellationToken);
        }

        [HttpPost("csvImport")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
        public async Task<Results<JsonOkResult<ImportResultDTO>, ForbidHttpResult>> CsvImportAsync(
            string separator,
            string qualifier,
            bool withColumnHeader,
            IFormFile body,
            CancellationToken cancellationToken)
        {
            // This endpoint checks the import permission inline and has no CheckBerechtigung
            // attribute.
            if (!this.CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.TuerenImportieren))
                return TypedResults.Forbid();

            // One import manager per request; the worker uses it, and so does the lookup lambda
            // below.
            TuerenCsvImportManager csvImportManager = new TuerenCsvImportManager(this.ApiEnvironment);
            // System settings are read here because their auto-increment flag for door numbers is
            // negated and passed to the worker further down.
            var systemeinstellungen = await this.ApiEnvironment.ResolveService<ISystemeinstellungenManager>().GetSystemeinstellungenAsync();
            // The uploaded file is parsed with the given separator, qualifier and header flag, and
            // the result is logged under the ImportTueren event.
            var result = await CsvImportWorker.PerformImportAsync(
                this.ApiEnvironment,
                FeldsteuerungObjektId.Tuer,
                SystemEreignis.ImportTueren,
                csvImportManager,
                body,
                separator,
                qualifier,
                withColumnHeader,
                11,
                1,
                tuernummerString =>
                {
                    // Turns the key column into an existing door: "42" parses to 42 and is looked
                    // up with GetByTuernummerDto(42), while text such as "4.2" or an empty string
                    // returns null without a query.
                    if (!int.TryParse(tuernummerString, NumberStyles.Integer, CultureInfo.InvariantCulture, out int tuernummer))
                        return null;

                    return csvImportManager.GetByTuernummerDto(tuernummer);
                },
                !systemeinstellungen.TuernummerAutoIncrement,
                this.ApiEnvironment.Loc.ValueForKey(L10n.Tueren) + " " + this.ApiEnvironment.Loc.ValueForKey(L10n.CsvImport),
                null,
                null,
                cancellationToken);

            return TypedResults.Ok(result, SerializerContext.ImportResultDTO);
        }

        [HttpPost("previewMandantenFilter")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
        [CheckBerechtigung(gewünschteBenutzergruppenBerechtigungen: BerechtigungsobjektId.MandantenBearbeiten)]
        public async Task<Results<JsonOkResult<PagedResult<TuerDTO>>, ForbidHttpResult>> PreviewMandantenFilter(
            [FromBody] FilterDTO<TuerDTO.MandantenFilterFeldId> filterDto,
            [FromQuery] int page = 0,
            [FromQuery] int pageSize = 10,
            [FromQuery] string sortBy = "Id",
            [FromQuery] SortType sort = SortType.ASC)
        {
            if (!this.CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.TuerenAnzeigen))
                return TypedResults.Forbid();

            // Builds a query from the target mandant id and the filter in the body, so the preview
            // shows which doors that filter would match.
            var queryableData = await this.tuerenManager.GetQueryableByFilterAsync(filterDto.MandantenId, filterDto.Filter);

            // Pages and sorts the query into DTOs; defaults are page 0, 10 rows, sorted by Id
            // ascending, and the current UTC time comes from the injected TimeProvider.
            PagedResult<TuerDTO> result = await this.tuerenManager.ToPagedDtosAsync(queryableData, page, pageSize, sortBy, sort, this.ApiEnvironment.ResolveService<TimeProvider>().GetUtcNow().DateTime);

            return TypedResults.Ok(result, this.TypeInfoPagedResult);
        }

        [HttpGet("displayData")]
        [CheckBerechtigung(gewünschteBenutzergruppenBerechtigungen: BerechtigungsobjektId.TuerenAnzeigen)]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
        public async Task<JsonOkResult<List<TuerDisplayDataDTO>>> GetDisplayDataAsync(
            [FromQuery, Required] HashSet<long> ids)
        {
            List<TuerDisplayDataDTO> data = await this.tuerenManager.GetDisplayDataAsync(ids);
            return TypedResults.Ok(data, SerializerContext.ListTuerDisplayDataDTO);
        }

        [HttpPost("exists/Tuername")]
        [CheckBerechtigung(gewünschteBenutzergruppenBerechtigungen: BerechtigungsobjektId.TuerenAnzeigen)]
        public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsTuernameInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
        {
            // The name is matched together with the manager's mandant filter, so uniqueness is
            // checked only against doors in the caller's mandant scope; FromOptional pairs the
            // queried name with the lookup result.
            var result = await this.tuerenManager.EntityDbSet.GetIdWithFilterAsync((e) => e.Tuername == query.QueriedValue, tuerenManager.GetMandantFilter(), cancellationToken);
            return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, result), SerializerContext.UniqueCheckResultDTOString);
        }

        [HttpPost("exists/Tuernummer")]
        [CheckBerechtigung(gewünschteBenutzergruppenBerechtigungen: BerechtigungsobjektId.TuerenAnzeigen)]
        public async Task<JsonOkResult<UniqueCheckResultDTO<int>>> IsTuernummerInUseAsync(UniqueCheckRequestDTO<int> query, CancellationToken cancellationToken)
        {
            // Same check for the numeric door number, serialized with the Int32 variant of the
            // result type.
            var result = await this.tuerenManager.EntityDbSet.GetIdWithFilterAsync((e) => e.Tuernummer == query.QueriedValue, tuerenManager.GetMandantFilter(), cancellationToken);
            return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, result), SerializerContext.UniqueCheckResultDTOInt32);
        }
    }
}
