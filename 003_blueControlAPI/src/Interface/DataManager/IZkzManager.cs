/*
 * Data manager for Zkz entities, with Mandant filtering, and also an ILanbenexResolver for
 * LANBENEX usage. Besides CRUD it finds a Zkz by id or LanbeNex. It derives time data from a Zkz:
 * day changings, DST intervals, region, time zone and time profiles. It synchronizes in both
 * directions between the database and the Zkz, and handles main-module replacement and service
 * mode, each tied to a principal.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.WhComm.Common;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager
{
    public interface IZkzManager : IBaseDataManager<Zkz, ZkzDTO>, IMandantFilteredDataManager<Zkz>,
        ILanbenexResolver
    {
        /// <summary>
        /// Interface constant, readable as IZkzManager.DefaultProduktname without an instance.
        /// </summary>
        const string DefaultProduktname = "BE ZKZ";

        Task<bool> ExistsByIdAsync(long id);
        /// <summary>
        /// includeConfigBackup lets a caller choose whether the config backup is loaded with the
        /// entity.
        /// </summary>
        Task<Zkz> GetByIdAsync(long id, bool includeConfigBackup);

        Task<ZkzDTO> AddAsync(ZkzAddDTO zkzAddDto, IBlueControlPrincipal principal, bool withTransaction = true);

        Task<IReadOnlySet<long>> GetActiveZkzIdsAsync();
        Task<Dictionary<int, Aktor>> GetAktorenAsync(long zkzId);

        Task<Zkz> GetByLanbeNexAsync(uint lanbeNex);

        string GetDefaultBezeichnung();

        /// <summary>
        /// numberOfYears and listSize are both passed by the caller.
        /// </summary>
        Task<List<DayChanging>> GetDayChangingsAsync(Zkz entity, int numberOfYears, int listSize);

        Task<List<DstInterval>> GetDstIntervalsAsync(Zkz entity);

        Task<long> GetRelatedRegionIdAsync(Zkz entity);

        Task<System.TimeZoneInfo> GetRelatedTimeZoneAsync(Zkz entity);

        Task<List<TimeProfile>> GetTimeProfilesAsync(Zkz entity);

        TimeProfile GetTimeProfileByNr(int zeitprofilNr);

        Task TryUpdateLetzterKontaktByIdAsync(long zkzId, System.DateTime letzterKontakt);

        Task<bool> HasSecondActorPermissionAsync(long id);

        bool IsActiveZkzWithConfiguredConnection(Zkz zkz);

        /// <summary>
        /// Both flags default to true; the reverse direction below takes only withTransaction.
        /// </summary>
        Task SynchronizeZkzFromDatabaseAsync(long id, IBlueControlPrincipal principal, bool ensureComponentIsOnSystem = true, bool withTransaction = true);

        Task SynchronizeDatabaseFromZkzAsync(long id, IBlueControlPrincipal principal, bool withTransaction = true);

        Task<bool> IsMainModuleReplacementInProgressAsync(long id);
        /// <summary>
        /// newLanbeNex is the hardware id of the replacement module.
        /// </summary>
        Task ReplaceMainModuleAsync(long id, uint newLanbeNex, IBlueControlPrincipal principal);

        /// <summary>
        /// activeUntil is nullable, so the caller may omit an end time.
        /// </summary>
        Task ActivateServiceModeAsync(long id, System.DateTime? activeUntil, IBlueControlPrincipal principal);

        Task DeactivateServiceModeAsync(long id, IBlueControlPrincipal principal);
    }
}
