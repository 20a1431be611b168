/*
 * Serves the user-group endpoints on top of the generic CRUD base controller, passing it the
 * manager and the permission ids. The three overrides supply source-generated JSON type info for
 * single, paged and list results. A filtered paged listing checks the display permission in code
 * before querying the manager. A uniqueness check for Bezeichnung is guarded by an attribute
 * instead and looks the value up within the manager's Mandant filter.
 */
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
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization.Metadata;
using System.Threading;
using System.Threading.Tasks;

namespace blueControlAPI.ApiControllers
{
    [ApiController]
    [Route("api/benutzergruppen")]
    public sealed class BenutzergruppenController : CRUDController<blueControlAPI.Datamodell.DbModell.Benutzergruppe, blueControlAPI.Datamodell.DTO.BenutzergruppeDTO>
    {
        private readonly IBenutzergruppenManager _manager;

        /// <summary>
        /// The base receives the edit permission id in three positions and the display permission
        /// id only in the second.
        /// </summary>
        public BenutzergruppenController(IApiEnvironment apiEnv, IBenutzergruppenManager manager) : base(apiEnv, manager, blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BenutzergruppenBearbeiten, blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BenutzergruppenAnzeigen, blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BenutzergruppenBearbeiten, blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BenutzergruppenBearbeiten)
        {
            // Kept with its specific interface so the group-specific GetItems overload with the
            // two extra filters can be called.
            _manager = manager;
        }

        protected override JsonTypeInfo<BenutzergruppeDTO> TypeInfoSingleResult
            => SerializerContext.BenutzergruppeDTO;

        protected override JsonTypeInfo<PagedResult<BenutzergruppeDTO>> TypeInfoPagedResult
            => SerializerContext.PagedResultBenutzergruppeDTO;

        protected override JsonTypeInfo<List<BenutzergruppeDTO>> TypeInfoListResult
            => SerializerContext.ListBenutzergruppeDTO;

        [HttpGet(Order = 1)]
		public Results<JsonOkResult<PagedResult<BenutzergruppeDTO>>, ForbidHttpResult> GetItems(string filterText, [FromQuery(Name = "programmiergeraeteNutzung")] int? programmiergeraeteNutzung, [FromQuery(Name = "anmeldungMitKarte")] int? anmeldungMitKarte, string sortBy, string sort = null, int page = 0, int pageSize = 0)
        {
            // Without display permission the request ends with 403 before the manager is queried.
            if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdAnzeigen))
            {
                return TypedResults.Forbid();
            }
            // A null sortBy becomes an empty string; the page, size and two nullable filters are
            // passed through unchanged, including their defaults of 0 and null.
            var returnList = _manager.GetItems(page, pageSize, sortBy ?? "", sort.ToSortType(), filterText, programmiergeraeteNutzung, anmeldungMitKarte);
			return returnList.Ok(SerializerContext.PagedResultBenutzergruppeDTO);
        }

        [HttpPost("exists/Bezeichnung")]
		[CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BenutzergruppenAnzeigen)]
        public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
        {
            // Matches Bezeichnung exactly and only among rows passing the Mandant filter, so equal
            // names under another Mandant are not found.
            var idReturn = await _manager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, _manager.GetMandantFilter(), cancellationToken);
            // Pairs the queried value with the id found, if any, so the caller can tell whether
            // the name is taken and by which record.
            return UniqueCheckResultDTO.FromOptional(query.QueriedValue, idReturn).Ok(SerializerContext.UniqueCheckResultDTOString);
        }
	}
}
