using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Storage;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.HostedServices.BackgroundTaskQueue.Tasks;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using System.Collections.Generic;
using System.Linq.Expressions;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <summary>
    /// Generic base for the entity data managers. Every write runs the same pipeline: validate and
    /// adjust through virtual hooks, check the record lock, save, run the after hook, then queue
    /// change-log and cache-counter background tasks, all before the commit. Derived managers
    /// override the hooks, not the pipeline.
    /// </summary>
    public abstract class BaseDataManager<TEntity> : BaseDataManager,IBaseDataManager<TEntity>
        where TEntity : BaseDataFields, IHasDataManager<TEntity>
    {
        protected BaseDataManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        {
        }

        /// <summary>
        /// Feld, wonach die Liste sortiert wird
        /// bei der Suche. Die Sortierung, Gruppierung geschieht immer pro Seite
        /// d.h. die Suche nach Text sortiert nicht immer Alphabetisch.
        /// Für repräsentahtiven DataManager ist das Feld Member.Nachname, bzw. available Column.Name.
        /// Finden Sie innerhalb DataManager für das Entity kein Nachname oder Name, dann tragen Sie das
        /// gewünschte Feld ein, was so primär wie Nachname bzw. Name ist. Z.b. DevExpress.Utilities.Description
        /// </summary>
        public virtual Expression<Func<TEntity, string?>>? SearchFieldTyp { get; }

        /// <summary>
        /// Gibt den DbSet des Entities aus dem DbContext zurück.
        /// </summary>
        public virtual DbSet<TEntity> EntityDbSet => DbContext.Set<TEntity>();

        /// <summary>
        /// The base query for list reads and Find. Override it to add includes or filters for
        /// GetEntityListAsync and Find; GetById and GetByIdsAsync read EntityDbSet directly and
        /// ignore this override.
        /// </summary>
        public virtual IQueryable<TEntity> EntityQueryBase => EntityDbSet;

        /// <summary>
        /// Gibt es irgendeinen Daten bezogen auf das Entity
        /// false wenn es keinen daten gib.
        /// </summary>
        /// <returns></returns>
        public async override Task<bool> HasAnyItemAsync()
        {
            // Checks the whole table, without the filters in EntityQueryBase.
            return await EntityDbSet.AnyAsync();
        }


        #region CUD operation on entity

        /// <summary>
        /// Entity zu einem ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public TEntity? GetById(long id)
        {
            // Find looks in the context's change tracker before querying. An entity already
            // tracked in this request comes back as the same instance, with any unsaved changes on
            // it.
            return EntityDbSet.Find(id);
        }

        public async Task<TEntity?> GetByIdAsync(long id)
        {
            return await EntityDbSet.FindAsync(id);
        }

        public async Task<SortedList<long, TEntity>> GetByIdsAsync(IReadOnlyCollection<long> ids)
        {
            // Ids that do not exist are simply absent from the result, so callers compare the
            // counts themselves. An empty id collection gives an empty list. The id is the primary
            // key, so SortedList.Add cannot meet a duplicate key here.
            return await EntityDbSet.Where(entity => ids.Contains(entity.Id)).AsAsyncEnumerable().AggregateAsync(new SortedList<long, TEntity>(),
                (list, item) =>
                {
                    list.Add(item.Id, item);
                    return list;
                });
        }

        /// <summary>
        /// A separate virtual entry point for external callers, so a derived manager can restrict
        /// external reads without changing the internal GetById.
        /// </summary>
        public virtual TEntity? GetByIdExternal(long id)
        {
            return EntityDbSet.Find(id);
        }

        public virtual async Task<TEntity?> GetByIdExternalAsync(long id)
        {
            return await EntityDbSet.FindAsync(id);
        }

        /// <summary>
        /// Same contract as GetByIdsAsync: missing ids are left out and no exception is thrown.
        /// </summary>
        public virtual async Task<SortedList<long, TEntity>> GetByIdsExternalAsync(IReadOnlyCollection<long> ids)
        {
            return await EntityDbSet.Where(entity => ids.Contains(entity.Id)).AsAsyncEnumerable().AggregateAsync(new SortedList<long, TEntity>(),
                (list, item) =>
                {
                    list.Add(item.Id, item);
                    return list;
                });
        }



        /// <summary>
        /// Gibt alle Einträge eines Entities zurück
        /// </summary>
        /// <returns></returns>
        public async Task<List<TEntity>> GetEntityListAsync()
        {
            // Loads every row of EntityQueryBase into memory, with no paging.
            return await this.EntityQueryBase.ToListAsync();
        }

        /// <summary>
        /// Suchen eines Entitie mit Filterparameter.
        /// Es wird nicht das Suchfeld SearchFieldType berücksichtigt. Soll der 
        /// Parameter mit berücksichtigt werden, dann muss nach dem rufen von Find()
        /// Where-Methode aufgerufen werden oder die Find-Methode überschrieben/erweitert werden.
        /// </summary>
        /// <param name="findParams"></param>
        /// <returns></returns>
        public IQueryable<TEntity> Find(IReadOnlyDictionary<string, string?> findParams)
        {
            // Filters by property name and value only. SearchFieldTyp is not applied here.
            return this.EntityQueryBase.WherePropertiesEqual(findParams);
        }


        /// <summary>
        /// Hinzufügen Funktion bezogen auf ein Entity
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public virtual async Task AddAsync(TEntity entity, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            // A null entity is ignored without error, and no transaction is opened.
            if (null == entity)
                return;

            //ggf. die Transaktion starten
            IDbContextTransaction? transaction = await BeginTransactionIfNeededAsync(withTransaction);

            // The hooks, the save, the after hook and the queuing of the background tasks all run
            // inside one transaction, so an exception in any of them rolls back the insert.
            try
            {
                // The hook that changes the entity runs before the check, so the check sees the
                // final values that will be stored.
                await ChangeEntityBeforeAddingAsync(entity, principal);
                await CheckEntityBeforeAddingAsync(entity);

                //In die DB hinzufügen
                DbContext.Add(entity);

                // The user is passed to SaveChangesAsync, so this overload can stamp user data on
                // the saved rows. Delete uses the overload without a user.
                await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));

                // The background tasks are queued before the commit. If the commit then throws,
                // they are already in the queue.
                if (this.WriteAenderungsprotokoll)
                    DoWriteAenderungsprotokoll(entity, null, AktionsTyp.Angelegt, principal);

                if (this.UsePreCacheCounter)
                    InkrementPreCacheCounter(entity, principal);

                // The after hook runs after SaveChanges, so generated keys are set. It still runs
                // before the commit, so writes made in the hook share the same transaction.
                await AfterAddingAsync(entity, principal);

                //Transaktion wenn notwending abschließen
                if(null != transaction)
                    await transaction.CommitAsync();
            }
            catch (Exception ex)
            {
                //Bei allen DB Problemen die Transaction löschen wenn notwending
                if (transaction != null)
                    await transaction.RollbackAsync();

                // The exception is passed to the handler and then rethrown with "throw;", which
                // keeps the original stack trace for the caller.
                ExceptionHandler.HandleException(ex);

                // Rethrown after the rollback, so an outer transaction owner also sees the
                // failure.
                throw;
            }
            finally
            {
                // Ressourcen aufräumen, die die Transaction vieleich genutzt hat.
                if (transaction != null)
                    await transaction.DisposeAsync();
            }
        }

        /// <summary>
        /// Hinzufügen Funktion bezogen auf ein Entity
        /// </summary>
        /// <param name="entityList"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public async virtual Task AddRangeAsync(IReadOnlyList<TEntity> entityList, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            // An empty list returns without opening a transaction. A null list throws here,
            // because Count is read on it.
            if (entityList.Count <= 0)
                return;

            //ggf. die Transaktion starten
            IDbContextTransaction? transaction = await BeginTransactionIfNeededAsync(withTransaction);

            try
            {
                // Every change runs for the whole list before any check. The checks then see the
                // final values, and the first failing check aborts the batch.
                await ChangeEntityBeforeAddingRangeAsync(entityList, principal);
                await CheckEntityBeforeAddingRangeAsync(entityList);

                //In die DB hinzufügen
                DbContext.AddRange(entityList);

                // One SaveChanges call for the whole list, so the batch is stored entirely or not
                // at all.
                await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));

                // One bulk change-log task for the whole list, not one task per entity.
                if (this.WriteAenderungsprotokoll)
                    DoWriteAenderungsprotokoll(entityList, AktionsTyp.Angelegt, principal);

                // Only one counter task is queued per batch. It uses the first entity of the list.
                if (this.UsePreCacheCounter)
                    InkrementPreCacheCounter(entityList, principal);

                // The after hook for the batch runs once, after the counter task has been queued.
                // The single add calls its after hook at the same point.
                await AfterAddingRangeAsync(entityList, principal);

                //Transaktion wenn notwending abschließen
                if(null != transaction)
                    await transaction.CommitAsync(); 
            }
            catch (Exception ex)
            {
                //Bei allen DB Problemen die Transaction löschen wenn notwending
                if (transaction != null)
                    await transaction.RollbackAsync();

                ExceptionHandler.HandleException(ex);

                throw;
            }
            finally
            {
                // Ressourcen aufräumen, die die Transaction vieleich genutzt hat.
                if (transaction != null)
                    await transaction.DisposeAsync();
            }
        }

        /// <summary>
        /// Hook for changing an entity before it is inserted. The default does nothing.
        /// </summary>
        protected virtual Task ChangeEntityBeforeAddingAsync(TEntity entity, IBlueControlPrincipal principal)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The default calls the single hook one entity at a time, in list order, never in
        /// parallel. The DbContext does not allow parallel operations.
        /// </summary>
        protected virtual async Task ChangeEntityBeforeAddingRangeAsync(IReadOnlyList<TEntity> entityList, IBlueControlPrincipal principal)
        {
            foreach (TEntity entity in entityList)
                await ChangeEntityBeforeAddingAsync(entity, principal);

        }

        /// <summary>
        /// hier wird ablauf vor den hinzufügen gemacht
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        protected virtual Task CheckEntityBeforeAddingAsync(TEntity entity)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The default checks entity by entity. The first exception stops the loop.
        /// </summary>
        protected virtual async Task CheckEntityBeforeAddingRangeAsync(IReadOnlyList<TEntity> entityList)
        {
            foreach (TEntity entity in entityList)
                await CheckEntityBeforeAddingAsync(entity);
        }


        /// <summary>
        /// hier wird ablauf nach den hinzufügen, vor den Commit gemacht
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        protected virtual Task AfterAddingAsync(TEntity entity, IBlueControlPrincipal principal)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The default does not call AfterAddingAsync per entity. Overrides that need per-entity
        /// work must loop themselves.
        /// </summary>
        protected virtual Task AfterAddingRangeAsync(IReadOnlyList<TEntity> entityList, IBlueControlPrincipal principal)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Templates Updatemethode bezogen auf ein Entity.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="entity"></param>
        /// <returns></returns>

        /// <exception cref="Exception"></exception>
        public virtual async Task UpdateAsync(long id, TEntity entity, bool specialFlag, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            // Declared outside the inner try, so the catch and finally blocks can tell whether the
            // record was found. Only a found record is detached and has its lock released.
            TEntity? entityDB = default(TEntity?);
            // Öffnet eine neue Transaction oder benutzt eine vorhandene
            IDbContextTransaction? transaction = await BeginTransactionIfNeededAsync(withTransaction);

            // The outer try only disposes the transaction. The inner try handles rollback and the
            // record lock, so the lock is released before the transaction is disposed.
            try
            {
                //Datensatzsperre setzen
                var datensatzsperre = new DatensatzsperrenHelper<TEntity>(ApiEnvironment);

                // Everything that can fail runs in here, so that a failure rolls back, detaches
                // the tracked record and still releases the lock.
                try
                {
                    // The tracked database row is loaded. Changes are copied onto it rather than
                    // attaching the submitted object.
                    entityDB = await EntityDbSet.FindAsync(id);

                    //gibt es Entity überhaupt
                    if (entityDB == null)
                        throw new ObjectNotFound();

                    // The id from the route wins over any id in the payload, so the hooks and the
                    // copy always work on the addressed record.
                    entity.Id = id;

                    //prüfungen
                    await CheckEntityBeforeUpdateAsync(entity, entityDB, specialFlag, principal);

                    //Datensatzsperre Prüfung
                    await datensatzsperre.CheckForDatensatzsperreAsync(entityDB, await GetBenutzerAsync(principal));

                    //Die übermittelte Entity kopieren in die in der DB
                    CopyFromEntity(entity, entityDB);

                    // The snapshot of the old state is requested after the copy. Moving either
                    // step changes what the hooks and the change log get as old and new state.
                    TEntity oldEntityDB = await GetOldDbEntityAsync(entityDB);

                    // Receives the tracked row (entityDB), the submitted data and the old state,
                    // so overrides can set derived fields on the row that is saved.
                    await ChangeEntityBeforeUpdateAsync(entityDB, entity, oldEntityDB, specialFlag, principal);

                    //In der DB den geänderten Datensatz speichern
                    DbContext.Update(entityDB);

                    // Saves with the user, like the add path.
                    await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));

                    // In update the after hook runs before the change log and the counter are
                    // queued. In add it runs after them.
                    await AfterUpdateAsync(entityDB, oldEntityDB, principal);

                    if (this.WriteAenderungsprotokoll)
                        DoWriteAenderungsprotokoll(entityDB, oldEntityDB, AktionsTyp.Geaendert, principal);

                    if (this.UsePreCacheCounter)
                        InkrementPreCacheCounter(entityDB, principal);


                    //Transaktion wenn notwending abschließen
                    if (null != transaction)
                        await transaction.CommitAsync();
                }
                catch (Exception ex)
                {
                    // The rollback comes first. The detach below only resets the change tracker,
                    // not the database.
                    if (transaction != null)
                        //Bei allen DB Problemen die Transaction löschen wenn notwending
                        await transaction.RollbackAsync();

                    // Detaching drops the modified instance from the tracker. Without it, a later
                    // SaveChanges on the same context would send the rejected changes again.
                    if (null != entityDB)
                        //den Änderungen Tracker in der DB rückgängig machen, wenn es entityDB gibt
                        EntityDbSet.Entry(entityDB).State = EntityState.Detached;

                    ExceptionHandler.HandleException(ex);

                    throw;
                }
                finally {
                    //Datensatzsperre aufheben wenn es ein Eintrag gibt, auf den gesetzt werden kann.
                    if (null != entityDB)
                        await datensatzsperre.DeleteDatensatzsperreAsync(entityDB, await GetBenutzerAsync(principal));
                }
            }
            finally
            { 
                // Ressourcen aufräumen, wenn die Transaction aufgemach wurde
                if (transaction != null)
                {
                    // Only a transaction opened here is disposed. An outer transaction is left to
                    // its owner.
                    await transaction.DisposeAsync();
                }
            }
        }

        /// <summary>
        /// Batch update. Entities with Id 0 are skipped entirely. All rows are loaded in one query,
        /// validated, lock-checked, copied and saved with a single SaveChanges.
        /// </summary>
        public virtual async Task UpdateRangeAsync(IReadOnlyCollection<TEntity> entityList, bool specialFlag, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            // An empty list returns before any transaction or lock work.
            if (entityList.Count < 1) return;

            // Öffnet eine neue Transaction oder benutzt eine vorhandene
            IDbContextTransaction? transaction = await BeginTransactionIfNeededAsync(withTransaction);

            try
            {
                // getting all entityDbs from the database and detect their state
                SortedList<long, TEntity> entitiesDb = new SortedList<long, TEntity>();
                // The count is only a capacity hint for the tuple list. It falls back to 0 when
                // the collection cannot be counted without enumerating it.
                int count = entityList.TryGetNonEnumeratedCount(out int c) ? c : 0;
                // Each tuple keeps the submitted entity, the old snapshot and the tracked row
                // together, so the after step and the rollback can reach each row again after the
                // save.
                var tuples = new List<(TEntity entityDB, TEntity oldEntityDb, TEntity newEntityDb)>(count);
                // Created before the inner try, so the finally block can release the locks
                // whatever failed.
                var datensatzSperre = new DatensatzsperrenHelper<TEntity>(ApiEnvironment);

                // Every failure in here rolls back and detaches the rows that were already
                // changed, then releases the locks of every loaded row.
                try
                {
                    // Zero ids are dropped and duplicates collapse. Example: ids 5, 0, 5, 7 give
                    // the set {5, 7}.
                    HashSet<long> ids = entityList.Select(entity => entity.Id).Where(id => id != 0).ToUniqueHashSet();

                    // If this load throws, entitiesDb is still the empty list assigned above, so
                    // the finally block releases no locks.
                    entitiesDb = await GetByIdsAsync(ids);

                    // throw exception when not all entities are found
                    if (entitiesDb.Count < ids.Count)
                    {
                        // Throws on the first missing id it finds. Only that id is reported, even
                        // when several are missing.
                        foreach (long id in ids.Where(id => !entitiesDb.ContainsKey(id)))
                        {
                            // The exception stops the whole batch before any check runs.
                            throw new ObjectNotFound($"Object with ID: {id} not found");
                        }
                    }

                    // throwing validation exceptions
                    foreach (TEntity entity in entityList)
                    {
                        // Entities with Id 0 are not validated. They also never reach the copy,
                        // the save or the change log.
                        if (entity.Id != 0)
                        {
                            // The id is known to be present, because the count check above
                            // guarantees every non-zero id was loaded.
                            TEntity entityDb = entitiesDb[entity.Id];
                            // Only the row that failed is detached here. The other loaded rows are
                            // still unchanged at this point.
                            try
                            {
                                await CheckEntityBeforeUpdateAsync(entity, entityDb, specialFlag, principal);
                            }
                            catch
                            {
                                // The detach leaves the change tracker without this row, so it
                                // cannot be saved by a later call on the same context.
                                EntityDbSet.Entry(entityDb).State = EntityState.Detached;
                                throw;
                            }
                        }
                    }

                    // checking for datensatzsperre (only exception cancels)
                    await datensatzSperre.CheckForDatensatzsperreRangeAsync(entitiesDb.Values.AsReadOnlyList(), await GetBenutzerAsync(principal));

                    // copy new values in database values
                    foreach (TEntity entityDb in entityList)
                    {
                        // The same id filter as the validation loop, so both loops cover the same
                        // set of entities.
                        if (entityDb.Id != 0)
                        {
                            // If the same id is submitted twice, both copies are applied in list
                            // order to one tracked row, and the last one wins.
                            TEntity entityFromDb = entitiesDb[entityDb.Id];
                            TEntity oldEntityDb;

                            // A failure in the copy or the hook leaves the row half changed. It is
                            // detached here because it has not been added to tuples yet, so the
                            // outer catch would not detach it.
                            try
                            {
                                // The variable named entityDb holds the submitted entity.
                                // entityFromDb is the tracked row.
                                CopyFromEntity(entityDb, entityFromDb);

                                oldEntityDb = await GetOldDbEntityAsync(entityFromDb);

                                await ChangeEntityBeforeUpdateAsync(entityFromDb, entityDb, oldEntityDb, specialFlag, principal);

                                // The tuple is added after a successful Update only, so tuples
                                // lists exactly the rows that need detaching on failure.
                                DbContext.Update(entityFromDb);
                            }
                            catch
                            {
                                EntityDbSet.Entry(entityFromDb).State = EntityState.Detached;
                                throw;
                            }

                            // add new 
                            tuples.Add((entityDb, oldEntityDb, entityFromDb));
                        }
                    }

                    // save changes in database
                    await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));

                    // execute after updating
                    foreach ((TEntity _, TEntity oldEntityDB, TEntity entityDB) in tuples)
                    {
                        // The after hook, the change log and the counter all run per row, so one
                        // batch queues one change-log task for every updated row.
                        await AfterUpdateAsync(entityDB, oldEntityDB, principal);

                        if (this.WriteAenderungsprotokoll)
                            DoWriteAenderungsprotokoll(entityDB, oldEntityDB, AktionsTyp.Geaendert, principal);

                        if (this.UsePreCacheCounter)
                            InkrementPreCacheCounter(entityDB, principal);
                    }

                    //Transaktion wenn notwending abschließen
                    if (null != transaction)
                        await transaction.CommitAsync();

                }
                catch (Exception ex)
                {
                    //Bei allen DB Problemen die Transaction löschen wenn notwending
                    if (null != transaction)
                        await transaction.RollbackAsync();

                    // undo changes in database
                    foreach ((TEntity _, TEntity _, TEntity entityDb) in tuples)
                    {
                        // Every changed row is detached, so the failed batch leaves nothing
                        // pending in the context.
                        EntityDbSet.Entry(entityDb).State = EntityState.Detached;
                    }

                    // The exception is passed to the handler and then rethrown with its original
                    // stack trace.
                    ExceptionHandler.HandleException(ex);

                    throw;
                }
                finally
                {
                    //Datensatzsperre aufheben
                    await datensatzSperre.DeleteDatensatzsperreRangeAsync(entitiesDb.Values.AsReadOnlyList(), await GetBenutzerAsync(principal));
                }
            }
            finally
            {
                // Ressourcen aufräumen, wenn die Transaction aufgemach wurde
                if (transaction != null)
                {
                    // Disposes only a transaction this call opened.
                    await transaction.DisposeAsync();
                }
            }
        }

        /// <summary>
        /// Kopiert die Änderungen von einem Entity zu einem andern.
        /// Diese Methode wird innerhalb der UpdateAsync ausgeführt
        /// und kann in der davon abgeleiteten Klasse implementiert werden falls benötigt.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        protected virtual void CopyFromEntity(TEntity source, TEntity destination)
        {
            // The default copies through the entity's own CopyFromEntity. Override it to exclude
            // fields that must keep their database value.
            destination.CopyFromEntity(source);
        }

        /// <summary>
        /// returns a copy of the entity form the database
        /// can be override to define the depth of the copy
        /// </summary>
        /// <param name="entityDb"></param>
        /// <returns></returns>
        protected virtual async Task<TEntity> GetOldDbEntityAsync(TEntity entityDb)
        {
            // Builds the old-state snapshot from the database set. An override can choose how deep
            // the copy goes.
            return await GetOldDbEntityAsync(EntityDbSet, entityDb);
        }

        /// <summary>
        /// wird on der Update aufgerufen um zu checken ob geändert werden darf.
        /// </summary>
        /// <param name="entity">neue Entity bzw. was übermittelt wurde</param>
        /// <param name="entityDb">was in der Datanbank steht.</param>
        /// <param name="specialFlag">Sonderflag für den.</param>
        /// <param name="principal">Benutzer der die Änderung support.</param>
        /// <returns></returns>
        protected virtual Task CheckEntityBeforeUpdateAsync(TEntity entity, TEntity entityDb, bool specialFlag, IBlueControlPrincipal principal)
        {
            // Hook that throws to reject an update. It runs before the lock check.
            return Task.CompletedTask;
        }

        /// <summary>
        /// wenn in der BaseDataManager entwicklt wird, und vieleicht nuch was hinzu gefügt werden soll, wird hier
        /// die Methode ausgeführt wird.
        /// </summary>
        /// <param name="entityToDB">Was in der Datenbank gespeichert werden soll.</param>
        /// <param name="newEntityData">das was übermittelt wurde</param>
        /// <param name="oldEntityDB">Was in der Datenbank stand, als der BaseManager die DB abgefragt hat.</param>
        /// <param name="specialFlag">das Special Flag.</param>
        /// <param name="principal">wer die Änderung ausführt.</param>
        /// <returns></returns>
        protected virtual Task ChangeEntityBeforeUpdateAsync(TEntity entityToDB, TEntity newEntityData, TEntity oldEntityDB, bool specialFlag, IBlueControlPrincipal principal)
        {
            // Hook that changes the tracked row just before it is saved. The default does nothing.
            return Task.CompletedTask;
        }

        protected virtual Task AfterUpdateAsync(TEntity entityToDB, TEntity oldEntityDB, IBlueControlPrincipal principal)
        {
            // Runs after the save and before the commit, inside the transaction.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Templates Löschenmethode bezogen auf ein Entity.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public virtual async Task DeleteAsync(TEntity entity, IBlueControlPrincipal principal, AktionsTyp aktionstyp = AktionsTyp.Geloescht, bool withTransaction = true)
        {
            // Öffnet eine neue Transaction oder benutzt eine vorhandene
            IDbContextTransaction? transaction = await BeginTransactionIfNeededAsync(withTransaction);

            // The aktionstyp parameter is passed on to the change log.
            try
            {
                // A detached entity, for example one built from a DTO, is replaced by the tracked
                // instance loaded by id. A missing id throws ObjectIsNull.
                entity = await LoadTrackedEntityIfUntrackedAsync(entity);

                //gibt es Entity überhaupt die nicht gelöscht werden.
                if (await CheckEntityBeforeDeleteAsync(entity, principal))
                    return;

                //DatensatzSperre prüfen
                var datensatzsperre = new DatensatzsperrenHelper<TEntity>(ApiEnvironment);
                // The lock is checked after the veto, so a vetoed delete never reaches the lock
                // check.
                await datensatzsperre.CheckForDatensatzsperreAsync(entity, await GetBenutzerAsync(principal));

                //vor dem Löschvorgang
                await BeforeDeleteAsync(entity, principal);

                //Datensatz in der Datenbank löschen
                DbContext.Remove(entity);

                // Saved without a user, unlike add and update.
                await DbContext.SaveChangesAsync();

                //Nach dem Löschvorgang
                await AfterDeleteAsync(entity, principal);

                if (this.WriteAenderungsprotokoll)
                    DoWriteAenderungsprotokoll(entity, null, aktionstyp, principal);

                if (this.UsePreCacheCounter)
                    InkrementPreCacheCounter(entity, principal);

                //Transaktion wenn notwending abschließen
                if (null != transaction)
                    await transaction.CommitAsync();
            }
            catch (Exception ex)
            {
                //Bei allen DB Problemen die Transaction löschen wenn notwending
                if (transaction != null)
                    await transaction.RollbackAsync();

                // The exception is passed to the handler and then rethrown with its original stack
                // trace.
                ExceptionHandler.HandleException(ex);

                throw;
            }
            finally
            {
                // entity is always the reassigned tracked instance, unless the load threw. In that
                // case the lock release runs for the submitted entity.
                if (entity != null)
                {
                    //Datensatzsperre aufheben wenn es ein Eintrag gibt, auf den gesetzt werden kann.
                    var datensatzsperre = new DatensatzsperrenHelper<TEntity>(ApiEnvironment);
                    // The helper is created anew here because the one from the try block is out of
                    // scope.
                    await datensatzsperre.DeleteDatensatzsperreAsync(entity, await GetBenutzerAsync(principal));
                }

                // Ressourcen aufräumen, wenn die Transaction aufgemach wurde
                if (transaction != null)
                {
                    // Disposes only a transaction this call opened.
                    await transaction.DisposeAsync();
                }
            }
        }

        /// <summary>
        /// Returns a tracked instance, because Remove and the hooks need the entity attached to
        /// this context. Throws ObjectIsNull when the id no longer exists.
        /// </summary>
        protected async Task<TEntity> LoadTrackedEntityIfUntrackedAsync(TEntity entity)
        {
            EntityEntry<TEntity> entityEntry = EntityDbSet.Entry(entity);

            //prüfen ob der entity vom EF tracked wird, wenn nicht kommt er woanders zu besuch per DTO
            if (entityEntry.State == EntityState.Detached)
            {
                //jetzt holen wir uns den entity noch einmal validate und tracked von der EntityDbSet
                return await GetByIdAsync(entity.Id) ?? throw new ObjectIsNull();
            }
            else
            {
                // An entity that is already tracked is returned as it is, keeping any changes it
                // has.
                return entity;
            }
        }

        /// <summary>
        /// writeAenderungsprotokollOverride, when not null, replaces the manager's
        /// WriteAenderungsprotokoll setting for this call only.
        /// </summary>
        public virtual async Task DeleteRangeAsync(IReadOnlyList<TEntity> entityList, IBlueControlPrincipal principal, AktionsTyp aktionstyp = AktionsTyp.Geloescht, bool withTransaction = true, bool? writeAenderungsprotokollOverride = null)
        {
            // An empty list returns without a transaction and without any lock work.
            if (entityList.Count == 0) 
                return;

            // Öffnet eine neue Transaction oder benutzt eine vorhandene
            IDbContextTransaction? transaction = await BeginTransactionIfNeededAsync(withTransaction);

            try
            {
                // The entities are loaded one after another, never in parallel, because the
                // DbContext does not allow parallel queries. The first missing entity throws and
                // stops the batch.
                entityList = await entityList.ToAsyncEnumerable().SelectAwait(async (entity, cancellationToken) => await LoadTrackedEntityIfUntrackedAsync(entity)).ToListAsync();

                // One true result vetoes the whole batch. Nothing is removed, and the uncommitted
                // transaction is rolled back when it is disposed.
                if (await CheckEntityBeforeDeleteRangeAsync(entityList, principal))
                    return;

                // setting of Datensatzsperre
                var datensatzsperre = new DatensatzsperrenHelper<TEntity>(ApiEnvironment);
                await datensatzsperre.CheckForDatensatzsperreRangeAsync(entityList, await GetBenutzerAsync(principal));

                await BeforeDeleteRangeAsync(entityList, principal);

                // removing range in the database
                DbContext.RemoveRange(entityList);
                // Saved without a user, like the single delete.
                await DbContext.SaveChangesAsync();

                await AfterDeleteRangeAsync(entityList, principal);

                // Like the single delete, this passes the caller's aktionstyp on to the change
                // log.
                if (writeAenderungsprotokollOverride ?? this.WriteAenderungsprotokoll)
                    DoWriteAenderungsprotokoll(entityList, aktionstyp, principal);

                if (this.UsePreCacheCounter)
                    InkrementPreCacheCounter(entityList, principal);

                //Transaktion wenn notwending abschließen
                if (null != transaction)
                    await transaction.CommitAsync();
            }
            catch (Exception ex)
            {
                //Bei allen DB Problemen die Transaction löschen wenn notwending
                if (transaction != null)
                    await transaction.RollbackAsync();

                // The exception is passed to the handler and then rethrown with its original stack
                // trace.
                ExceptionHandler.HandleException(ex);

                throw;
            }
            finally
            {
                // Releases the locks on the reloaded list when the reload succeeded, otherwise on
                // the submitted list.
                if (entityList.Count > 0)
                {
                    //Datensatzsperre aufheben wenn es ein Eintrag gibt, auf den gesetzt werden kann.
                    var datensatzsperre = new DatensatzsperrenHelper<TEntity>(ApiEnvironment);
                    await datensatzsperre.DeleteDatensatzsperreRangeAsync(entityList, await GetBenutzerAsync(principal));
                }

                // Ressourcen aufräumen, wenn die Transaction aufgemach wurde
                if (transaction != null)
                {
                    // Disposes only a transaction this call opened.
                    await transaction.DisposeAsync();
                }
            }
        }


        /// <summary>
        /// wird on der delete aufgerufen um zu checken ob geändert werden darf.
        /// </summary>
        /// <param name="entity">was übermittelt wurde</param>
        /// <param name="principal">Benutzer der die Änderung support.</param>
        /// <returns>Wenn true erhalten wird exexuting in Delete abgebrochen.</returns>
        protected virtual Task<bool> CheckEntityBeforeDeleteAsync(TEntity entity, IBlueControlPrincipal principal)
        {
            // Returning true vetoes the delete without an exception. The default lets every delete
            // through.
            return Task.FromResult(false);
        }

        /// <summary>
        /// Every entity is checked, even after one has vetoed.
        /// </summary>
        protected virtual async Task<bool> CheckEntityBeforeDeleteRangeAsync(IReadOnlyList<TEntity> entityList, IBlueControlPrincipal principal)
        {
            // Starts as false, so the batch goes ahead unless some entity vetoes it.
            bool result = false;

            // The hook call stands before "||", so it is never short-circuited. Example: with
            // results true, false, false all three hooks still run and the batch returns true.
            foreach (TEntity entity in entityList)
                result = await CheckEntityBeforeDeleteAsync(entity, principal) || result;

            // Returns true when at least one entity vetoed the delete.
            return result;
        }


        /// <summary>
        /// wird vor dem Löschen des Datensatzes ausgeführt.
        /// </summary>
        /// <param name="entity">der Datensatz, der gelöscht werden soll.</param>
        /// <param name="principal">wer die Änderung ausführt.</param>
        /// <returns></returns>
        protected virtual Task BeforeDeleteAsync(TEntity entity, IBlueControlPrincipal principal)
        {
            // Runs after the lock check and before Remove.
            return Task.CompletedTask;
        }

        protected virtual async Task BeforeDeleteRangeAsync(IReadOnlyList<TEntity> entityList, IBlueControlPrincipal principal)
        {
            // Calls the single hook for each entity in list order.
            foreach (TEntity entity in entityList) 
                await BeforeDeleteAsync(entity, principal);
        }

        /// <summary>
        /// wird nach dem Löschen des Datensatzes ausgeführt.
        /// </summary>
        /// <param name="entity">der Datensatz, der gelöscht wurde.</param>
        /// <param name="principal">wer die Änderung ausführt.</param>
        /// <returns></returns>
        protected virtual Task AfterDeleteAsync(TEntity entity, IBlueControlPrincipal principal)
        {
            // Runs after the save and before the commit.
            return Task.CompletedTask;
        }

        protected virtual async Task AfterDeleteRangeAsync(IReadOnlyList<TEntity> entityList, IBlueControlPrincipal principal)
        {
            // Calls the single hook for each entity in list order.
            foreach (TEntity entity in entityList)
                await AfterDeleteAsync(entity, principal);
        }

        /// <summary>
        /// Wenn Änderung Protokoll geschrieben wird dann kann der BaseManager
        /// der diese Methode überschreibt beschreiben was alles zu drin sein soll.
        /// Es wird ein String geschrieben.
        /// </summary>
        /// <param name="entity">der Datensatz den wurde gelöscht, gesetzt, storniert, geändert.</param>
        /// <returns></returns>
        protected virtual string SetProtokollIndexBezeichnung(TEntity entity, AktionsTyp aktionsTyp)
        {
            // The default leaves the index description empty. Overrides supply the text shown in
            // the change log.
            return "";
        }

        #endregion

        #region Sperre Operations

        
        /// <summary>
        /// Every id is loaded only to prove it exists. The first missing id throws before any lock
        /// is written, so either all locks are added or none.
        /// </summary>
        public override async Task AddSperreAsync(List<long> idList, IBlueControlPrincipal principal)
        {
            List<Datensatzsperre> sperrList = [];

            // A principal without a matching user throws before any id is checked.
            Benutzer? benutzer = await GetBenutzerAsync(principal) ?? throw new UserNotExist();

            foreach (long id in idList)
            {
                var entity = await GetByIdAsync(id) ?? throw new ObjectNotFound();

                var sperre = new Datensatzsperre { Objekt = typeof(TEntity).Name, IndexId = id, BenutzerId = benutzer.Id };

                sperrList.Add(sperre);
            }

            // The lock manager is resolved from the service provider on each call.
            var datensatzsperreManager = ApiEnvironment.ResolveService<IDatensatzsperrenManager>();

            await datensatzsperreManager.AddRangeAsync(sperrList, principal);
        }

        /// <summary>
        /// The same existence rule as AddSperreAsync, but the locks go to the lock manager as DTOs
        /// for an update.
        /// </summary>
        public override async Task UpdateSperreAsync(List<long> idList, IBlueControlPrincipal principal)
        {
            List<DatensatzsperreDTO> sperrList = [];

            Benutzer? benutzer = await GetBenutzerAsync(principal) ?? throw new UserNotExist();

            foreach (long id in idList)
            {
                // The loaded entity is not used further. This line only checks that the id exists.
                var entity = await GetByIdAsync(id) ?? throw new ObjectNotFound();

                var sperre = new DatensatzsperreDTO { Objekt = typeof(TEntity).Name, IndexId = id, BenutzerId = benutzer.Id };

                sperrList.Add(sperre);

            }

            var datensatzsperreManager = ApiEnvironment.ResolveService<IDatensatzsperrenManager>();

            await datensatzsperreManager.UpdateRangeAsync(sperrList, principal);
        }

        /// <summary>
        /// Ids are not checked for existence here, so locks can be released for rows that are
        /// already deleted.
        /// </summary>
        public override async Task DeleteSperreAsync(List<long> idList, IBlueControlPrincipal principal)
        {
            List<Datensatzsperre> sperrList = [];

            Benutzer? benutzer = await GetBenutzerAsync(principal) ?? throw new UserNotExist();

            foreach (long id in idList)
            {
                // The lock is identified by entity type name, id and user, so only locks held by
                // this user match.
                var sperre = new Datensatzsperre { Objekt = typeof(TEntity).Name, IndexId = id, BenutzerId = benutzer.Id };
                sperrList.Add(sperre);
            }

            var datensatzsperreManager = ApiEnvironment.ResolveService<IDatensatzsperrenManager>();

            await datensatzsperreManager.DeleteRangeAsync(sperrList, principal);
        }

        #endregion

        #region Helper

        /// <summary>
        /// Returns null when the caller wants no transaction or one is already running. Null means
        /// this call does not own the transaction and must not commit, roll back or dispose it.
        /// </summary>
        protected IDbContextTransaction? BeginTransactionIfNeeded(bool withTransaction)
        {
            IDbContextTransaction? transaction = null;

            // Öffnet eine neue Transaction wenn nicht schon eine ausgeführt wird.
            if (withTransaction && DbContext.Database.CurrentTransaction == null)
                transaction = DbContext.Database.BeginTransaction();

            return transaction;
        }

        /// <summary>
        /// The async path used by every write method. It has the same null-means-not-owned
        /// contract.
        /// </summary>
        protected async Task<IDbContextTransaction?> BeginTransactionIfNeededAsync(bool withTransaction)
        {
            return await DbContext.BeginTransactionIfNeededAsync(withTransaction);
        }


        /// <summary>
        /// stellt eine Hintergrundaufgabe ein, die den PreCache-Counter des Entities hochzählt.
        /// </summary>
        protected void InkrementPreCacheCounter(TEntity entity, IBlueControlPrincipal principal)
        {
            // An entity without this interface throws. The throw happens after SaveChanges and
            // inside the caller's try, so it rolls the write back.
            if (entity is not IHasFeldsteuerungObjektId entityFeldsteuerungObjektId)
                throw new CommonError("Missing FeldsteuerungObjectId for " + typeof(TEntity).Name);

            // The task gets the installation from the API environment and the object id for field
            // control. The counter is raised in the background, after this request.
            var bgTask = new InkrementPreCacheCounterBackgroundTask<TEntity>(ApiEnvironment.GetAnlage(), principal, entityFeldsteuerungObjektId.GetEntityFeldsteuerungObjektId());
            BackgroundTaskQueue.Enqueue(bgTask);

            // Hook for raising counters of dependent entities as well.
            InkrementAdditionalPreCacheCounter(principal);

        }

        /// <summary>
        /// Only the first entity is inspected. All entities share TEntity, so one task covers the
        /// batch.
        /// </summary>
        protected void InkrementPreCacheCounter(IReadOnlyList<TEntity> entityList, IBlueControlPrincipal principal)
        {
            // A null or empty list queues nothing.
            if (entityList == null || entityList.Count < 1)
                return;

            TEntity entity = entityList[0];

            if (entity is not IHasFeldsteuerungObjektId entityFeldsteuerungObjektId)
                throw new CommonError("Missing FeldsteuerungObjectId for " + typeof(TEntity).Name);

            var bgTask = new InkrementPreCacheCounterBackgroundTask<TEntity>(ApiEnvironment.GetAnlage(), principal, entityFeldsteuerungObjektId.GetEntityFeldsteuerungObjektId());
            BackgroundTaskQueue.Enqueue(bgTask);

            InkrementAdditionalPreCacheCounter(principal);
        }

        /// <summary>
        /// Empty by default. Derived managers queue their extra counter tasks here.
        /// </summary>
        protected virtual void InkrementAdditionalPreCacheCounter(IBlueControlPrincipal principal)
        {
            //wird überschrieben
        }

        /// <summary>
        /// schreibt ein Eintrg in die Änderung Historie
        /// </summary>
        /// <param name="newEntity"></param>
        protected virtual void DoWriteAenderungsprotokoll(TEntity newEntity, TEntity? oldEntity, AktionsTyp aktionsTyp, IBlueControlPrincipal principal)
        {
            // The same interface rule as the counter: a missing interface throws and rolls back
            // the caller's write.
            if (newEntity is not IHasFeldsteuerungObjektId entityFeldsteuerungObjektId)
                throw new CommonError("Missing FeldsteuerungObjectId for " + typeof(TEntity).Name);

            // Old and new entity go to the task as they are. The old one is null for add and
            // delete.
            var bgTask = new AenderungsProtokollBackgroundTask<TEntity>(ApiEnvironment.GetAnlage(), newEntity, oldEntity, aktionsTyp, SetProtokollIndexBezeichnung(newEntity, aktionsTyp), principal, entityFeldsteuerungObjektId.GetEntityFeldsteuerungObjektId());
            BackgroundTaskQueue.Enqueue(bgTask);
        }

        /// <summary>
        /// Bulk variant: one task for all entities, with one parameter entry per entity.
        /// </summary>
        protected virtual void DoWriteAenderungsprotokoll(IReadOnlyList<TEntity> entityList, AktionsTyp aktionsTyp, IBlueControlPrincipal principal)
        {
            // A null or empty list queues nothing.
            if (entityList == null || entityList.Count < 1)
                return;

            // The object id for field control comes from the first entity and is used for the
            // whole list.
            TEntity entity = entityList[0];

            if (entity is not IHasFeldsteuerungObjektId entityFeldsteuerungObjektId)
                throw new CommonError("Missing FeldsteuerungObjectId for " + typeof(TEntity).Name);

            // One entry per entity, in list order. Example: three deleted entities give three
            // tuples of id, action type and description.
            var bulkParameter = entityList.Select(e => (e.Id, aktionsTyp, SetProtokollIndexBezeichnung(e, aktionsTyp))).ToList();

            //write protocol
            var bgTask = new BulkAenderungsProtokollBackgroundTask<TEntity>(ApiEnvironment.GetAnlage(), bulkParameter, principal, entityFeldsteuerungObjektId.GetEntityFeldsteuerungObjektId());
            // Queued before the caller commits, like the single entry.
            BackgroundTaskQueue.Enqueue(bgTask);
        }

        #endregion
    }
}
