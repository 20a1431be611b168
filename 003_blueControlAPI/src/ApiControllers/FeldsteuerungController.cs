/*
 * Serves field-control records under api/feldsteuerung. It can list them for one object id, return
 * one record by object and field id, return a paged list filtered by object ids, and update a
 * record. Every action checks the user group permission first and returns 403 Forbid without it.
 * Data comes from the injected manager, which is also handed to the read/update base class.
 * Responses use the source-generated JSON metadata from the three TypeInfo properties. The update
 * pins the record's object and field ids before delegating to the base Put.
 */
using Microsoft.AspNetCore.Mvc;

using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.HttpResults;
using Microsoft.AspNetCore.Http.HttpResults;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

using System.Text.Json.Serialization.Metadata;

using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/feldsteuerung")]
public sealed class FeldsteuerungController : ReadUpdateController<Feldsteuerung, FeldsteuerungDTO>
{
    /// <summary>
    /// Held with its specific interface so the actions can reach the field-control queries; it is
    /// the same instance passed to the base constructor.
    /// </summary>
    private readonly IFeldsteuerungManager _manager;
    public FeldsteuerungController(IApiEnvironment apiEnv, IFeldsteuerungManager manager) : base(apiEnv, manager, BerechtigungsobjektId.Dashboard, BerechtigungsobjektId.DatenfelderBearbeiten)
    {
        _manager = manager;
    }

    protected override JsonTypeInfo<FeldsteuerungDTO> TypeInfoSingleResult => SerializerContext.FeldsteuerungDTO;
    protected override JsonTypeInfo<PagedResult<FeldsteuerungDTO>> TypeInfoPagedResult => SerializerContext.PagedResultFeldsteuerungDTO;
    protected override JsonTypeInfo<List<FeldsteuerungDTO>> TypeInfoListResult => SerializerContext.ListFeldsteuerungDTO;

    [HttpGet("getByObjektId")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
    public async Task<Results<JsonOkResult<List<FeldsteuerungDTO>>, ForbidHttpResult>> GetFelderToObjektId(long objektId)
    {
        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdAnzeigen))
        {
            return TypedResults.Forbid();
        }
        // The cast to FeldsteuerungObjektId accepts any long, including values that have no named
        // enum member.
        List<FeldsteuerungDTO> result = await _manager.GetFelderToObjektIdAsync((FeldsteuerungObjektId)objektId);

        return TypedResults.Ok(result, TypeInfoListResult);
    }

    [HttpGet("getByObjektIdAndFeldId")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
    public Results<JsonOkResult<FeldsteuerungDTO>, ForbidHttpResult> GetByObjektIdAndFeldId(long objektId, long feldId)
    {
        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdAnzeigen))
        {
            return TypedResults.Forbid();
        }
        var result = _manager.GetByObjektIdAndFeldId((FeldsteuerungObjektId)objektId, feldId);
        
        // A missing object/field combination is signalled by throwing ObjectNotFound, not by a
        // typed result.
        if(result == null)
            throw new ObjectNotFound();
        
        return TypedResults.Ok(result, TypeInfoSingleResult);
    }

    [HttpGet(Order = 1)]
    public Results<JsonOkResult<PagedResult<FeldsteuerungDTO>>, ForbidHttpResult> GetItems([FromQuery(Name = "objektIds")] List<long> objektIds, string? sortBy, string? sort = null, int page = 0, int pageSize = 0)
    {
        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdAnzeigen))
        {
            return TypedResults.Forbid();
        }
        // Each query id is cast to the enum, a missing sortBy becomes an empty string and sort is
        // converted by ToSortType; for example ?objektIds=3&objektIds=5&page=1 gives the list [3,
        // 5] with pageSize left at 0.
        PagedResult<FeldsteuerungDTO> result = _manager.GetItems(page, pageSize, objektIds.Select(i => (FeldsteuerungObjektId)i).ToList(), sortBy ?? "", sort.ToSortType(), true);

        return TypedResults.Ok(result, TypeInfoPagedResult);
    }

    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
    public override async Task<Results<NoContent, ForbidHttpResult, NotFound>> Put(long id, [FromBody] FeldsteuerungDTO entity)
    {
        // The null check runs before the permission check, so an empty body throws ObjectIsNull
        // even for callers without edit rights.
        if (entity == null)
        {
            throw new ObjectIsNull();
        }
        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdBearbeiten))
        {
            return TypedResults.Forbid();
        }
        
        Feldsteuerung dbEntity = await _manager.GetByIdExternalAsync(id) ?? throw new ObjectNotFound();
        
        // Copying ObjektId and FeldId from the stored record means values sent in the body for
        // these two fields are ignored; only the other fields reach base.Put.
        entity.ObjektId = dbEntity.ObjektId;
        entity.FeldId = dbEntity.FeldId;
        
        return await base.Put(id, entity);
    }
}
