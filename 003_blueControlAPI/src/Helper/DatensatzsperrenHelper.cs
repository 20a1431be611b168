/*
 * Enforces record locks for entities of one type. A lock is found through IDatensatzsperrenManager
 * by the entity type's short name and the entity Id. The check methods pass when no lock exists or
 * it belongs to the given user; otherwise they throw UserNotExist or RecordIsLocked. The delete
 * methods remove locks and reuse these checks, resolving the manager from the environment on each
 * call.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace blueControlAPI.Helper
{
    public class DatensatzsperrenHelper<TEntity>
        where TEntity : BaseDataFields
    {
        private readonly IApiEnvironment _apiEnvironment;
        public DatensatzsperrenHelper(IApiEnvironment apiEnvironment)
        {
            _apiEnvironment = apiEnvironment;
        }

        public async Task CheckForDatensatzsperreAsync(TEntity entity, Benutzer benutzer)
        {
            // typeof(TEntity).Name has no namespace, so locks must be stored under the short class
            // name.
            var objekt = typeof(TEntity).Name;
            var indexId = entity.Id;
            await CheckForDatensatzsperreAsync(objekt, indexId, benutzer);
        }

        public async Task CheckForDatensatzsperreAsync(string objekt, long indexId, Benutzer benutzer)
        {
            var manager = _apiEnvironment.ResolveService<IDatensatzsperrenManager>();
            if (await manager.GetByObjektAndIndexIdAsync(objekt, indexId, benutzer?.Id) is not { } datensatzsperre)
                return;

            // Without a caller, an existing lock cannot be matched to its owner, so it is
            // rejected.
            if (benutzer == null)
                throw new UserNotExist();

            if (datensatzsperre.BenutzerId != benutzer.Id)
            {
                // The message gives the owner's id and user name separated by " - ".
                throw new RecordIsLocked($"{datensatzsperre.BenutzerId} - {datensatzsperre.Benutzer.BenutzerName}");
            }
        }

        public async Task CheckForDatensatzsperreRangeAsync(IReadOnlyList<TEntity> entityList, Benutzer benutzer)
        {
            var manager = _apiEnvironment.ResolveService<IDatensatzsperrenManager>();
            var objekt = typeof(TEntity).Name;
            // Ids are deduplicated. An empty list still leads to a manager query with an empty
            // set.
            var ids = entityList.Select(entity => entity.Id).ToHashSet();

            await CheckForDatensatzsperreRangeAsync(manager, objekt, ids, benutzer);
        }

        private static async Task CheckForDatensatzsperreRangeAsync(IDatensatzsperrenManager manager, string objekt, HashSet<long> ids, Benutzer benutzer)
        {
            var datensatzsperreList = await manager.GetByObjektAndIndexIdsAsync(objekt, ids, benutzer?.Id);
            // With no locks found, a null user passes as well.
            if (datensatzsperreList.Count < 1)
                return;

            if (benutzer == null)
                throw new UserNotExist();
            
            // Any returned lock with a loaded Benutzer raises RecordIsLocked, naming the first
            // one. Its owner is not compared with the caller here.
            var foundDatensatzsperreWithBenuzer = datensatzsperreList.FirstOrDefault(ds => ds.Benutzer != null);
            if (foundDatensatzsperreWithBenuzer != null)
            {
                throw new RecordIsLocked($"{foundDatensatzsperreWithBenuzer.BenutzerId} - {foundDatensatzsperreWithBenuzer.Benutzer.BenutzerName}");
            }
        }

        public async Task DeleteDatensatzsperreAsync(TEntity entity, Benutzer benutzer)
        {
            // Checking first means a lock held by another user throws before anything is deleted.
            await CheckForDatensatzsperreAsync(entity, benutzer);

            if (benutzer == null)
                throw new UserNotExist();

            var objekt = typeof(TEntity).Name;
            var indexId = entity.Id;

            var manager = _apiEnvironment.ResolveService<IDatensatzsperrenManager>();
            // The lock is looked up again without a user id. It is deleted under a principal built
            // from the caller's id and the current Anlagen id.
            if (await manager.GetByObjektAndIndexIdAsync(objekt, indexId) is not { } datensatzsperre)
                return;

            await manager.DeleteAsync(datensatzsperre, new BlueControlPrincipal(benutzer.Id, _apiEnvironment.GetAnlagenId()));
        }

        public async Task DeleteDatensatzsperreRangeAsync(IReadOnlyList<TEntity> entityList, Benutzer benutzer)
        {
            var manager = _apiEnvironment.ResolveService<IDatensatzsperrenManager>();
            var objekt = typeof(TEntity).Name;
            var ids = entityList.Select(entity => entity.Id).ToHashSet();

            // Deletion runs before the check, so only locks still found afterwards make the call
            // throw.
            await manager.DeleteByObjektAndIndexIdsAsync(objekt, ids, benutzer?.Id, _apiEnvironment.GetUserPrincipal());
            await CheckForDatensatzsperreRangeAsync(manager, objekt, ids, benutzer);
        }
    }
}
