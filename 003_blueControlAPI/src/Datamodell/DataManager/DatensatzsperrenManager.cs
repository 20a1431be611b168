/*
 * Stores and maintains record locks, each identified by an object name (Objekt) and an IndexId and
 * held by a Benutzer. Before any add, update or range delete, locks whose Geaendert timestamp is
 * missing or at least five minutes old are bulk-deleted, so only recent locks count. AddRangeAsync
 * and UpdateRangeAsync hand entries to each other: AddRangeAsync sends locks that already exist to
 * UpdateRangeAsync, and UpdateRangeAsync sends unknown ones back to AddRangeAsync. Existing locks
 * go through the DatensatzsperrenHelper check with the current user before they are changed or
 * removed, and the single-entity overrides wrap their range counterparts.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager
{
    public class DatensatzsperrenManager : BaseDataManager<Datensatzsperre, DatensatzsperreDTO>, IDatensatzsperrenManager
    {
        /// <summary>
        /// Clock source for the five-minute expiry cutoff, resolved from the API environment's
        /// services.
        /// </summary>
        private readonly TimeProvider _timeProvider;

        public DatensatzsperrenManager(IApiEnvironment apiEnv) : base(apiEnv)
        {
            _timeProvider = apiEnv.ResolveService<TimeProvider>();
        }

        /// <summary>
        /// Wrapping the entity in a one-element list means an existing lock for the same Objekt and
        /// IndexId is updated instead of duplicated.
        /// </summary>
        public override async Task AddAsync(Datensatzsperre entity, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            try
            {
                await AddRangeAsync(new List<Datensatzsperre>() { entity }, principal);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // throw; rethrows the same exception with its stack after ExceptionHandler has
                // processed it; since the range method does the same, the handler runs at both
                // levels.
                throw;
            }
        }

        /// <summary>
        /// The lock is found by the DTO's Objekt and IndexId inside UpdateRangeAsync, not by the id
        /// argument.
        /// </summary>
        public override async Task UpdateAsync(long id, DatensatzsperreDTO entityDTO, bool specialFlag, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            try
            {
                await UpdateRangeAsync(new List<DatensatzsperreDTO>() { entityDTO }, principal);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                throw;
            }
        }

        /// <summary>
        /// Deleting a lock that does not exist still runs the expiry purge and a save, but removes
        /// nothing else.
        /// </summary>
        public override async Task DeleteAsync(Datensatzsperre entity, IBlueControlPrincipal principal,
            GlobalEnums.AktionsTyp aktionstyp = GlobalEnums.AktionsTyp.Geloescht, bool withTransaction = true)
        {
            try
            {
                await DeleteRangeAsync(new List<Datensatzsperre>() { entity }, principal);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                throw;
            }
        }

        /// <summary>
        /// With exceptBenutzerId set, locks held by that user are filtered out, so the result is a
        /// lock on the record held by someone else; without it, any user's lock is returned.
        /// Benutzer is included so callers can see the holder.
        /// </summary>
        public async Task<Datensatzsperre?> GetByObjektAndIndexIdAsync(string objekt, long indexId, long? exceptBenutzerId = null)
        {
            return await DbContext.Datensatzsperren.Include(ds => ds.Benutzer)
                .IfHasValueThenWhere(exceptBenutzerId, exceptBenutzerId => ds => ds.BenutzerId != exceptBenutzerId)
                .FirstOrDefaultAsync(e => e.Objekt == objekt && e.IndexId == indexId);
        }

        /// <summary>
        /// indexIds.Contains becomes an SQL IN filter; an empty collection yields an empty list.
        /// </summary>
        public async Task<List<Datensatzsperre>> GetByObjektAndIndexIdsAsync(string objekt, IReadOnlyCollection<long> indexIds, long? exceptBenutzerId = null)
        {
            return await DbContext.Datensatzsperren.Include(ds => ds.Benutzer)
                .IfHasValueThenWhere(exceptBenutzerId, exceptBenutzerId => ds => ds.BenutzerId != exceptBenutzerId)
                .Where(e => e.Objekt == objekt && indexIds.Contains(e.IndexId))
                .ToListAsync();
        }

        public async Task AddRangeAsync(List<Datensatzsperre> entityList, IBlueControlPrincipal principal)
        {
            List<Datensatzsperre> addList = new();
            List<DatensatzsperreDTO> updateList = new();

            // Empty input returns before the expiry purge runs.
            if (entityList.Count == 0)
            {
                return;
            }
            try
            {
                // Stale locks are purged first, so an expired lock is not found below and the
                // entry is treated as new.
                await DeleteInvalidSperrenAsync();

                foreach (Datensatzsperre entity in entityList)
                {
                    Datensatzsperre? datensatzsperre = await GetByObjektAndIndexIdAsync(entity.Objekt, entity.IndexId);

                    if (datensatzsperre != null)
                    {
                        // The stored key is copied so the mapped DTO targets the existing row; for
                        // example, an incoming lock with Id 0 matching a stored lock with Id 7 is
                        // mapped with Id 7.
                        entity.Id = datensatzsperre.Id;
                        updateList.Add(Mapper.Map<DatensatzsperreDTO>(entity));
                    }
                    else
                    {
                        addList.Add(entity);
                    }
                }
                if (updateList.Count > 0)
                {
                    // Existing locks go through UpdateRangeAsync, which applies the helper check
                    // and reassigns the holder.
                    await UpdateRangeAsync(updateList, principal);
                }
                if (addList.Count > 0)
                {
                    DbContext.Datensatzsperren.AddRange(addList);
                    await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                throw;
            }
        }

        public async Task UpdateRangeAsync(List<DatensatzsperreDTO> entityList, IBlueControlPrincipal principal)
        {
            List<Datensatzsperre> addList = new();
            List<Datensatzsperre> updateList = new();

            if (entityList.Count == 0)
            {
                return;
            }
            try
            {
                await DeleteInvalidSperrenAsync();
                foreach (DatensatzsperreDTO entity in entityList)
                {
                    // No user is excluded here, so a lock held by anyone counts as existing.
                    Datensatzsperre? entityDb = await GetByObjektAndIndexIdAsync(entity.Objekt, entity.IndexId);
                    Benutzer benutzer = await GetBenutzerAsync(principal);

                    // A lock that is not found, for example because it was just purged, is created
                    // instead; AddRangeAsync looks it up again and adds it.
                    if (entityDb == null)
                    {
                        addList.Add(Mapper.Map<Datensatzsperre>(entity));
                    }
                    else
                    {
                        // The check runs with the current user before the row is overwritten; if
                        // it throws, the catch rethrows and nothing from this batch has been saved
                        // yet.
                        await new DatensatzsperrenHelper<Datensatzsperre>(ApiEnvironment)
                            .CheckForDatensatzsperreAsync(entityDb.Objekt, entityDb.IndexId, benutzer);
                        // The mapped values are copied onto the tracked row and the holder is then
                        // set to the caller, so an update transfers the lock to the current user.
                        entityDb.CopyFromEntity(Mapper.Map<Datensatzsperre>(entity));
                        entityDb.Benutzer = benutzer;
                        updateList.Add(entityDb);
                    }
                }
                if (addList.Count > 0)
                {
                    // Adds are saved before updates here, the reverse of the order in
                    // AddRangeAsync.
                    await AddRangeAsync(addList, principal);
                }
                if (updateList.Count > 0)
                {
                    DbContext.Datensatzsperren.UpdateRange(updateList);
                    await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                throw;
            }
        }

        public async Task DeleteRangeAsync(List<Datensatzsperre> entityList, IBlueControlPrincipal principal)
        {
            List<Datensatzsperre> deleteList = new();

            if (entityList.Count == 0)
            {
                return;
            }
            try
            {
                await DeleteInvalidSperrenAsync();
                foreach (Datensatzsperre entity in entityList)
                {
                    // Locks that are not found are skipped without error.
                    Datensatzsperre? entityDb = await GetByObjektAndIndexIdAsync(entity.Objekt, entity.IndexId);
                    Benutzer benutzer = await GetBenutzerAsync(principal);

                    if (entityDb != null)
                    {
                        await new DatensatzsperrenHelper<Datensatzsperre>(ApiEnvironment)
                            .CheckForDatensatzsperreAsync(entityDb.Objekt, entityDb.IndexId, benutzer);
                        entityDb.CopyFromEntity(entity);
                        entityDb.Benutzer = benutzer;
                        deleteList.Add(entityDb);
                    }
                }
                // This runs even when deleteList is empty, so SaveChangesAsync is still called.
                DbContext.Datensatzsperren.RemoveRange(deleteList);
                await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                throw;
            }
        }

        /// <summary>
        /// Here benutzerId keeps only that user's locks, the opposite of the exceptBenutzerId
        /// filter in the getters; null deletes the locks of all users on those records. No expiry
        /// purge or helper check runs, and the set-based delete is attributed to
        /// ApiEnvironment.GetUser().
        /// </summary>
        public async Task DeleteByObjektAndIndexIdsAsync(string objekt, IReadOnlyCollection<long> indexIds, long? benutzerId, IBlueControlPrincipal principal)
        {
            IQueryable<Datensatzsperre> delete = DbContext.Datensatzsperren
                .IfHasValueThenWhere(benutzerId, benutzerId => ds => ds.BenutzerId == benutzerId)
                .Where(e => e.Objekt == objekt && indexIds.Contains(e.IndexId));

            await DbContext.SafeExecuteDeleteAsync(delete, ApiEnvironment.GetUser(), CancellationToken.None);
        }

        public async Task DeleteAllSperrenAsync()
        {
            // Removes every lock in the table in one bulk delete.
            await DbContext.SafeExecuteDeleteAsync(DbContext.Datensatzsperren, ApiEnvironment.GetUser(), CancellationToken.None);
        }

        private async Task DeleteInvalidSperrenAsync()
        {
            // Locks last changed at or before this cutoff are stale; for example, now 10:00 UTC
            // gives a cutoff of 09:55, so a lock changed at 09:55 is deleted and one at 09:56
            // stays, while a lock with no Geaendert is always deleted.
            DateTime invalidDate = _timeProvider.GetUtcNow().UtcDateTime.AddMinutes(-5);

            IQueryable<Datensatzsperre> deleteSperren = DbContext.Datensatzsperren.Where(e => e.Geaendert == null || e.Geaendert <= invalidDate);

            await DbContext.SafeExecuteDeleteAsync(deleteSperren, ApiEnvironment.GetUser(), CancellationToken.None);
        }
    }
}
