/*
 * Returns the person-import connections listed by the external-interfaces manager as one JSON
 * PagedResult. The route is checked against the LDAP and Entra ID connection view permissions.
 * Client paging is replaced, so the whole list comes back in a single response.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using blueControlAPI.Helper.HttpResults;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Controller für Externe Schnittstellen.
/// </summary>
/// <param name="apiEnvironment"></param>
/// <param name="externalInterfacesManager"></param>
[ApiController]
[Route("api/externalInterfaces")]
public sealed class ExternalInterfacesController(IApiEnvironment apiEnvironment, IExternalInterfacesManager externalInterfacesManager) : FrontendControllerBase(apiEnvironment)
{
    private IExternalInterfacesManager _externalInterfacesManager = externalInterfacesManager;
    
    /// <summary>
    /// Liefert eine Liste aller vorhanden LDAP Verbindungen und blueCard Personenbuch für den Personenimport
    /// </summary>
    /// <param name="queryParameters">Die sortierung </param>
    /// <returns>Liste</returns>
    [HttpGet("personImport")]
    [CheckBerechtigung(
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.LdapVerbindungAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdVerbindungAnzeigen)]
    public async Task<JsonOkResult<PagedResult<PersonenImportVerbindungDTO>>> GetPersonImportConnectionsAsync(
        [FromQuery] FindPagingQueryParameters queryParameters)
    {
        // Page size 0 overrides any client value, in line with the summary's promise of all
        // connections. The sorting and search values from the query are still passed on.
        queryParameters.PageSize = 0;
        var selectVerbindungen = await _externalInterfacesManager.GetPersonImportConnectionsAsync(queryParameters);
        var verbindungenPage = selectVerbindungen;
        // The response is written with the PagedResultPersonenImportVerbindungDTO type info, which
        // has to match the manager's result type.
        return TypedResultsMethods.Ok(verbindungenPage, SerializerContext.PagedResultPersonenImportVerbindungDTO);
    }
}
