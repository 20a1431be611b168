/*
 * Declares how TuerkomponentenAktion records are logged and listed as paged
 * TuerkomponentenAktionDTO results.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.DataManager;

public interface ITuerkomponentenAktionManager : IBaseDataManager<TuerkomponentenAktion, TuerkomponentenAktionDTO>
{
    /// <summary>
    /// Takes the Tuerkomponente entity itself, and the payload bytes are optional.
    /// </summary>
    Task LogAktionAsync(TuerkomponentenAktionDTO.Type type, Tuerkomponente tuerkomponente, DateTime actionDate, byte[] payload = null);
    /// <summary>
    /// Online overloads take only the Tuerkomponente id; the other two variants add either a
    /// principal with a transaction flag, or a Benutzer requester with a payload.
    /// </summary>
    Task LogOnlineAktionAsync(TuerkomponentenAktionDTO.Type type, long tuerkomponenteId, DateTime actionDate);
    Task LogOnlineAktionAsync(TuerkomponentenAktionDTO.Type type, long tuerkomponenteId, DateTime actionDate, IBlueControlPrincipal principal, bool withTransaction = true);
    Task LogOnlineAktionAsync(TuerkomponentenAktionDTO.Type type, long tuerkomponenteId, DateTime actionDate, Benutzer requester, byte[] payload = null);
    Task<PagedResult<TuerkomponentenAktionDTO>> ListAktionenAsync(TuerkomponentenAktionDTO.ListQueryParameters parameters);
}
