/*
 * Serves CRUD access to AnzeigeFilter records under api/anzeigefilter on top of
 * LegacyCRUDController. The Dashboard permission object guards every operation. The inherited list
 * action is blocked, and list requests go to GetItemsAsync, which hands its query parameters to
 * the manager. Post and Put add checks before the base class stores anything. A filter marked for
 * all users must not carry a user id. No second filter may have the same all-users flag, user,
 * object and name.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers
{
    /// <summary>
    ///     Controller for AnzeigeFilter data
    /// </summary>
    [ApiController]
    [Route("api/anzeigefilter")]
    public sealed class AnzeigeFilterController :
        LegacyCRUDController<AnzeigeFilter, AnzeigeFilterDTO>
    {
        /// <summary>
        /// Kept typed as IAnzeigeFilterManager because the uniqueness checks need its lookup
        /// methods, which the base class does not expose.
        /// </summary>
        private readonly IAnzeigeFilterManager _manager;

        /// <summary>
        /// The same Dashboard permission object fills all four permission arguments of the base
        /// constructor, so access to every CRUD action depends on that one object.
        /// </summary>
        public AnzeigeFilterController(IApiEnvironment apiEnvironment, IAnzeigeFilterManager manager)
            : base(apiEnvironment, manager, BerechtigungsobjektId.Dashboard, BerechtigungsobjektId.Dashboard, BerechtigungsobjektId.Dashboard, BerechtigungsobjektId.Dashboard)
        {
            _manager = manager;
        }

        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<AnzeigeFilterDTO> TypeInfoSingleResult => FrontendControllerBase.SerializerContext.AnzeigeFilterDTO;
        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<PagedResult<AnzeigeFilterDTO>> TypeInfoPagedResult => FrontendControllerBase.SerializerContext.PagedResultAnzeigeFilterDTO;
        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<List<AnzeigeFilterDTO>> TypeInfoListResult => FrontendControllerBase.SerializerContext.ListAnzeigeFilterDTO;

        /// <summary>
        /// NonAction removes the inherited list action from routing, and a direct call answers
        /// Forbid, so GetItemsAsync is the only list endpoint.
        /// </summary>
        [NonAction]
        public override Task<Results<
            JsonOkResult<PagedResult<AnzeigeFilterDTO>>, 
            ForbidHttpResult>> GetItems(string? filterText, string sortBy, string? sort = null, int page = 0, int pageSize = 0)
        {
            return Task.FromResult<Results<JsonOkResult<PagedResult<AnzeigeFilterDTO>>, ForbidHttpResult>>(TypedResults.Forbid());
        }

        /// <summary>
        ///     Get a paginated list of AnzeigeFilter entities
        ///     (Overrides HTTP method to add a new API endpoint).
        /// </summary>
        [HttpGet(Order = 1)]
        public async Task<JsonOkResult<PagedResult<AnzeigeFilterDTO>>> GetItemsAsync([FromQuery] BaseDataListQueryParameters queryParameters)
        {
            // Filtering, sorting and paging all come from the query parameters, which go to the
            // manager unchanged; the result is serialized with the source-generated paged type
            // info.
            var result = await _manager.GetItemsAsync(queryParameters);
            return TypedResults.Ok(result, FrontendControllerBase.SerializerContext.PagedResultAnzeigeFilterDTO);
        }
        
        [HttpPost(Order = 10)]
        [ProducesResponseType<StandardErrorDto>(400, "application/json")]
        public override Task<Results<
            JsonCreatedResult<AnzeigeFilterDTO>, 
            BadRequest, 
            ForbidHttpResult>> Post(AnzeigeFilter entity)
        {
            // A global filter that also names a user is rejected by throwing, not by returning the
            // declared BadRequest result, before any database lookup runs.
            if (entity.AlleBenutzer)
            {
                if (entity.BenutzerId is not null)
                {
                    throw new AnzeigeFilterCombinationNotAllowed();
                }
            }
            
            AnzeigeFilter? existingFilter;
            if (entity.AlleBenutzer)
            {
                // Global filters are matched only by object and name, so a second global filter
                // with the same ObjektId and FilterBezeichnung counts as a duplicate.
                existingFilter = _manager.GetGlobalAnzeigeFilterByObjectId(entity.ObjektId, entity.FilterBezeichnung);
                
            }
            else
            {
                // GetValueOrDefault turns a missing user id into 0. For example, a non-global
                // filter with BenutzerId null, ObjektId 5 and name "X" is looked up as user 0,
                // object 5, name "X".
                existingFilter =
                    _manager.GetAnzeigeFilterByObjectAndUserId(entity.BenutzerId.GetValueOrDefault(), entity.ObjektId,
                        entity.FilterBezeichnung);
            }

            if (existingFilter is not null)
            {
                throw new AnzeigeFilterCombinationAlreadyExists();
            }
            
            // The actual insert and the created response are left to the base class, which runs
            // only after both checks pass.
            return base.Post(entity);
        }
        
        [ProducesResponseType<StandardErrorDto>(400, "application/json")]
        public override async Task<Results<
            NoContent, 
            ForbidHttpResult, 
            NotFound>> Put(long id, AnzeigeFilterDTO entity)
        {
            //check combination id-userid-objectid-filterbezeichnung blockable
            var oldEntity = await _manager.GetByIdExternalAsync(id);
            
            // The checks run only when the stored record exists and one of the four key fields
            // changed; with an unchanged key the lookup would find this very record and wrongly
            // report a duplicate; an unknown id skips the checks and goes straight to base.Put.
            if (oldEntity is not null &&
                !(entity.AlleBenutzer == oldEntity.AlleBenutzer &&
                entity.BenutzerId == oldEntity.BenutzerId &&
                entity.ObjektId == oldEntity.ObjektId &&
                entity.FilterBezeichnung == oldEntity.FilterBezeichnung))//check right combination
            {
                if (entity.AlleBenutzer)
                {
                    if (entity.BenutzerId is not null)
                    {
                        throw new AnzeigeFilterCombinationNotAllowed();
                    }
                }

                AnzeigeFilter? existingFilter;
                if (entity.AlleBenutzer)
                {
                    existingFilter = _manager.GetGlobalAnzeigeFilterByObjectId(entity.ObjektId, entity.FilterBezeichnung);

                }
                else
                {
                    existingFilter =
                        _manager.GetAnzeigeFilterByObjectAndUserId(entity.BenutzerId.GetValueOrDefault(), entity.ObjektId,
                            entity.FilterBezeichnung);
                }

                if (existingFilter is not null)
                {
                    throw new AnzeigeFilterCombinationAlreadyExists();
                }
            }
            //store in database
            var result = await base.Put(id, entity);
            return result;
        }
    }
}
