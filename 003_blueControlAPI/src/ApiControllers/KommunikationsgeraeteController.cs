/*
 * Exposes communication devices over REST on top of the generic CRUDController, handing the actual
 * work to IKommunikationsgeraeteManager and serializing responses with source-generated
 * JsonTypeInfo from SerializerContext. Every data action except the Bezeichnung check first asks
 * IAnlagenInfo whether a basic license is active and answers 403 if so. The inherited Post and
 * GetItems are hidden from routing and replaced: devices are created from connection parameters
 * via the add endpoint, and listed through GetItemsAsync with a bound query object.
 */
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/kommunikationsgeraete")]
public sealed class KommunikationsgeraeteController : CRUDController<Kommunikationsgeraet, KommunikationsgeraetDTO>
{
    /// <summary>
    /// Licence source consulted at the start of every device action except the Bezeichnung
    /// existence check.
    /// </summary>
    IAnlagenInfo _anlagenInfo;
    /// <summary>
    /// Kept as the specific interface so device-specific calls such as AddKommunikationsgeraet and
    /// UpdateKommunikationsgeraetAsync are available alongside what the base class receives.
    /// </summary>
    private readonly IKommunikationsgeraeteManager _manager;

    /// <summary>
    /// Passes four permission ids to the base: three are GeraeteBearbeiten and one is
    /// GeraeteAnzeigen; which slot governs which operation is defined by the base constructor.
    /// </summary>
    public KommunikationsgeraeteController(IApiEnvironment apiEnvironment, IKommunikationsgeraeteManager manager, IAnlagenInfo anlagenInfo) : base(apiEnvironment, manager, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeraeteBearbeiten, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeraeteAnzeigen, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeraeteBearbeiten, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeraeteBearbeiten)
    {
        _anlagenInfo = anlagenInfo;
        _manager = manager;
    }

    /// <summary>
    /// These type infos let the base class and this controller serialize DTOs without reflection;
    /// each result shape needs its own entry.
    /// </summary>
    protected override JsonTypeInfo<KommunikationsgeraetDTO> TypeInfoSingleResult => SerializerContext.KommunikationsgeraetDTO;
    protected override JsonTypeInfo<PagedResult<KommunikationsgeraetDTO>> TypeInfoPagedResult => SerializerContext.PagedResultKommunikationsgeraetDTO;
    protected override JsonTypeInfo<List<KommunikationsgeraetDTO>> TypeInfoListResult => SerializerContext.ListKommunikationsgeraetDTO;

