namespace blueControlAPI.Interface.Worker;

using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using System.Threading.Tasks;

/// <summary>
/// Interface für den OnlineKomponentenSystemstatusWorker, welche die Präsentationsschicht vom Datenzugriff entkoppelt und
/// Unit-Tests ermöglicht.
/// </summary>
public interface IOnlineKomponentenSystemstatusWorker {
    /// <summary>
    /// The query parameters decide paging and filtering; the result holds one page and not the full
    /// set.
    /// </summary>
    Task<PagedResult<SystemstatusOnlineKomponentenDTO>> GetOnlineKomponentenStatusAsync(SystemstatusOnlineKomponentenDTO.ListQueryParameters queryParameters);
}
