/*
 * Contract for listing person-import connections as a paged result of PersonenImportVerbindungDTO,
 * driven by FindPagingQueryParameters.
 */
using blueControlAPI.ApiControllers;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Schnittstelle für die Klasse ExternalInterfacesManager
/// </summary>
public interface IExternalInterfacesManager
{
    Task<PagedResult<PersonenImportVerbindungDTO>> GetPersonImportConnectionsAsync(FindPagingQueryParameters queryParameters);
}
