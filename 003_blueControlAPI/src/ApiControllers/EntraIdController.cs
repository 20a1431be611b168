/*
 * Exposes HTTP endpoints for managing Entra ID connection records and for running actions against
 * them. Reads and writes go through the injected connection manager, which loads entities, maps
 * them to DTOs and saves changes with the current user principal. Actions such as connection
 * checks, detail queries, imports and user identifier changes are handed to the Entra ID worker
 * once the stored connection has been loaded. Permission and license-module attributes gate most
 * endpoints, and a few endpoints repeat those checks inside their own code.
 */
using AutoMapper;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// The class-level permission attribute sits alongside method-level attributes, some of which name
/// a different permission object, such as the ones for adding, editing, deleting or starting an
/// import.
/// </summary>
[ApiController]
[Route("api/entraId")]
[CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdVerbindungAnzeigen)]
public sealed class EntraIdController : FrontendControllerBase
{
    /// <summary>
    /// Runs the operations that talk to Entra ID. It only ever receives a connection that was
    /// loaded or built in this controller.
    /// </summary>
    private readonly IEntraIdWorker _entraIdWorker;
    /// <summary>
    /// Handles loading, paging, adding, updating and deleting connections, and exposes the entity
    /// set used for the uniqueness check.
    /// </summary>
    private readonly IEntraIdVerbindungenManager _entraIdVerbindungenManager;

    public EntraIdController(IApiEnvironment apiEnvironment, IEntraIdWorker entraIdWorker, IEntraIdVerbindungenManager entraIdVerbindungenManager) : base(
        apiEnvironment)
    {
        _entraIdWorker = entraIdWorker;
        _entraIdVerbindungenManager = entraIdVerbindungenManager;
    }

