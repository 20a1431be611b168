/*
 * Declares the data-access contract for Datensatzsperre records, which are found and deleted by an
 * Objekt string plus one or more index ids. The single and batch lookups share an optional
 * exceptBenutzerId parameter that defaults to null.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.DataManager
{
    public interface IDatensatzsperrenManager : IBaseDataManager<Datensatzsperre, DatensatzsperreDTO>
    {
        public Task<Datensatzsperre?> GetByObjektAndIndexIdAsync(string objekt, long indexId, long? exceptBenutzerId = null);
        public Task<List<Datensatzsperre>> GetByObjektAndIndexIdsAsync(string objekt, IReadOnlyCollection<long> indexIds, long? exceptBenutzerId = null);
        /// <summary>
        /// Add and Delete take entities while Update takes DTOs, so batch updates start from DTO
        /// lists.
        /// </summary>
        public Task AddRangeAsync(List<Datensatzsperre> entityList, IBlueControlPrincipal principal);
        public Task UpdateRangeAsync(List<DatensatzsperreDTO> entityList, IBlueControlPrincipal principal);
        public Task DeleteRangeAsync(List<Datensatzsperre> entityList, IBlueControlPrincipal principal);
        /// <summary>
        /// benutzerId is nullable but has no default, so every caller must pass it, even when it is
        /// null.
        /// </summary>
        public Task DeleteByObjektAndIndexIdsAsync(string objekt, IReadOnlyCollection<long> indexIds, long? benutzerId, IBlueControlPrincipal principal);

        /// <summary>
        /// Takes no principal, unlike the other write methods here.
        /// </summary>
        public Task DeleteAllSperrenAsync();
    }
}
