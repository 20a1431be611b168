/*
 * Keeps one change counter per object id in the PreCacheCounter table and tells polling callers
 * which objects have changed. GetCurrentPreCacheCounterDataAsync compares the counter values a
 * caller already holds with the stored rows. It returns only entries whose counter differs or
 * whose row was missing, each with fresh object data loaded through GetObjektDataAsync. The
 * increment, set and change methods all follow the same path: load the row by its numeric object
 * id, create it if it is absent, write the counter, severity and modified time, then save at once.
 * GetObjektDataAsync gets object data either from a fixed set of resolved managers or by turning
 * the id into an entity type name and finding that type's manager by reflection.
 */
using AutoMapper;
using blueControl;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using System.Reflection;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <summary>
    /// Manager for PreCache-Counter of API-Objects.
    /// API-Services which are not triggered by API-Calls, have to increment this counter manualy.
    /// External services like access delivery server, will check this counter to decide if the server has to reload system information.
    /// </summary>
    public class PreCacheCounterManager : IPreCacheCounterManager
    {

        /// <summary>
        /// Shared environment that supplies the DbContext, mapper, services and current user; every
        /// counter read and write goes through its DbContext.
        /// </summary>
        IApiEnvironment _apiEnv;
        /// <summary>
        /// Lower bound for stored counters: SetPreCacheCounter ignores values below it, and
        /// ChangePreCacheCounter clamps results up to it.
        /// </summary>
        private const long MinPreCacheCounterValue = 0;
        /// <summary>
        /// Every Erstellt and Geaendert timestamp written here comes from this provider's UTC time.
        /// </summary>
        private readonly TimeProvider _timeProvider;

        public PreCacheCounterManager(IApiEnvironment apiEnv)
        {
            this._apiEnv = apiEnv;
            // Resolved in the constructor, so the environment must already be able to supply a
            // TimeProvider when this manager is created.
            _timeProvider = _apiEnv.ResolveService<TimeProvider>();
        }


        /// <summary>
        /// Get all PreCache-Counter
        /// </summary>
        /// <param name="counterList">list of counters</param>
        public async Task<List<PreCacheCounterDTO>?> GetCurrentPreCacheCounterDataAsync(List<PreCacheCounterDTO> counterList, IBlueControlPrincipal principal)
        {
            // Null or empty input returns null rather than an empty list.
            if (counterList == null || counterList.Count <= 0)
                return null;

            // The distinct ids let one Contains query fetch all requested rows; duplicate input
            // entries still each pass through the loop below.
            var queriedCounters = counterList.Select(pcc => pcc.ObjektId).ToHashSet();
            List<PreCacheCounterDTO> resultList = new List<PreCacheCounterDTO>();
            
                // Keyed by ObjektId, the same key Find uses below, so each id maps to at most one
                // stored row.
                var currentCounters = await _apiEnv.DbContext.PreCacheCounter.Where(pcc => queriedCounters.Contains(pcc.ObjektId)).ToDictionaryAsync(pcc => pcc.ObjektId);
                
                foreach (PreCacheCounterDTO preCounterItem in counterList)
                {
                    if (currentCounters.TryGetValue(preCounterItem.ObjektId, out var itemDb))
                    {
                        // Equal counters mean the caller is up to date, so the entry is left out.
                        // Example: the caller holds 5 and the database holds 5, so the entry is
                        // skipped; if the database holds 6, the entry is returned with 6 and fresh
                        // data.
                        if (preCounterItem.Counter == itemDb.Counter)
                            continue;
                        // Counter, modified time and severity come from the database row, not from
                        // the caller's entry.
                        PreCacheCounterDTO tmpPreCounterEntry = new PreCacheCounterDTO()
                        {
                            ObjektId = itemDb.ObjektId,
                            Counter = itemDb.Counter,
                            Geaendert = itemDb.Geaendert,
                            ObjektData = await GetObjektDataAsync((FeldsteuerungObjektId)preCounterItem.ObjektId, principal),
                            CounterSeverity = itemDb.CounterSeverity
                        };
                        resultList.Add(tmpPreCounterEntry);
                    }
                    else
                    {
                        // Sometimes it happens that the counter for an object does not exist. In this case the counter will be created.
                        InkrementPreCacheCounter((FeldsteuerungObjektId)preCounterItem.ObjektId, principal,0);
                        // The call above created and saved a row with counter 0, or threw
                        // ObjectNotFound for an id that is not a defined enum member, which aborts
                        // the whole request. The returned entry reports counter 0 but echoes back
                        // the caller's own Geaendert and severity.
                        PreCacheCounterDTO tmpPreCounterEntry = new PreCacheCounterDTO()
                        {
                            ObjektId = preCounterItem.ObjektId,
                            Counter = 0,
                            Geaendert = preCounterItem.Geaendert,
                            ObjektData = await GetObjektDataAsync((FeldsteuerungObjektId)preCounterItem.ObjektId, principal),
                            CounterSeverity = preCounterItem.CounterSeverity
                        };
                        resultList.Add(tmpPreCounterEntry);
                    }

                }
            // Keeps input order minus up-to-date entries; the list is empty when every counter
            // matched.
            return resultList;
        }

        /// <summary>
        /// Increment PreCache-Counter for the object of the entity type <typeparamref name="TEntity"/>.
        /// </summary>
        public void InkrementPreCacheCounter<TEntity>(IBlueControlPrincipal principal)
            where TEntity : class, Interface.IHasFeldsteuerungObjektId<TEntity>
            => InkrementPreCacheCounter(TEntity.GetFeldsteuerungObjektId(), principal);

        /// <summary>
        /// Increment PreCache-Counter for specific object.
        /// </summary>
        /// <param name="objektId">Object id</param>
        /// <exception cref="ObjectNotFound"></exception>
        public void InkrementPreCacheCounter(FeldsteuerungObjektId objektId, IBlueControlPrincipal principal, long counterSeverity = 0)
        {
            // Rejects integer values cast to FeldsteuerungObjektId that match no named member.
            if (!Enum.IsDefined(objektId))
                throw new ObjectNotFound();

            // Load counter data
            var counterObj = _apiEnv.DbContext.PreCacheCounter.Find((long)objektId);

            // Increment
            if (counterObj == null)
            {
                // Create new
                counterObj = new PreCacheCounter()
                {
                    ObjektId = (long)objektId,
                    Erstellt = _timeProvider.GetUtcNow().UtcDateTime,
                    Geaendert = _timeProvider.GetUtcNow().UtcDateTime,
                    CounterSeverity = counterSeverity,
                    Counter = 0
                };
                // A new row starts at counter 0, not 1, so the first call only creates the row and
                // later calls raise it.
                _apiEnv.DbContext.Add(counterObj);
            }
            else
            {
                counterObj.CounterSeverity = counterSeverity;
                // Severity is overwritten, not combined, so a call with the default 0 replaces a
                // higher earlier severity.
                counterObj.Counter++;
                counterObj.Geaendert = _timeProvider.GetUtcNow().UtcDateTime;
                _apiEnv.DbContext.Update(counterObj);
            }
            // Each call saves immediately through the SaveChanges overload that takes the
            // environment's user.
            _apiEnv.DbContext.SaveChanges(_apiEnv.GetUser());
        }

        #region "Manager"

        /// <summary>
        /// Get counter.
        /// </summary>
        /// <param name="objektId">object id</param>
        private async Task<PreCacheCounterDTO?> GetByIdDtoAsync(long objektId)
        {
            var tmp = await _apiEnv.DbContext.PreCacheCounter.FindAsync(objektId);
            // The row may be null when no counter exists for the id; it is handed to the mapper as
            // is.
            return _apiEnv.Mapper.Map<PreCacheCounterDTO?>(tmp);
        }

        /// <summary>
        /// Get counter.
        /// </summary>
        /// <param name="id">object id</param>
        public async Task<PreCacheCounterDTO?> GetByObjectIdDtoAsync(FeldsteuerungObjektId id)
        {
            // Casting the enum to long gives the key the counters are stored under.
            return await GetByIdDtoAsync((long)id);
        }

        /// <summary>
        /// Get Data for objekt id.
        /// </summary>
        /// <exception cref="ObjectNotFound"></exception>
        /// <exception cref="ObjectIsNull"></exception>
        internal async Task<IReadOnlyList<object>?> GetObjektDataAsync(FeldsteuerungObjektId objektId, IBlueControlPrincipal principal)
        {
            // Ids handled here return at once and never reach the reflection lookup below.
            switch (objektId)
            {
                // These ids only carry a count, so callers get null data.
                case FeldsteuerungObjektId.Alarm:
                case FeldsteuerungObjektId.Aenderung:
                case FeldsteuerungObjektId.Berechtigung:
                    // Only a count, there is no data to resource here.
                    return null;
                case FeldsteuerungObjektId.Anrede:
                    // ISmartFillManager serves three different ids, each through its own method.
                    ISmartFillManager anredeMgr = _apiEnv.ResolveService<ISmartFillManager>();
                    return await anredeMgr.GetAnredenAsync();
                case FeldsteuerungObjektId.Batterietyp:
                    IBatterietypenManager BatterietypMgr = _apiEnv.ResolveService<IBatterietypenManager>();
                    return await BatterietypMgr.GetItemListAsync();
                case FeldsteuerungObjektId.Staatsangehoerigkeit:
                    ISmartFillManager staatsangehoerigkeitMgr = _apiEnv.ResolveService<ISmartFillManager>();
                    return await staatsangehoerigkeitMgr.GetStaatsangehoerigkeitenAsync();
                case FeldsteuerungObjektId.Taetigkeit:
                    ISmartFillManager taetigkeitMgr = _apiEnv.ResolveService<ISmartFillManager>();
                    return await taetigkeitMgr.GetTaetigkeitAsync();
                case FeldsteuerungObjektId.Zeitprofil:
                    IZeitprofilHeaderManager ZeitprofilMgr = _apiEnv.ResolveService<IZeitprofilHeaderManager>();
                    return await ZeitprofilMgr.GetItemListAsync();
                case FeldsteuerungObjektId.BenutzergruppeBerechtigung:
                    IBenutzergruppeBerechtigungenManager BenutzergruppeBerechtigungMgr = _apiEnv.ResolveService<IBenutzergruppeBerechtigungenManager>();
                    // This is the only branch whose manager receives the principal.
                    return await BenutzergruppeBerechtigungMgr.GetItemListAsync(principal);
            };

            // dynamische Objekte abrufen.
            String? objektName;
            // Lists the ids whose entity class name differs from the enum member name; every other
            // id uses its member name unchanged.
            switch (objektId)
            {
                case FeldsteuerungObjektId.SchliessmediumwechselHistorie:
                    objektName = "SchliessmediumwechselHistorie";
                    break;
                case FeldsteuerungObjektId.SchliessmedienAktionen:
                    objektName = "SchliessmediumAktion";
                    break;
                case FeldsteuerungObjektId.SystemProtokoll:
                    objektName = "Systemprotokoll";
                    break;
                case FeldsteuerungObjektId.SchliessmedienAkkuHistorie:
                    objektName = "SchliessmediumAkkuHistorie";
                    break;
                case FeldsteuerungObjektId.SatzAenderungsProtokoll:
                    objektName = "SatzAenderungsprotokoll";
                    break;
                case FeldsteuerungObjektId.FeldAenderungsProtokoll:
                    objektName = "FeldAenderungsprotokoll";
                    break;
                case FeldsteuerungObjektId.TuerkomponentenAktionen:
                    objektName = "TuerkomponentenAktion";
                    break;
                default:
                    // Enum.GetName returns null for a value with no named member, which leads to
                    // ObjectNotFound below.
                    objektName = Enum.GetName(objektId);
                    break;
            }

            if (objektName == null)
                throw new ObjectNotFound();

            // The name is qualified with the namespace of Abteilung but no assembly, so
            // Type.GetType only searches the calling assembly and the core library; it returns
            // null otherwise.
            Type type = Type.GetType(typeof(Abteilung).Namespace + "." + objektName);

            if (type == null)
                throw new ObjectNotFound();

            // A null manager means the entity type exists but has no manager, which is reported as
            // ObjectIsNull rather than ObjectNotFound.
            IBaseDataManager? mgr = FindByReflection.GetManagerToDbModell(type, _apiEnv);

            if (mgr == null)
                throw new ObjectIsNull();

            // Returns the complete item list of the resolved manager, with no principal passed.
            return await mgr.GetItemListAsync();
        }

        /// <summary>
        /// Set Counter to specific object to absolute value.
        /// </summary>
        /// <param name="objektId">Object id</param>
        /// <param name="counterValue">absolut counter value</param>
        /// <param name="counterSeverity">parameter to determine the importance of the counter</param>
        /// <exception cref="ObjectNotFound"></exception>
        public void SetPreCacheCounter(FeldsteuerungObjektId objektId, long counterValue, IBlueControlPrincipal principal, long counterSeverity = 0)
        {
            if (!Enum.IsDefined(objektId))
                throw new ObjectNotFound();

            // A negative value is silently ignored: no row is created or changed and nothing is
            // saved. Example: -3 returns here at once.
            if (counterValue < MinPreCacheCounterValue)
                return;

            // Load counter data
            var counterObj = _apiEnv.DbContext.PreCacheCounter.Find((long)objektId);

            // A new row takes counterValue directly instead of starting at 0.
            if (counterObj == null)
            {
                // Create new
                counterObj = new PreCacheCounter()
                {
                    ObjektId = (long)objektId,
                    Erstellt = _timeProvider.GetUtcNow().UtcDateTime,
                    Geaendert = _timeProvider.GetUtcNow().UtcDateTime,
                    Counter = counterValue,
                    CounterSeverity = counterSeverity
                };
                _apiEnv.DbContext.Add(counterObj);
            }
            else
            {
                // An absolute overwrite, which can also lower the counter. Example: stored 10, set
                // to 4, the result is 4.
                counterObj.Counter = counterValue;
                counterObj.Geaendert = _timeProvider.GetUtcNow().UtcDateTime;
                counterObj.CounterSeverity = counterSeverity;
                _apiEnv.DbContext.Update(counterObj);
            }
            // Persisted at once, just like the increment path.
            _apiEnv.DbContext.SaveChanges(_apiEnv.GetUser());
        }

        /// <summary>
        /// Change Counter of specific object with given difference.
        /// </summary>
        /// <param name="objektId">Object id</param>
        /// <param name="counterValueDiff">couter difference</param>
        /// <param name="counterSeverity">parameter to determine the importance of the counter</param>
        /// <exception cref="ObjectNotFound"></exception>
        public void ChangePreCacheCounter(FeldsteuerungObjektId objektId, long counterValueDiff, IBlueControlPrincipal principal, long counterSeverity = 0)
        {
            if (!Enum.IsDefined(objektId))
                throw new ObjectNotFound();

            // Load counter data
            var counterObj = _apiEnv.DbContext.PreCacheCounter.Find((long)objektId);

            // Increment
            if (counterObj == null)
            {
                // Only create Counter object if value is positive
                if (counterValueDiff < MinPreCacheCounterValue)
                    return;

                // Create new
                counterObj = new PreCacheCounter()
                {
                    ObjektId = (long)objektId,
                    Erstellt = _timeProvider.GetUtcNow().UtcDateTime,
                    Geaendert = _timeProvider.GetUtcNow().UtcDateTime,
                    CounterSeverity = counterSeverity,
                    Counter = counterValueDiff
                };
                _apiEnv.DbContext.Add(counterObj);
            }
            else
            {
                // The result is clamped at the minimum. Example: stored 2 with diff -5 gives -3,
                // which is stored as 0.
                counterObj.Counter += counterValueDiff;
                if (counterObj.Counter < MinPreCacheCounterValue)
                    counterObj.Counter = MinPreCacheCounterValue;
                // Severity is replaced by the argument even when the diff is zero.
                counterObj.CounterSeverity = counterSeverity;
                counterObj.Geaendert = _timeProvider.GetUtcNow().UtcDateTime;
                _apiEnv.DbContext.Update(counterObj);
            }
            // Saved immediately with the environment's user.
            _apiEnv.DbContext.SaveChanges(_apiEnv.GetUser());
        }


        #endregion
    }
}
