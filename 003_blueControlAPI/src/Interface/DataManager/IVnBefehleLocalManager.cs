/*
 * Data manager for VnBefehlLocal commands, built on the generic base manager and Mandant
 * filtering. Transaktion collections enter two ways: through size calculation, or through creation
 * of linked local commands that are valid until a given time. Device responses and per-transponder
 * responses are stored back. Commands are marked through AlsUebertragenMarkierenAsync and
 * AlsAufgebuchtMarkierenAsync for an identmedium pair. Old commands are purged by date, and a
 * component's commands by Tuerkomponente id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.WhComm.Common;
using static blueControlAPI.WhComm.Events.TapEvents.Types;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager
{
    public interface IVnBefehleLocalManager : IBaseDataManager<VnBefehlLocal, VnBefehlLocalDTO>,
        IMandantFilteredDataManager<VnBefehlLocal>
    {

        Task<PagedResult<VnBefehlLocalDTO>> GetItemsAsync(VnBefehlLocalDTO.ListQueryParameters queryParameters);

        Task<PagedResult<VnBefehlLocalIdentmediumDTO>> GetIdentmedienItemsAsync(long id,
            VnBefehlLocalIdentmediumDTO.ListQueryParameters queryParameters);

        /// <summary>
        /// Yields DTOs for the given transactions rather than stored entities.
        /// </summary>
        Task<List<VnBefehlLocalDTO>> CalculateLocalVnCommandSizesAsync(IReadOnlyCollection<Transaktion> transactions);

        /// <summary>
        /// withTransaction defaults to true; a caller that already holds a transaction can pass
        /// false.
        /// </summary>
        Task<List<VnBefehlLocal>> CreateLinkedLocalVnCommandsAsync(IReadOnlyCollection<Transaktion> transactions,
            System.DateTime validUntil,
            IBlueControlPrincipal principal,
            bool withTransaction = true);

        /// <summary>
        /// Returns the Tuerkomponente that the stored response relates to.
        /// </summary>
        Task<Tuerkomponente> StoreResponseAsync(RVnTransactLocal vnResponse);
        /// <summary>
        /// Each tuple pairs one local response with its VnBefehlLocal and its identmedium entry,
        /// all for the single Schliessmedium passed first.
        /// </summary>
        Task StoreTransponderResponsesAsync(Schliessmedium identmedium, IReadOnlyCollection<(LocalRVnTransaction localRVnTransaction, VnBefehlLocal vnBefehl, VnBefehlLocalIdentmedium vnBefehlLocalIdentmedium)> responses);
        /// <summary>
        /// deleteDate is the cutoff, and the result is a long.
        /// </summary>
        Task<long> DeleteOlderThanAsync(System.DateTime deleteDate);
        public Task<long> DeleteForTuerkomponenteAsync(long tuerkomponenteId);

        Task<List<VnBefehlLocalDTO>> GetByIdsDtoAsync(IReadOnlyCollection<long> ids);
        Task<VnBefehlLocalMitAenderungStatusDTO> GetByIdWithStatusDtoAsync(long id);
        /// <summary>
        /// The ids come as a HashSet, so duplicate transaction ids are already collapsed before the
        /// call.
        /// </summary>
        Task AlsUebertragenMarkierenAsync(HashSet<uint> transactionIds, long identmediumId,  long identmediumAId, IBlueControlPrincipal principal);
        Task AlsAufgebuchtMarkierenAsync(HashSet<uint> transactionIds, long identmediumId, long identmediumAId, System.DateTime bookUpTime,  IBlueControlPrincipal principal);
        /// <summary>
        /// Overload without a transaction id set: it takes only the identmedium pair, the booking
        /// time and the principal.
        /// </summary>
        Task AlsAufgebuchtMarkierenAsync(long identmediumId, long identmediumAId, System.DateTime bookUpTime,  IBlueControlPrincipal principal);

    }
}
