/*
 * Serves HTTP endpoints for FirmwareupdateTouchTerminal records on top of the generic CRUD
 * controller, swapping its create action and adding cancel, bulk create and bulk delete. Create
 * and bulk create both go through the manager's AddOrUpdateAsync with the caller's principal, and
 * the saved entities are mapped back to DTOs for the response. Bulk delete loads each entity
 * through the base DataManager and checks delete rights before removing all of them together. The
 * three type-info overrides supply source-generated JSON metadata for single, paged and list
 * responses.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers
{
    [ApiController]
    [Route("api/firmwareupdateTouchTerminal")]
    public sealed class FirmwareupdateTouchTerminalController : CRUDController<FirmwareupdateTouchTerminal, FirmwareupdateTouchTerminalDTO, FirmwareupdateTouchTerminalSetDTO>
    {
        /// <summary>
        /// Typed reference to the manager, kept so the controller can call
        /// DeleteByFirmwareupdateIdAsync and AddOrUpdateAsync directly.
        /// </summary>
        IFirmwareupdateTouchTerminalManager manager;

        public FirmwareupdateTouchTerminalController(IApiEnvironment apiEnv, IFirmwareupdateTouchTerminalManager manager)
            : base(apiEnv, manager, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)
        {
            this.manager = manager;
        }


        /// <summary>
        /// Source-generated System.Text.Json metadata for single, paged and list results;
        /// PostBulkAsync passes TypeInfoListResult explicitly.
        /// </summary>
        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<FirmwareupdateTouchTerminalDTO> TypeInfoSingleResult => SerializerContext.FirmwareupdateTouchTerminalDTO;

        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<PagedResult<FirmwareupdateTouchTerminalDTO>> TypeInfoPagedResult => SerializerContext.PagedResultFirmwareupdateTouchTerminalDTO;

        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<System.Collections.Generic.List<FirmwareupdateTouchTerminalDTO>> TypeInfoListResult => SerializerContext.ListFirmwareupdateTouchTerminalDTO;

        [HttpPost]
        [ProducesResponseType<StandardErrorDto>(400, "application/json")]
        [ProducesResponseType<StandardErrorDto>(404, "application/json")]
        [CheckBerechtigung(Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
        // cancel
        [Route("cancel/{firmwareupdateId}")]
        public async Task<Ok<int>> CancelAsync(long firmwareupdateId)
        {
            // Removes the records tied to the given firmware update id in one manager call and
            // returns the manager's integer result as a 200 body.
            return TypedResults.Ok(await manager.DeleteByFirmwareupdateIdAsync(firmwareupdateId, ApiEnvironment.GetUserPrincipal()));
        }

        /// <summary>
        /// Order = 5 sets this action's rank among POST routes on the controller's base template,
        /// where it takes over creation from the inherited Post hidden below.
        /// </summary>
        [HttpPost(Order = 5)]
        [CheckBerechtigung(Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
        public async Task<Microsoft.AspNetCore.Http.HttpResults.Results<JsonCreatedResult<FirmwareupdateTouchTerminalDTO>, BadRequest>> PostAsync([FromBody] FirmwareupdateTouchTerminalSetDTO item)
        {
            // A missing body is raised as ObjectIsNull instead of being handed to the manager.
            if (item == null)
            {
                throw new ObjectIsNull();
            }

            // The single item is wrapped in a one-element list so the list-based AddOrUpdateAsync
            // can be reused.
            var addedItems = await manager.AddOrUpdateAsync(new List<FirmwareupdateTouchTerminalSetDTO>() { item }, ApiEnvironment.GetUserPrincipal(), true);
            FirmwareupdateTouchTerminal dbSource;
            // Exactly one saved entity is required; a null result, an empty list or, for example,
            // two entities returned for the one input all end in 400.
            if (addedItems is not null && addedItems.Count == 1)
            {
                dbSource = addedItems.FirstOrDefault();
            }
            else
            {
                return TypedResults.BadRequest();
            }
            // The response is built with no location URL; the body is the saved entity mapped to
            // its DTO.
            return TypedResultsMethods.Created(ApiEnvironment.Mapper.Map<FirmwareupdateTouchTerminalDTO>(dbSource), FrontendControllerBase.SerializerContext.FirmwareupdateTouchTerminalDTO);
        }


        /// <summary>
        /// NonAction keeps the inherited Post out of routing so PostAsync owns the create endpoint;
        /// calling it directly yields Forbid and saves nothing.
        /// </summary>
        [NonAction()]
        public override Task<Microsoft.AspNetCore.Http.HttpResults.Results<JsonCreatedResult<FirmwareupdateTouchTerminalDTO>, BadRequest, ForbidHttpResult>> Post(FirmwareupdateTouchTerminalSetDTO entity)
        {
            return Task.FromResult<Microsoft.AspNetCore.Http.HttpResults.Results<JsonCreatedResult<FirmwareupdateTouchTerminalDTO>, BadRequest, ForbidHttpResult>>(TypedResults.Forbid());
        }


        [HttpPost]
        [ProducesResponseType<StandardErrorDto>(400, "application/json")]
        [ProducesResponseType<StandardErrorDto>(404, "application/json")]
        [CheckBerechtigung(Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
        // bulk
        [Route("bulk")]
        public async Task<JsonOkResult<List<FirmwareupdateTouchTerminalDTO>>> PostBulkAsync([FromBody] List<FirmwareupdateTouchTerminalSetDTO> list)
        {
            // The whole list is saved in one manager call, and the entities the manager returns,
            // not the inputs, are mapped into the response.
            var addedItems = await manager.AddOrUpdateAsync(list, ApiEnvironment.GetUserPrincipal(), true);

            return Ok(ApiEnvironment.Mapper.Map<List<FirmwareupdateTouchTerminalDTO>>(addedItems), TypeInfoListResult);
        }


        [HttpDelete("bulk", Order = 11)]
        // bulk
        public async Task<Microsoft.AspNetCore.Http.HttpResults.Results<Microsoft.AspNetCore.Http.HttpResults.NoContent, ForbidHttpResult, NotFound>> DeleteBulkAsync([FromBody] List<long> ids)
        {
            // Capacity is the raw count, an upper bound once duplicates are dropped below.
            var entities = new List<FirmwareupdateTouchTerminal>(ids.Count);

            // Distinct collapses repeated ids, e.g. [5, 5, 7] gives two lookups, 5 and 7.
            foreach (var id in ids.Distinct())
            {
                var entity = await DataManager.GetByIdExternalAsync(id);
                // Any forbidden or missing id returns before DeleteRangeAsync runs, so either
                // every requested entity is deleted or none is.
                if (!CheckBenutzergruppenBerechtigungDelete(entity))
                {
                    return TypedResults.Forbid();
                }
                if (entity == null)
                {
                    return TypedResults.NotFound();
                }
                entities.Add(entity);
            }

            // All collected entities are removed in one call; an empty ids list reaches here with
            // an empty range and still answers 204.
            await DataManager.DeleteRangeAsync(entities, ApiEnvironment.GetUserPrincipal());
            return TypedResults.NoContent();
        }
    }
}
