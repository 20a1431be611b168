/*
 * Manages middleware access entries through the generic CRUD base, which is given add, view, edit
 * and delete permission ids. Creation goes through PostAsync instead of the base Post, because the
 * manager hands back a token that is returned once in the response DTO. The controller also
 * regenerates tokens, switches entries active or inactive, and checks whether a name is already in
 * use. Every write action here, including the inherited Put and PutBulk, also requires the
 * BlueConnect license module.
 */
using blueControlAPI.Datamodell.DbModell;
using Microsoft.AspNetCore.Mvc;
using System.Net;
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId;
using static blueControlAPI.Datamodell.DTO.LizenzDTO;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/middleware/zugaenge")]
public sealed class MiddlewareZugangController : CRUDController<MiddlewareZugang, MiddlewareZugangDTO>
{
    /// <summary>
    /// This typed reference is kept for token, activation and name-check calls that the base class
    /// does not offer.
    /// </summary>
    private readonly IMiddlewareZugangManager _middlewareZugangManager;

    public MiddlewareZugangController(IApiEnvironment apiEnvironment, IMiddlewareZugangManager middlewareZugangManager)
        : base(apiEnvironment, middlewareZugangManager, MiddlewareZugangHinzufuegen, MiddlewareZugangAnzeigen,
            MiddlewareZugangBearbeiten,
            MiddlewareZugangLoeschen)
    {
        _middlewareZugangManager = middlewareZugangManager;
    }

    /// <summary>
    /// These source-generated JSON type infos serialize single, paged and list results of this DTO.
    /// </summary>
    protected override JsonTypeInfo<MiddlewareZugangDTO> TypeInfoSingleResult => SerializerContext.MiddlewareZugangDTO;
    protected override JsonTypeInfo<PagedResult<MiddlewareZugangDTO>> TypeInfoPagedResult => SerializerContext.PagedResultMiddlewareZugangDTO;

    protected override JsonTypeInfo<List<MiddlewareZugangDTO>> TypeInfoListResult =>
        SerializerContext.ListMiddlewareZugangDTO;

    /// <summary>
    /// Diese Aktion ist nicht verfügbar
    /// Bitte <see cref="PostAsync"/> aufrufen
    /// </summary>
    [NonAction]
    public override Task<Results<JsonCreatedResult<MiddlewareZugangDTO>, BadRequest, ForbidHttpResult>>
        Post(
            [FromBody] MiddlewareZugangDTO entity) => Task.FromResult<Results<JsonCreatedResult<MiddlewareZugangDTO>, BadRequest, ForbidHttpResult>>(
            TypedResults.Forbid());

    /// <summary>
    /// An explicit POST on the controller route replaces the base Post, which is marked NonAction
    /// and returns Forbid if called directly.
    /// </summary>
    [HttpPost(Order = 10)]
    [ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.BadRequest, "application/json")]
    [CheckBerechtigung(MiddlewareZugangHinzufuegen)]
    [CheckLicenseModuleActive(Modulnummern.BlueConnect)]
    public async Task<Results<JsonCreatedResult<MiddlewareZugangWithTokenDTO>, BadRequest, ForbidHttpResult>>
        PostAsync([FromBody] MiddlewareZugangDTO entity)
    {
        // A missing body throws ObjectIsNull rather than returning BadRequest.
        if (entity == null)
        {
            throw new ObjectIsNull();
        }

        var main = ApiEnvironment.Mapper.Map<MiddlewareZugang>(entity);
        var token = await _middlewareZugangManager.AddAsync(main, ApiEnvironment.GetUserPrincipal(), true);
        // The DTO is mapped from main after AddAsync, so it reflects whatever the add wrote into
        // the entity.
        var dto = ApiEnvironment.Mapper.Map<MiddlewareZugangWithTokenDTO>(main);
        if (dto == null)
        {
            return TypedResults.BadRequest();
        }
        // The token comes from AddAsync rather than the mapper and is set on the DTO by hand.
        dto.Token = token;
        // The Location header points to GetById with the new entry's id.
        return TypedResults.Created(Url.Action(nameof(GetById), new { id = dto.Id }), dto, SerializerContext.MiddlewareZugangWithTokenDTO);
    }

    [HttpPut("changeToken/{id}")]
    [ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.BadRequest, "application/json")]
    [ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.NotFound, "application/json")]
    [CheckBerechtigung(MiddlewareZugangBearbeiten)]
    [CheckLicenseModuleActive(Modulnummern.BlueConnect)]
    public async Task<JsonOkResult<MiddlewareZugangWithTokenDTO>> ChangeToken(long id)
    {
        var result = await _middlewareZugangManager.ChangeTokenAsync(id);
        return TypedResults.Ok(result, SerializerContext.MiddlewareZugangWithTokenDTO);
    }

    [HttpPut("{id}/active")]
    [ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.BadRequest, "application/json")]
    [ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.NotFound, "application/json")]
    [CheckBerechtigung(MiddlewareZugangBearbeiten)]
    [CheckLicenseModuleActive(Modulnummern.BlueConnect)]
    public async Task<JsonOkResult<MiddlewareZugangDTO>> PutActiveAsync(long id, bool active)
    {
        // An unknown id throws ObjectIsNull instead of returning NotFound.
        var entity = await _middlewareZugangManager.GetByIdExternalAsync(id) ?? throw new ObjectIsNull();
        // The linked user is loaded and checked only when activating, so an entry can always be
        // deactivated, even when its user is locked.
        if (active)
        {
            await ApiEnvironment.DbContext.EnsureReferenceLoadedAsync<MiddlewareZugang, Benutzer>(entity, mz => mz.Benutzer);
            if (entity.Benutzer.Gesperrt)
            {
                throw new UserIsLocked();
            }
        }

        entity.Aktiv = active;

        await _middlewareZugangManager.UpdateAsync(id, entity, false, ApiEnvironment.GetUserPrincipal(), true);
        // The DTO is read again after the update, so the response shows the stored state rather
        // than the modified entity.
        var dto = await _middlewareZugangManager.GetByIdDtoAsync(id);
        return TypedResults.Ok<MiddlewareZugangDTO>(dto, TypeInfoSingleResult);
    }

    /// <summary>
    /// Put and PutBulk are overridden only to add the license check, and both delegate to the base.
    /// </summary>
    [CheckLicenseModuleActive(Modulnummern.BlueConnect)]
    public override Task<Results<NoContent, ForbidHttpResult, NotFound>> Put(long id,
        MiddlewareZugangDTO entity) => base.Put(id, entity);

    [CheckLicenseModuleActive(Modulnummern.BlueConnect)]
    public override Task<NoContent> PutBulk(IEnumerable<MiddlewareZugangDTO> dtoList) => base.PutBulk(dtoList);

    [HttpPost("exists/Name")]
    [CheckBerechtigung(MiddlewareZugangAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsNameInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
    {
        // Only the id of an entry whose Name equals the queried value is looked up, within the
        // manager's tenant filter; FromOptional turns a found or missing id into the check result.
        var optResult = await _middlewareZugangManager.EntityDbSet.GetIdWithFilterAsync(e => e.Name == query.QueriedValue, _middlewareZugangManager.GetMandantFilter(), cancellationToken);
        return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, optResult), SerializerContext.UniqueCheckResultDTOString);
    }
}