    [HttpGet("defaults")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdVerbindungAnzeigen)]
    [CheckLicenseModuleActive(LizenzDTO.Modulnummern.BlueConnect)]
    public JsonOkResult<EntraIdVerbindungDTO> GetDefaults()
    {
        // Builds an entity that is never saved, with empty tenant, client and secret values.
        // Mapping it returns a template DTO that carries whatever other defaults the entity and
        // the mapping supply.
        var defaultEntity = new EntraIdVerbindung
        {
            TenantId = "",
            ClientId = "",
            ClientSecret = ""
        };

        var dto = ApiEnvironment.Mapper.Map<EntraIdVerbindungDTO>(defaultEntity);
        return dto.Ok(SerializerContext.EntraIdVerbindungDTO);
    }

    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    [HttpGet("{id}")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdVerbindungAnzeigen)]
    public async Task<JsonOkResult<EntraIdVerbindungDTO>> GetByIdAsync(long id)
    {
        // A null result means no connection exists for this id, and the method throws rather than
        // returning an empty body.
        EntraIdVerbindungDTO? dto = await _entraIdVerbindungenManager.GetByIdDtoAsync(id);

        if (dto is null)
        {
            throw new ObjectIsNull();
        }

        return dto.Ok(SerializerContext.EntraIdVerbindungDTO);
    }

    [HttpGet]
    public async Task<JsonOkResult<PagedResult<EntraIdVerbindungDTO>>> GetItemsAsync(string? filterText, string? sortBy, string? sort = null, int page = 0, int pageSize = 0)
    {
        // Null sort and filter values become empty strings, and the sort string goes through
        // ToSortType. Page and pageSize default to 0 and are passed on unchanged for the manager
        // to interpret.
        PagedResult<EntraIdVerbindungDTO> dtos = await _entraIdVerbindungenManager.GetItemsAsync(page, pageSize, sortBy ?? "", sort.ToSortType(),
            filterText ?? "");
        return dtos.Ok(SerializerContext.PagedResultEntraIdVerbindungDTO);
    }

    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [HttpPost]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdVerbindungHinzufuegen)]
    [CheckLicenseModuleActive(LizenzDTO.Modulnummern.BlueConnect)]
    public async Task<Results<Created, BadRequest>> PostAsync([FromBody] EntraIdVerbindungDTO entity)
    {
        if (entity is null)
        {
            throw new ObjectIsNull();
        }

        EntraIdVerbindung? newEntity = await _entraIdVerbindungenManager.AddAsync(entity, ApiEnvironment.GetUserPrincipal());

        // A null from AddAsync means the add was refused, which gives a 400 with no body.
        // Otherwise the result is a 201 whose location is built from the new entity's Id.
        return newEntity is null ? TypedResults.BadRequest() : TypedResults.Created(Url.Action("GetById", new { Id = newEntity.Id }));
    }

    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    [HttpPut("{id}/connection")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdVerbindungBearbeiten)]
    [CheckLicenseModuleActive(LizenzDTO.Modulnummern.BlueConnect)]
    public async Task<NoContent> PutConnectionAsync(long id, [FromBody] EntraIdVerbindungBasicDTO entity)
    {
        if (entity is null)
        {
            throw new ObjectIsNull();
        }

        // This endpoint accepts the basic DTO instead of the full one, so a client can change the
        // connection data alone through the same UpdateAsync path as PutAsync.
        await _entraIdVerbindungenManager.UpdateAsync(id, entity, false, ApiEnvironment.GetUserPrincipal());

        return TypedResults.NoContent();
    }

    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    [HttpPut("{id}")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdVerbindungBearbeiten)]
    [CheckLicenseModuleActive(LizenzDTO.Modulnummern.BlueConnect)]
    public async Task<NoContent> PutAsync(long id, [FromBody] EntraIdVerbindungDTO entity)
    {
        if (entity is null)
        {
            throw new ObjectIsNull();
        }

        await _entraIdVerbindungenManager.UpdateAsync(id, entity, false, ApiEnvironment.GetUserPrincipal());

        return TypedResults.NoContent();
    }

    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    [HttpPut("{id}/active")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdVerbindungBearbeiten)]
    public async Task<Results<JsonOkResult<EntraIdVerbindungDTO>, JsonForbidResult<StandardErrorDto>>> PutActiveAsync(long id, bool active)
    {
        // The stored entity is loaded and then changed in place, so only Active differs from what
        // the database already holds.
        EntraIdVerbindung? entity = await _entraIdVerbindungenManager.GetByIdExternalAsync(id);

        if (entity is null)
        {
            throw new ObjectIsNull();
        }

        // Only activation checks the license. Deactivation always goes ahead, so a connection can
        // be switched off even without a valid module.
        if (active)
        {
            ILizenzenManager lizenzenManager = ApiEnvironment.ResolveService<ILizenzenManager>();
            LizenzDTO? licence = await lizenzenManager.GetLizenzByModulnummerAsync(LizenzDTO.Modulnummern.BlueConnect);

            // A missing license record yields a null Modulwert through the null-conditional access
            // and is treated like a zero value. For example, a Modulwert of 0 returns Forbid,
            // while 1 lets activation continue.
            if (licence?.Modulwert is null or <= 0)
            {
                LicenceWrongModulwert licenceWrongModulwertException =
                    new($"This requires an active {LizenzDTO.Modulnummern.BlueConnect}-module") { Data = { { "{BlueConnect}", $"{LizenzDTO.Modulnummern.BlueConnect}" } } };
                StandardErrorDto dto = new(licenceWrongModulwertException, ApiEnvironment.ResolveService<IStringLocalizer<L10n>>());

                return TypedResults.Forbid(dto, SerializerContext.StandardErrorDto);
            }
        }

        entity.Active = active;

        await _entraIdVerbindungenManager.UpdateAsync(id, entity, false, ApiEnvironment.GetUserPrincipal());
        // The DTO is read again after the update so the response reflects the saved state, not the
        // entity that was changed in memory.
        EntraIdVerbindungDTO? returnDto = await _entraIdVerbindungenManager.GetByIdDtoAsync(id);
        return returnDto.Ok(SerializerContext.EntraIdVerbindungDTO);
    }

    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    [HttpDelete("{id}", Order = 11)]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdVerbindungLoeschen)]
    public async Task<NoContent> DeleteAsync(long id)
    {
        // The entity is loaded first so that an unknown id throws before DeleteAsync runs, and so
        // that the manager receives the model instead of a bare id.
        EntraIdVerbindung? model = await _entraIdVerbindungenManager.GetByIdExternalAsync(id);

        if (model is null)
        {
            throw new ObjectIsNull();
        }

        await _entraIdVerbindungenManager.DeleteAsync(model, ApiEnvironment.GetUserPrincipal());

        return TypedResults.NoContent();
    }

    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [HttpPost("test")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdVerbindungBearbeiten)]
    [CheckLicenseModuleActive(LizenzDTO.Modulnummern.BlueConnect)]
    public async Task<JsonOkResult<string>> CheckConnectionAsync(long? id, EntraIdVerbindungBasicDTO temporaereEntraIdVerbindung)
    {
        // The connection data sent in the body takes precedence. The stored connection is loaded
        // only when the body's As conversion yields null. In that case a missing id, or an id with
        // no record, throws ObjectNotFound.
        IEntraIdVerbindung entraIdVerbindung = temporaereEntraIdVerbindung.As<IEntraIdVerbindung>() ??
                                               ((id.HasValue ? await _entraIdVerbindungenManager.GetByIdExternalAsync(id.Value) : null) ?? throw new ObjectNotFound());

        // The worker's string result is returned to the caller unchanged.
        string ergebnis = await _entraIdWorker.CheckConnectionAsync(entraIdVerbindung);
        return ergebnis.Ok(SerializerContext.String);
    }

    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [HttpPost("{id}/details")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdVerbindungAnzeigen)]
    [CheckLicenseModuleActive(LizenzDTO.Modulnummern.BlueConnect)]
    public async Task<JsonOkResult<EntraIdDetailsDTO>> GetDetailsAsync(long id, string? groupIdentifierAttribute = null)
    {
        EntraIdVerbindung entraIdVerbindung = await _entraIdVerbindungenManager.GetByIdExternalAsync(id) ?? throw new ObjectNotFound();
        // The optional groupIdentifierAttribute is passed through as given, including when it is
        // null.
        EntraIdDetailsDTO ergebnis = await _entraIdWorker.GetDetailsAsync(entraIdVerbindung, groupIdentifierAttribute);
        return ergebnis.Ok(SerializerContext.EntraIdDetailsDTO);
    }

    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [HttpPost("{id}/performImport")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdImportStarten)]
    [CheckLicenseModuleActive(LizenzDTO.Modulnummern.BlueConnect)]
    public async Task<NoContent> PerformImportAsync(long id)
    {
        EntraIdVerbindung entraIdVerbindung = await _entraIdVerbindungenManager.GetByIdExternalAsync(id) ?? throw new ObjectNotFound();
        // The import always runs against the stored connection, never against values from the
        // request. The 204 is returned only after the worker's task completes.
        await _entraIdWorker.PerformImportAsync(entraIdVerbindung);

        return TypedResults.NoContent();
    }

    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [HttpPost("{id}/performUserIdentifierChange")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdImportStarten)]
    [CheckLicenseModuleActive(LizenzDTO.Modulnummern.BlueConnect)]
    public async Task<NoContent> PerformUserIdentifierChangeAsync(long id, [FromQuery] string newUserIdentifierAttribute)
    {
        IBenutzergruppeBerechtigungenManager benutzergruppeManager = ApiEnvironment.ResolveService<IBenutzergruppeBerechtigungenManager>();
        // Beyond the import permission required by the attribute, the caller must also hold the
        // edit permission. The check runs before the connection is loaded, so an unauthorized
        // caller gets the authorization error even for an unknown id.
        bool berechtigt = await benutzergruppeManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdVerbindungBearbeiten);

        if (!berechtigt)
        {
            throw new UserHasNotTheAuthorization();
        }

        EntraIdVerbindung entraIdVerbindung = await _entraIdVerbindungenManager.GetByIdExternalAsync(id) ?? throw new ObjectNotFound();
        // The new attribute name comes straight from the query string and goes to the worker
        // without any check in this method.
        await _entraIdWorker.PerformUserIdentifierChangeAsync(entraIdVerbindung, newUserIdentifierAttribute);

        return TypedResults.NoContent();
    }

    [HttpPost("exists/Bezeichnung")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdVerbindungAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
    {
        // The lookup matches Bezeichnung exactly against the queried value and yields an optional
        // id. FromOptional turns this, together with the queried value, into the uniqueness
        // result, and the cancellation token is forwarded to the query.
        OptionalResult<long?> result = await _entraIdVerbindungenManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue,
            cancellationToken: cancellationToken);

        return UniqueCheckResultDTO.FromOptional(query.QueriedValue, result).Ok(SerializerContext.UniqueCheckResultDTOString);
    }
}
