/*
 * Exposes firmware update assignment endpoints under api/firmwareupdateZkz on top of the generic
 * CRUD controller. All four CRUD permission slots, as well as the cancel, post and bulk post
 * endpoints, are tied to the same EinstellungenFirmwareupdates permission. Single and bulk
 * creation both go through the manager's AddOrUpdateAsync, and the inherited single Post is hidden
 * and answers Forbid. Cancel deletes by firmware update id, and bulk delete loads and checks every
 * entity before removing them together in one call.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using JetBrains.Annotations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Helper;


namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/firmwareupdateZkz")]
public sealed class FirmwareupdateZkzController : CRUDController<FirmwareupdateZkz, FirmwareupdateZkzDTO, FirmwareupdateZkzSetDTO>
{
    /// <summary>
    /// The manager also handed to the base constructor, held here under its specific interface so
    /// the firmware-only methods DeleteByFirmwareupdateIdAsync and AddOrUpdateAsync can be called.
    /// </summary>
    private readonly IFirmwareupdateZkzManager firmwareupdateZkzManager;

    public FirmwareupdateZkzController(IApiEnvironment apiEnv, IFirmwareupdateZkzManager manager)
        : base(apiEnv, manager, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)
    {
        firmwareupdateZkzManager = manager;
    }

    protected override JsonTypeInfo<FirmwareupdateZkzDTO> TypeInfoSingleResult => SerializerContext.FirmwareupdateZkzDTO;
    protected override JsonTypeInfo<PagedResult<FirmwareupdateZkzDTO>> TypeInfoPagedResult => SerializerContext.PagedResultFirmwareupdateZkzDTO;
    protected override JsonTypeInfo<List<FirmwareupdateZkzDTO>> TypeInfoListResult => SerializerContext.ListFirmwareupdateZkzDTO;

    [HttpPost("cancel/{firmwareupdateId}")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
    public async Task<Ok<int>> CancelAsync(long firmwareupdateId)
    {
        // Responds with the count the manager reports as deleted for that firmware update id, so a
        // count of 0 still gives 200.
        int deletedCount = await firmwareupdateZkzManager.DeleteByFirmwareupdateIdAsync(firmwareupdateId, ApiEnvironment.GetUserPrincipal());
        return TypedResults.Ok(deletedCount);
    }

    [HttpPost(Order = 5)]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
    public async Task<Results<JsonCreatedResult<FirmwareupdateZkzDTO>, BadRequest>> PostAsync([FromBody] FirmwareupdateZkzSetDTO item)
    {
        if (item == null)
            throw new ObjectIsNull();

        // The manager works on lists, so the single body goes in as a list of one, the same path
        // the bulk endpoint takes.
        List<FirmwareupdateZkzSetDTO> incrementalUpdatable = [item];

        // The trailing true is passed only on this single path, while the bulk endpoint calls the
        // same method without it.
        var result = await firmwareupdateZkzManager.AddOrUpdateAsync(incrementalUpdatable, ApiEnvironment.GetUserPrincipal(), true);

        // The list pattern matches only a result of exactly one element, so an empty result or one
        // with two entries both answer 400.
        if (result is not [var single])
            return TypedResults.BadRequest();

        // Maps the returned entity to the DTO and writes it as a Created result with the
        // source-generated type info.
        return TypedResultsMethods.Created(ApiEnvironment.Mapper.Map<FirmwareupdateZkzDTO>(single), SerializerContext.FirmwareupdateZkzDTO);
    }

    //The inherited single Post is disabled for Firmwareupdates
    [NonAction]
    public override Task<Results<JsonCreatedResult<FirmwareupdateZkzDTO>, BadRequest, ForbidHttpResult>> Post([JetBrains.Annotations.NotNull] FirmwareupdateZkzSetDTO entity)
    {
        return Task.FromResult<Results<JsonCreatedResult<FirmwareupdateZkzDTO>, BadRequest, ForbidHttpResult>>(TypedResults.Forbid());
    }

    [HttpPost("bulk")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
    public async Task<JsonOkResult<List<FirmwareupdateZkzDTO>>> PostBulkAsync([FromBody] List<FirmwareupdateZkzSetDTO> list)
    {
        // The whole list goes to the manager in one call, and the response is built from the
        // entities the manager returns rather than from the request body.
        var entities = await firmwareupdateZkzManager.AddOrUpdateAsync(list, ApiEnvironment.GetUserPrincipal());
        return Ok(ApiEnvironment.Mapper.Map<List<FirmwareupdateZkzDTO>>(entities), TypeInfoListResult);
    }

    [HttpDelete("bulk", Order = 11)]
    public async Task<Results<NoContent, ForbidHttpResult, NotFound>> DeleteBulkAsync([FromBody] List<long> ids)
    {
        List<FirmwareupdateZkz> entities = new(ids.Count);
        // Distinct drops repeated ids, so [5, 5, 7] loads 5 and 7 once each, while the list
        // capacity above still uses the full count of 3.
        foreach (long id in ids.Distinct())
        {
            var entity = await DataManager.GetByIdExternalAsync(id);
            // The delete permission is checked before the null check, so a forbidden caller gets
            // 403 even for an id that does not exist. The first id that fails either check ends
            // the request before anything is deleted.
            if (!CheckBenutzergruppenBerechtigungDelete(entity))
                return TypedResults.Forbid();
            if (entity is null)
                return TypedResults.NotFound();
            entities.Add(entity);
        }

        // Runs only after every id has passed both checks, removing all loaded entities in one
        // range call with the Geloescht action type.
        await DataManager.DeleteRangeAsync(entities, ApiEnvironment.GetUserPrincipal(), GlobalEnums.AktionsTyp.Geloescht, true);
        return TypedResults.NoContent();
    }
}