    /// <summary>
    /// Legt ein neues Kommunikationsgerät aus einer Verbindungszeichenfolge an
    /// </summary>
    /// <response code="201">Das Objekt konnte erstellt werden</response>
    /// <response code="400">Ungültige Anfrage - die Validierung des Objekts im Request Body ist fehlgeschlagen</response>
    /// <response code="401">Nicht authorisiert - ungültiges Bearer-Token im Authorization Header</response>
    /// <response code="403">Unzureichende Berechtigung</response>
    [HttpPost("add")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeraeteBearbeiten)]
    public async Task<Results<JsonCreatedResult<KommunikationsgeraetDTO>, ForbidHttpResult>> AddKommunikationsgeraet([FromQuery] KommunikationsgeraetDTO.AddConnectionParams connectionParams)
    {
        // The licence check runs before the manager call, so under a basic licence no device is
        // created.
        if (await _anlagenInfo.IsBasicLizenzAsync())
        {
            return TypedResults.Forbid();
        }

        var result = await _manager.AddKommunikationsgeraet(connectionParams);
        // The Location header points at the GetById route for the new id, e.g. id 7 yields the URL
        // of GET api/kommunikationsgeraete/7.
        return TypedResults.Created(Url.Action(nameof(GetById), new { id = result.Id }), result, TypeInfoSingleResult);
    }

    /// <inheritdoc/>
    [NonAction]
    public override Task<Results<JsonCreatedResult<KommunikationsgeraetDTO>, BadRequest, ForbidHttpResult>> Post(KommunikationsgeraetDTO entity)
    {
        // NonAction keeps this override off the routing table; even a direct call returns Forbid,
        // so creation only happens through the add endpoint.
        return Task.FromResult<Results<JsonCreatedResult<KommunikationsgeraetDTO>, BadRequest, ForbidHttpResult>>(TypedResults.Forbid());
    }

    /// <inheritdoc/>
    [HttpPut("{id}")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeraeteBearbeiten)]
    public override async Task<Results<NoContent, ForbidHttpResult, NotFound>> Put(long id, [FromBody] KommunikationsgeraetDTO entity)
    {
        if (await _anlagenInfo.IsBasicLizenzAsync())
        {
            return TypedResults.Forbid();
        }

        // The route id overwrites any Id sent in the body, so the body cannot redirect the update
        // to another record.
        entity.Id = id;
        await _manager.UpdateKommunikationsgeraetAsync(entity);
        return TypedResults.NoContent();
    }

    /// <inheritdoc/>
    [NonAction]
    public override Task<Results<JsonOkResult<PagedResult<KommunikationsgeraetDTO>>, ForbidHttpResult>> GetItems(string? filterText, string sortBy, string? sort = null, int page = 0, int pageSize = 0)
    {
        // Hidden like Post; listing goes through GetItemsAsync, which takes its parameters as one
        // object bound from the query string.
        return Task.FromResult<Results<JsonOkResult<PagedResult<KommunikationsgeraetDTO>>, ForbidHttpResult>>(TypedResults.Forbid());
    }

    /// <summary>
    /// Carries no route template, so it serves plain GET on the controller route in place of the
    /// hidden GetItems.
    /// </summary>
    [HttpGet]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeraeteAnzeigen)]
    public async Task<Results<JsonOkResult<PagedResult<KommunikationsgeraetDTO>>, ForbidHttpResult>> GetItemsAsync([FromQuery] BaseDataListQueryParameters queryParameters)
    {
        if (await _anlagenInfo.IsBasicLizenzAsync())
        {
            return TypedResults.Forbid();
        }

        var result = await _manager.GetItemsAsync(queryParameters);
        return TypedResults.Ok(result, TypeInfoPagedResult);
    }

    /// <inheritdoc/>
    [HttpGet("{id}")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeraeteAnzeigen)]
    public override async Task<Results<JsonOkResult<KommunikationsgeraetDTO>, ForbidHttpResult>> GetById(long id)
    {
        if (await _anlagenInfo.IsBasicLizenzAsync())
        {
            return TypedResults.Forbid();
        }

        var result = await _manager.GetByIdDtoAsync(id);
       
        return TypedResults.Ok(result, TypeInfoSingleResult);
    }

    /// <inheritdoc/>
    [HttpDelete("{id}", Order = 11)]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeraeteBearbeiten)]
    [ProducesResponseType(typeof(StandardErrorDto), 400, "application/json")]
    [ProducesResponseType(typeof(StandardErrorDto), 404, "application/json")]
    public override async Task<Results<NoContent, ForbidHttpResult>> Delete(long id)
    {
        if (await _anlagenInfo.IsBasicLizenzAsync())
        {
            return TypedResults.Forbid();
        }

        // Loads the entity through the base class's data manager; a missing id throws ObjectIsNull
        // instead of returning a result, which is why the result type has no NotFound case.
        var entity = await DataManager.GetByIdExternalAsync(id);
        
        entity = entity ?? throw new ObjectIsNull();

        // The current user principal is passed along with the entity so the manager knows who
        // performs the delete.
        await _manager.DeleteAsync(entity, ApiEnvironment.GetUserPrincipal())!;
        return TypedResults.NoContent();
    }

    #region Exists Checks

    /// <summary>
    /// Überprüft, ob eine Bezeichnung bereits in der Datenbank verwendet wird
    /// </summary>
    /// <response code="200">Abfrage erfolgreich</response>
    /// <response code="401">Nicht authorisiert - ungültiges Bearer-Token im Authorization Header</response>
    /// <response code="403">Unzureichende Berechtigung</response>
    [HttpPost("exists/Bezeichnung")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeraeteAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
    {
        // No licence check here; the lookup matches Bezeichnung exactly and is narrowed by the
        // manager's mandant filter, yielding the id of a match or none, which FromOptional pairs
        // with the queried value.
        var result = await _manager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, _manager.GetMandantFilter(), cancellationToken);
        return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, result), SerializerContext.UniqueCheckResultDTOString);
    }
    
    #endregion
}
