/*
 * Serves system-info history entries over CRUDController under the AnlagenInformationen
 * permissions. The generic paged listing is replaced by a GET that binds typed query parameters.
 * Put may only change the newest entry of its Kennung: it returns 404 for an unknown id, requires
 * the path id to match the body id, and then fetches the single latest entry of that Kennung
 * sorted by Id descending. Bulk update and delete are hidden from routing and throw if they are
 * invoked.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using System.Net.Mime;
using System.Text.Json.Serialization.Metadata;

namespace blueControlAPI.ApiControllers
{
    [ApiController]
    [Route("api/systeminfohistorie")]
    public sealed class SysteminfoHistorieController : CRUDController<SysteminfoHistorie, SysteminfoHistorieDTO>
    {
        /// <summary>
        /// Kept as the concrete manager interface for the typed GetItemsAsync and for
        /// GetByIdExternalAsync.
        /// </summary>
        private ISysteminfoHistorieManager _systeminfoHistorieManager;

        public SysteminfoHistorieController(IApiEnvironment apiEnv, ISysteminfoHistorieManager manager)
            : base(apiEnv, manager, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenInformationenBearbeiten, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenInformationenAnzeigen, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenInformationenBearbeiten, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenInformationenBearbeiten)
        {
            _systeminfoHistorieManager = manager;
        }

        protected override JsonTypeInfo<SysteminfoHistorieDTO> TypeInfoSingleResult => SerializerContext.SysteminfoHistorieDTO;

        protected override JsonTypeInfo<PagedResult<SysteminfoHistorieDTO>> TypeInfoPagedResult => SerializerContext.PagedResultSysteminfoHistorieDTO;

        protected override JsonTypeInfo<List<SysteminfoHistorieDTO?>> TypeInfoListResult => SerializerContext.ListSysteminfoHistorieDTO;

        /// <summary>
        /// Hidden from routing by NonAction. If it is called directly it returns Forbid.
        /// </summary>
        [NonAction]
        public override Task<Results<JsonOkResult<PagedResult<SysteminfoHistorieDTO>>, ForbidHttpResult>> GetItems(string filterText, string sortBy, string? sort = null, int page = 0, int pageSize = 0)
        {
            //Not needed, use HttpGet with FromQuery instead
            return Task.FromResult<Results<JsonOkResult<PagedResult<SysteminfoHistorieDTO>>, ForbidHttpResult>>(TypedResults.Forbid());
        }

        /// <summary>
        /// Order = 1 sets this route's precedence among matching GET routes. The view permission is
        /// enforced by the attribute.
        /// </summary>
        [HttpGet(Order = 1)]
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenInformationenAnzeigen)]
        public async Task<JsonOkResult<PagedResult<SysteminfoHistorieDTO>>> GetItemsAsync([FromQuery] SysteminfoHistorieDTO.ListQueryParameters queryParameters)
        {
            PagedResult<SysteminfoHistorieDTO> pagedResult = await _systeminfoHistorieManager.GetItemsAsync(queryParameters);
            return Ok(pagedResult, SerializerContext.PagedResultSysteminfoHistorieDTO);
        }

        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenInformationenBearbeiten)]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, MediaTypeNames.Application.Json)]
        public override async Task<Results<NoContent, ForbidHttpResult, NotFound>> Put(long id, SysteminfoHistorieDTO entity)
        {
            // An unknown id yields 404 before the id match and the newest-entry rule are checked.
            SysteminfoHistorie? currentEntity = await _systeminfoHistorieManager.GetByIdExternalAsync(id);
            if (currentEntity is null)
            {
                return TypedResults.NotFound();
            }

            if (id != entity.Id)
            {
                throw new UpdateNotAllowed();
            }

            // Example: three entries with ids 5, 9 and 12 share a Kennung. One page of size 1
            // sorted by Id descending yields 12, so Put for 12 proceeds and Put for 9 throws.
            var queryParameters = new SysteminfoHistorieDTO.ListQueryParameters()
            {
                Page = 0,
                PageSize = 1,
                Kennungen = [currentEntity.Kennung],
                SortBy = nameof(SysteminfoHistorie.Id),
                Sort = SortType.DESC
            };
            var systeminfofolgetabelle = (await _systeminfoHistorieManager.GetItemsAsync(queryParameters)).Data;
            // A missing page, an empty page or a different newest id all reject the update.
            if (systeminfofolgetabelle is null || systeminfofolgetabelle.Count < 1 || systeminfofolgetabelle[0]?.Id != id)
            {
                throw new UpdateNotAllowed();
            }

            return await base.Put(id, entity);
        }

        /// <summary>
        /// Hidden from routing. It throws WrongMethodCall if it is called directly.
        /// </summary>
        [NonAction]
        public override Task<NoContent> PutBulk(IEnumerable<SysteminfoHistorieDTO> dtoList)
        {
            //Not needed.
            throw new WrongMethodCall();
        }

        /// <summary>
        /// Hidden from routing. It throws DeleteNotAllowed, so history entries cannot be deleted
        /// through this controller.
        /// </summary>
        [NonAction]
        public override Task<Results<NoContent, ForbidHttpResult>> Delete(long id)
        {
            //Der SystemInfo-Editor soll und darf niemals DELETE-Requests zu senden haben. Denn dies wären ungewollte Fehler.
            throw new DeleteNotAllowed();
        }
    }
}
