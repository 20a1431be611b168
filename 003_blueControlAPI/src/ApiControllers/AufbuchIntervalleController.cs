/*
 * Serves REST endpoints under api/aufbuchintervalle for AufbuchIntervall records, built on the
 * generic CRUDController base. The list, read, create, update and delete actions each carry a
 * licence attribute for the Advanced base licence and a permission attribute for their operation.
 * These are the same four virtual-network settings permission objects that are handed to the base
 * constructor. Most work goes through the injected IAufbuchIntervalleManager. Delete first
 * resolves the entity through the base DataManager, and the name check queries its EntityDbSet
 * directly. Responses are serialized with the JsonTypeInfo entries from SerializerContext.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/aufbuchintervalle")]
public sealed class AufbuchIntervalleController : CRUDController<AufbuchIntervall, AufbuchIntervallDTO>
{
    /// <summary>
    /// The manager is kept with its specific interface type because GetItems, GetByIdDtoAsync and
    /// the update, add and delete overloads used here are called on it rather than on the base
    /// DataManager.
    /// </summary>
    private readonly IAufbuchIntervalleManager _manager;

    /// <summary>
    /// The four permission ids go to the base in the order add, view, edit, delete.
    /// </summary>
    public AufbuchIntervalleController(IApiEnvironment apiEnvironment, IAufbuchIntervalleManager manager)
        : base(apiEnvironment, manager,
            BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenVirtuellesNetzHinzufuegen,
            BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenVirtuellesNetzAnzeigen,
            BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenVirtuellesNetzBearbeiten,
            BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenVirtuellesNetzLoeschen)
    {
        _manager = manager;
    }

    /// <summary>
    /// These overrides supply the JSON metadata that the base and the actions below pass to
    /// TypedResults, so results serialize through SerializerContext.
    /// </summary>
    protected override JsonTypeInfo<AufbuchIntervallDTO> TypeInfoSingleResult => SerializerContext.AufbuchIntervallDTO;
    protected override JsonTypeInfo<PagedResult<AufbuchIntervallDTO>> TypeInfoPagedResult => SerializerContext.PagedResultAufbuchIntervallDTO;
    protected override JsonTypeInfo<List<AufbuchIntervallDTO>> TypeInfoListResult => SerializerContext.ListAufbuchIntervallDTO;

    /// <summary>
    /// This is a new action, not an override; it binds its filter, sort and paging options from the
    /// query string into ListQueryParameters and returns the manager's page synchronously.
    /// </summary>
    [HttpGet(Order = 1)]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenVirtuellesNetzAnzeigen)]
    public JsonOkResult<PagedResult<AufbuchIntervallDTO>> GetItems([FromQuery] AufbuchIntervallDTO.ListQueryParameters queryParameters)
    {
        PagedResult<AufbuchIntervallDTO> result = _manager.GetItems(queryParameters);
        return TypedResults.Ok(result, TypeInfoPagedResult);
    }

    [HttpGet("{id}")]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenVirtuellesNetzAnzeigen)]
    [ProducesResponseType<StandardErrorDto>(404)]
    public override async Task<Results<JsonOkResult<AufbuchIntervallDTO>, ForbidHttpResult>> GetById(long id)
    {
        // A missing record comes back as null and is turned into an ObjectIsNull exception here
        // instead of a NotFound result.
        var result = await _manager.GetByIdDtoAsync(id);
        var dto = result ?? throw new ObjectIsNull();
        return TypedResults.Ok(dto, TypeInfoSingleResult);
    }

    [HttpPut("{id}", Order = 11)]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenVirtuellesNetzBearbeiten)]
    [ProducesResponseType<StandardErrorDto>(400)]
    [ProducesResponseType<StandardErrorDto>(404)]
    public override async Task<Results<NoContent, ForbidHttpResult, NotFound>> Put(long id, [FromBody] AufbuchIntervallDTO entity)
    {
        // The route id overwrites any Id sent in the body, so for PUT /5 with a body Id of 9 the
        // record updated and the DTO passed on both carry 5.
        entity.Id = id;
        await _manager
            .UpdateAsync(id, entity, true, ApiEnvironment.GetUserPrincipal(), true);
        return TypedResults.NoContent();
    }

    [HttpPost(Order = 11)]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenVirtuellesNetzHinzufuegen)]
    [ProducesResponseType<StandardErrorDto>(400)]
    [ProducesResponseType<StandardErrorDto>(404)]
    public override async Task<Results<JsonCreatedResult<AufbuchIntervallDTO>, BadRequest, ForbidHttpResult>> Post(
        [FromBody] AufbuchIntervallDTO entityDto)
    {
        // The null check runs before the manager call, so an empty body raises ObjectIsNull
        // instead of reaching AddAsync.
        if (entityDto == null)
        {
            throw new ObjectIsNull();
        }

        var result = await _manager
            .AddAsync(entityDto, ApiEnvironment.GetUserPrincipal(), true);
        // The Location header points at GetById with the new record's Id. The body is the
        // manager's result mapped into an AufbuchIntervallDTO through ApiEnvironment.Mapper.
        return TypedResults.Created(
            Url.Action(nameof(GetById), new { result.Id }),
            ApiEnvironment.Mapper.Map<AufbuchIntervallDTO>(result),
            TypeInfoSingleResult);
    }

    [HttpDelete("{id}", Order = 11)]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenVirtuellesNetzLoeschen)]
    [ProducesResponseType<StandardErrorDto>(400)]
    [ProducesResponseType<StandardErrorDto>(404)]
    public override async Task<Results<NoContent, ForbidHttpResult>> Delete(long id)
    {
        // Delete needs the loaded entity rather than only the id, so an unknown id ends in
        // ObjectIsNull before anything is deleted.
        var e = await DataManager.GetByIdExternalAsync(id);
        if (e == null)
        {
            throw new ObjectIsNull();
        }

        // The deletion is recorded with the action type Geloescht along with the current user
        // principal.
        await _manager.DeleteAsync(e, ApiEnvironment.GetUserPrincipal(), AktionsTyp.Geloescht, true);
        return TypedResults.NoContent();
    }

    /// <summary>
    /// Prüft, ob die angegebene Bezeichnung für einen Aufbuchintervall bereits existiert.
    /// </summary>
    /// <remarks>Dienst verwenden, um Aufbuchintervallbezeichnungen zu prüfen und zu validieren.</remarks>
    /// <param name="query">Anfrage mit dem zu prüfenden Bezeichnung-Wert.</param>
    /// <param name="cancellationToken">Token zum Abbrechen.</param>
    /// <returns>Ergebnis mit Angabe, ob die Bezeichnung bereits verwendet wird.</returns>
    /// <response code="200">Die Prüfung war erfolgreich. Das Feld IsInUse im Ergebnis zeigt an, ob die Bezeichnung bereits existiert.</response>
    [HttpPost("exists/Bezeichnung")]
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenVirtuellesNetzAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(
        UniqueCheckRequestDTO<string> query, System.Threading.CancellationToken cancellationToken)
    {
        // This looks for any row whose Bezeichnung equals the queried value exactly and yields an
        // optional id. FromOptional then turns that into the IsInUse answer together with the
        // echoed value.
        OptionalResult<long?> exists = await DataManager.EntityDbSet.GetIdWithFilterAsync(
            e => e.Bezeichnung == query.QueriedValue,
            cancellationToken: cancellationToken);
        return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, exists), SerializerContext.UniqueCheckResultDTOString);
    }
}
