/*
 * Declares how VnBefehlGlobal commands are listed, created as virale Sperrung for a
 * Schliessmedium, and tracked. Paged reads cover the commands themselves and, per command id,
 * their Identmedien and responses. Responses are stored from whTapInterface messages or
 * transponder transactions. State changes are keyed by uint transaction ids or long ids:
 * transmitted, then booked up or booked down. Old entries are removed by date.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.WhComm.Common;
using whTapInterface = blueControlAPI.WhComm.Events.TapEvents.Types;

namespace blueControlAPI.Interface.DataManager;

public interface IVnBefehleGlobalManager : IBaseDataManager<VnBefehlGlobal, VnBefehlGlobalDTO>
{
    /// <summary>
    /// The same paged pattern is repeated below for a single command's Identmedien and responses.
    /// </summary>
    Task<PagedResult<VnBefehlGlobalDTO>> GetItemsAsync(
        VnBefehlGlobalDTO.ListQueryParameters queryParameters
    );
    
    Task<PagedResult<VnBefehlGlobalIdentmediumDTO>> GetIdentmedienItemsAsync(
        long id,
        VnBefehlGlobalIdentmediumDTO.ListQueryParameters queryParameters
    );

    Task<PagedResult<VnBefehlGlobalResponseDTO>> GetResponseItemsAsync(
        long id,
        VnBefehlGlobalResponseDTO.ListQueryParameters queryParameters
    );

    /// <summary>
    /// Returns a VnBefehlGlobal for the Schliessmedium; the transaction flag defaults to true.
    /// </summary>
    Task<VnBefehlGlobal> AddOrGetViraleSperrungAsync(Schliessmedium identmedium, DateTime validUntil,
        IBlueControlPrincipal principal, bool withTransaction = true);

    /// <summary>
    /// Looks up by an int whSchliessmediumId rather than a long entity id.
    /// </summary>
    Task<VnBefehlGlobal> GetViraleSperrungAsync(int whSchliessmediumId);

    Task<VnBefehlResult> StoreResponseAsync(
        whTapInterface.RVnTransactGlobalViral vnResponse
    );
    /// <summary>
    /// The Tuerkomponenten are keyed by uint, matched against the given ViralRVnTransaction
    /// responses.
    /// </summary>
    Task StoreTransponderResponsesAsync(Schliessmedium identmedium, IReadOnlyCollection<ViralRVnTransaction> vnResponses, Dictionary<uint, Tuerkomponente> tuerkomponenten);
    
    /// <summary>
    /// Marks by uint transaction ids.
    /// </summary>
    Task AlsUebertragenMarkierenAsync(HashSet<uint> transactionIds, IBlueControlPrincipal principal);

    /// <summary>
    /// The same uint ids as AlsUebertragenMarkierenAsync; bookDownOthers has no default and must
    /// always be passed.
    /// </summary>
    Task AlsAufgebuchtMarkierenAsync(
        HashSet<uint> transactionIds,
        long identmediumId,
        long identmediumAId,
        DateTime bookUpTime,
        IBlueControlPrincipal principal,
        bool bookDownOthers);

    /// <summary>
    /// Overload keyed by long ids instead of uint transaction ids.
    /// </summary>
    Task AlsAufgebuchtMarkierenAsync(
        HashSet<long> ids,
        long identmediumId,
        long identmediumAId,
        DateTime bookUpTime,
        IBlueControlPrincipal principal,
        bool bookDownOthers);

    /// <summary>
    /// Unlike the booking-up overloads, it takes no bookDownOthers flag.
    /// </summary>
    Task AlsAbgebuchtMarkierenAsync(
        HashSet<uint> transactionIds,
        long identmediumId,
        long identmediumAId,
        DateTime bookDownTime,
        IBlueControlPrincipal principal
    );

    /// <summary>
    /// Takes a cutoff date and returns a long.
    /// </summary>
    Task<long> DeleteOlderThanAsync(DateTime deleteDate);

    Task<VnBefehlGlobalMitAenderungStatusDTO> GetByIdWithStatusDtoAsync(long id);
    
    /// <summary>
    /// Determines whether any VN transaction exists which has only the virale Sperrung type set, and was not yet archived.
    /// </summary>
    /// <returns>True when any active virale Sperrung exists; otherwise, false.</returns>
    Task<bool> ExistsAnyActiveViralCommand();
}
