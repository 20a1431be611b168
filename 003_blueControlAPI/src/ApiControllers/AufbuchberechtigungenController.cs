/*
 * Serves REST endpoints under api/aufbuchberechtigung for Aufbuchberechtigung records on top of
 * the three-type CRUDController base, which also takes a set DTO. The Advanced licence attribute
 * sits on the class, so it covers every action rather than being repeated per method. The base's
 * text-filter listing is withdrawn from routing and replaced by an action that takes typed query
 * parameters and delegates to the injected manager. A name-uniqueness check queries the base
 * DataManager's EntityDbSet directly.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;
using blueControlAPI.Interface.DataManager;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Controller for booking permissions, gated as a whole on the Advanced licence.
/// </summary>
[ApiController]
[Route("api/aufbuchberechtigung")]
[CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
public sealed class AufbuchberechtigungenController(IApiEnvironment apiEnv, IAufbuchberechtigungenManager manager) : CRUDController<Aufbuchberechtigung, AufbuchberechtigungDTO, AufbuchberechtigungSetDTO>(
    apiEnv, manager, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenVirtuellesNetzHinzufuegen, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenVirtuellesNetzAnzeigen,
    BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenVirtuellesNetzBearbeiten, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenVirtuellesNetzLoeschen
    )
{
    /// <summary>
    /// The field holds the primary-constructor manager with its specific interface type, which
    /// GetItemsAsync needs.
    /// </summary>
    private IAufbuchberechtigungenManager _manager = manager;

    protected override JsonTypeInfo<AufbuchberechtigungDTO> TypeInfoSingleResult => SerializerContext.AufbuchberechtigungDTO;
    protected override JsonTypeInfo<PagedResult<AufbuchberechtigungDTO>> TypeInfoPagedResult => SerializerContext.PagedResultAufbuchberechtigungDTO;
    protected override JsonTypeInfo<List<AufbuchberechtigungDTO>> TypeInfoListResult => SerializerContext.ListAufbuchberechtigungDTO;

    /// <summary>
    /// NonAction removes the inherited filter-text listing from routing, so GET on this route
    /// reaches only GetItemsAsync. A direct call to this override just returns Forbid without
    /// querying anything.
    /// </summary>
    [NonAction]
    public override Task<Results<JsonOkResult<PagedResult<AufbuchberechtigungDTO>>, ForbidHttpResult>> GetItems(string filterText, string sortBy, string sort = null, int page = 0, int pageSize = 0)
        => Task.FromResult<Results<JsonOkResult<PagedResult<AufbuchberechtigungDTO>>, ForbidHttpResult>>(TypedResults.Forbid());

    /// <summary>
    /// Order 1 matches the list action of the other controllers, and ListQueryParameters binds
    /// every list option from the query string.
    /// </summary>
    [HttpGet(Order = 1)]
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenVirtuellesNetzAnzeigen)]
    public async Task<JsonOkResult<PagedResult<AufbuchberechtigungDTO>>> GetItemsAsync([FromQuery] AufbuchberechtigungDTO.ListQueryParameters queryParameters)
    {
        // Filtering, sorting and paging are done entirely by the manager, and the page is
        // serialized with the same metadata as TypeInfoPagedResult.
        PagedResult<AufbuchberechtigungDTO> result = await _manager.GetItemsAsync(queryParameters);
        return TypedResults.Ok(result, SerializerContext.PagedResultAufbuchberechtigungDTO);
    }

    /// <summary>
    /// Prüft, ob die angegebene Bezeichnung für eine Aufbuchberechtigung bereits existiert.
    /// </summary>
    /// <remarks>Dienst verwenden, um Aufbuchberechtigungenbezeichnungen zu prüfen und zu validieren.</remarks>
    /// <param name="query">Anfrage mit dem zu prüfenden Bezeichnung-Wert.</param>
    /// <param name="cancellationToken">Token zum Abbrechen.</param>
    /// <returns>Ergebnis mit Angabe, ob die Bezeichnung bereits verwendet wird.</returns>
    /// <response code="200">Die Prüfung war erfolgreich. Das Feld IsInUse im Ergebnis zeigt an, ob die Bezeichnung bereits existiert.</response>
    [HttpPost("exists/Bezeichnung")]
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenVirtuellesNetzAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(
        UniqueCheckRequestDTO<string> query, System.Threading.CancellationToken cancellationToken)
    {
        // The match is an exact equality on Bezeichnung. For example, if a row named "Lager"
        // exists, a query for "Lager" yields its id and IsInUse becomes true. A query for "lager"
        // is decided by the database's comparison rules, not by this code.
        OptionalResult<long?> exists = await DataManager.EntityDbSet.GetIdWithFilterAsync(
            e => e.Bezeichnung == query.QueriedValue,
            cancellationToken: cancellationToken);
        // The response echoes the queried value next to the result, so a client can match the
        // answer to the name it sent.
        return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, exists), SerializerContext.UniqueCheckResultDTOString);
    }
}
