/*
 * Serves HTTP endpoints for FirmwareupdateTuerkomponente records on top of the generic CRUD
 * controller, overriding its create action and adding cancel, bulk create, a send-to-Bxp trigger
 * and bulk delete. Writes go through the manager with the caller's principal, and saved entities
 * are mapped back to DTOs serialized with the source-generated metadata from the type-info
 * overrides. Single create returns 201 with a location built from the GetById action. Bulk delete
 * loads every entity through the base DataManager and checks delete rights before removing them in
 * one call.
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
    [Route("api/firmwareupdateTuerkomponenten")]
    public sealed class FirmwareupdateTuerkomponentenController : CRUDController<FirmwareupdateTuerkomponente, FirmwareupdateTuerkomponenteDTO, FirmwareupdateTuerkomponenteSetDTO>
    {
        /// <summary>
        /// Typed reference to the manager, kept so the controller can call
        /// DeleteByFirmwareupdateIdAsync, AddOrUpdateAsync and SendToBxpAsync directly.
        /// </summary>
        IFirmwareupdateTuerkomponentenManager manager;

        public FirmwareupdateTuerkomponentenController(IApiEnvironment apiEnv, IFirmwareupdateTuerkomponentenManager manager)
            : base(apiEnv, manager, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)
        {
            this.manager = manager;
        }


        /// <summary>
        /// Source-generated System.Text.Json metadata for single, paged and list results; Post and
        /// PostBulkAsync pass these explicitly.
        /// </summary>
        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<FirmwareupdateTuerkomponenteDTO> TypeInfoSingleResult => SerializerContext.FirmwareupdateTuerkomponenteDTO;

        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<PagedResult<FirmwareupdateTuerkomponenteDTO>> TypeInfoPagedResult => SerializerContext.PagedResultFirmwareupdateTuerkomponenteDTO;

        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<System.Collections.Generic.List<FirmwareupdateTuerkomponenteDTO>> TypeInfoListResult => SerializerContext.ListFirmwareupdateTuerkomponenteDTO;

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
        /// This overrides the base Post, so it replaces the inherited create endpoint; Order = 5
        /// sets its rank among POST routes on the base template.
        /// </summary>
        [HttpPost(Order = 5)]
        [CheckBerechtigung(Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
        public override async Task<Microsoft.AspNetCore.Http.HttpResults.Results<JsonCreatedResult<FirmwareupdateTuerkomponenteDTO>, BadRequest, ForbidHttpResult>> Post([FromBody] FirmwareupdateTuerkomponenteSetDTO item)
        {
            // A missing body is raised as ObjectIsNull instead of being handed to the manager.
            if (item == null)
            {
                throw new ObjectIsNull();
            }

            // The item is wrapped in a one-element list; this call passes one more true argument
            // than PostBulkAsync does, so single and bulk saves reach the manager with different
            // flags.
            var addedItems = await manager.AddOrUpdateAsync(new List<FirmwareupdateTuerkomponenteSetDTO>(1) { item }, ApiEnvironment.GetUserPrincipal(), true, true);
            FirmwareupdateTuerkomponente dbSource;
            // Exactly one saved entity is required; a null result, an empty list or two entities
            // for the one input all end in 400.
            if (addedItems is not null && addedItems.Count == 1)
            {
                dbSource = addedItems.FirstOrDefault();
            }
            else
            {
                return TypedResults.BadRequest();
            }
            // The location URL is generated from the GetById action using the new entity's Id, and
            // the mapped DTO is sent as the body.
            return TypedResultsMethods.Created(Url.Action("GetById", new { dbSource.Id }), ApiEnvironment.Mapper.Map<FirmwareupdateTuerkomponenteDTO>(dbSource), TypeInfoSingleResult);
        }


        [HttpPost]
        [ProducesResponseType<StandardErrorDto>(400, "application/json")]
        [CheckBerechtigung(Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
        // bulk
        [Route("bulk")]
        public async Task<JsonOkResult<List<FirmwareupdateTuerkomponenteDTO>>> PostBulkAsync([FromBody] List<FirmwareupdateTuerkomponenteSetDTO> list)
        {
            // The whole list is saved in one manager call, and the entities the manager returns,
            // not the inputs, are mapped into the response.
            var addedItems = await manager.AddOrUpdateAsync(list, ApiEnvironment.GetUserPrincipal(), true);

            return Ok(ApiEnvironment.Mapper.Map<List<FirmwareupdateTuerkomponenteDTO>>(addedItems), TypeInfoListResult);
        }


        [HttpPost]
        [ProducesResponseType<StandardErrorDto>(400, "application/json")]
        [ProducesResponseType<StandardErrorDto>(404, "application/json")]
        [CheckBerechtigung(Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
        [Route("sendToBxp")]
        public async Task<NoContent> SendToBxpAsync([FromBody] List<long> ids)
        {
            // A null or empty id list is raised as ObjectIsNull, so the manager is only called
            // with at least one id.
            if (ids == null || ids.Count <= 0)
            {
                throw new ObjectIsNull();
            }

            // The ids go to the manager unchanged; the endpoint answers 204 once the call
            // completes.
            await manager.SendToBxpAsync(ids);
            return TypedResults.NoContent();
        }



        [HttpDelete("bulk", Order = 11)]
        [ProducesResponseType<StandardErrorDto>(400, "application/json")]
        [ProducesResponseType<StandardErrorDto>(404, "application/json")]
        // bulk delete
        public async Task<Microsoft.AspNetCore.Http.HttpResults.Results<ForbidHttpResult, NoContent>> DeleteBulkAsync([FromBody] List<long> ids)
        {
            // Capacity is the raw count, an upper bound once duplicates are dropped below.
            var entities = new List<FirmwareupdateTuerkomponente>(ids.Count);

            // Distinct collapses repeated ids, e.g. [5, 5, 7] gives two lookups, 5 and 7.
            foreach (var id in ids.Distinct())
            {
                var entity = await DataManager.GetByIdExternalAsync(id);
                // A forbidden id returns 403 before anything is deleted, so no entity in the
                // request is removed.
                if (!CheckBenutzergruppenBerechtigungDelete(entity))
                {
                    return TypedResults.Forbid();
                }
                if (entity == null)
                {
                    // A missing id throws ObjectIsNull rather than returning a NotFound result,
                    // which is why the declared result type lists only Forbid and NoContent.
                    throw new ObjectIsNull();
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
