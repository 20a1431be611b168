using AutoMapper;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.DependencyInjection;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.HostedServices.BackgroundTaskQueue;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.AspNetCore.DataProtection.Repositories;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.Extensions.Logging;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <summary>
    /// Provides methods for managing the table Aufbuchintervall, i.e. the time interval in the book record authorization.
    /// </summary>
    /// <param name="apiEnv">The API environment.</param>
    public class AufbuchIntervalleManager(IApiEnvironment apiEnv) : BaseDataManager<AufbuchIntervall, AufbuchIntervallDTO>(apiEnv),
        IAufbuchIntervalleManager
    {
        /// <inheritdoc/>
        public override Expression<Func<AufbuchIntervall, string>> SearchFieldTyp { get => e => e.Bezeichnung; }
        /// <inheritdoc/>
        public override bool UsePreCacheCounter { get => true; }

        /// <inheritdoc/>
        public override bool WriteAenderungsprotokoll { get => true; }

        /// <inheritdoc/>
        public override async Task<string?> GetBezeichnungForIdAsync(long id)
        {
            // Returns null both when the id does not exist and when the label itself is null.
            AufbuchIntervall? aufbuchIntervall = await GetByIdAsync(id);

            return aufbuchIntervall?.Bezeichnung;
        }

        /// <inheritdoc/>
        public override async Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            // Despite the name, this only looks up an existing interval by exact label and never
            // adds one; with no match it returns null. When several share a label, the first row
            // returned wins.
            var id = await EntityQueryBase.Where(e => e.Bezeichnung == bezeichnung).Select(e => (long?)e.Id).FirstOrDefaultAsync();

            return id;
        }

        /// <inheritdoc/>
        protected override async Task CheckEntityBeforeUpdateAsync(AufbuchIntervallDTO entity, AufbuchIntervall entityDb, bool specialFlag, IBlueControlPrincipal principal)
        {
            // The built-in check runs before the base check, so updating interval 1 fails before
            // any base validation.
            CheckEntityBeforeUpdate(entityDb);

            await base.CheckEntityBeforeUpdateAsync(entity, entityDb, specialFlag, principal);
        }

        /// <inheritdoc/>
        protected override async Task CheckEntityBeforeUpdateAsync(AufbuchIntervall entity, AufbuchIntervall entityDb, bool specialFlag, IBlueControlPrincipal principal)
        {
            // Same built-in guard as the DTO overload, so both update paths reject interval 1.
            CheckEntityBeforeUpdate(entityDb);

            await base.CheckEntityBeforeUpdateAsync(entity, entityDb, specialFlag, principal);
        }

        /// <inheritdoc/>
        protected override string SetProtokollIndexBezeichnung(AufbuchIntervall entity, AktionsTyp aktionsTyp)
        {
            return entity.Bezeichnung;
        }

        /// <summary>
        /// Interval 1 is built in and may never be updated through either update overload.
        /// </summary>
        private static void CheckEntityBeforeUpdate(AufbuchIntervall entityDb)
        {
            if (entityDb.Id == 1)
                throw new UpdateNotAllowed();
        }

        /// <inheritdoc/>
        protected override async Task<bool> CheckEntityBeforeDeleteAsync(AufbuchIntervall entity, IBlueControlPrincipal principal)
        {
            // Intervals 1 and 5 are built in and may never be deleted; this is checked before any
            // database query.
            if (entity.Id == 1 || entity.Id == 5)
                throw new DeleteNotAllowed();

            // Only the first locking medium still using this interval is fetched, just to name it
            // in the error.
            var schliessmedium = await ApiEnvironment.DbContext.Schliessmedien.Where(s => s.AufbuchintervallId == entity.Id).Select(s => new { s.LanbeNex }).FirstOrDefaultAsync();

            // An interval still assigned to a locking medium cannot be deleted; the error carries
            // that medium's LanbeNex.
            if (schliessmedium is not null)
                throw new SchliessmediumZugeordnetDeleteNotPossible(schliessmedium.LanbeNex.ToString());

            // Reaching here means every delete check passed.
            return false;
        }

        /// <summary>
        /// Get items from the Aufbuchintervall table.
        /// </summary>
        /// <param name="queryParameters">The query parameters.</param>
        /// <returns></returns>
        public PagedResult<AufbuchIntervallDTO> GetItems(AufbuchIntervallDTO.ListQueryParameters queryParameters)
        {
            // The "@@" markers are removed before sorting, so labels sort by their visible text.
            var results = EntityQueryBase
               .SortItemsByLocalizedProperty(item => item.Bezeichnung?.Replace("@@", "") ?? "", ApiEnvironment.Loc, queryParameters, nameof(AufbuchIntervall.Bezeichnung))
               .SortItemsByLocalizedProperty(item => item.Beschreibung?.Replace("@@", "") ?? "", ApiEnvironment.Loc, queryParameters, nameof(AufbuchIntervall.Beschreibung));

            // Paging and mapping to DTOs happen in one step on the sorted query.
            var pagedResult = PagedResult<AufbuchIntervallDTO>.GetPagedResult(Mapper, results, queryParameters.Page, queryParameters.PageSize, queryParameters.SortBy, queryParameters.Sort);

            return pagedResult;
        }
    }

    /// <inheritdoc/>
    public class BaseDataListQueryParameters : PagingQueryParameters
    {
        /// <inheritdoc/>
        public override string SortBy { get; set; } = "";
        /// <summary>
        /// Additional field specifically for some classes to filter the results.
        /// </summary>
        public string FilterText { get; set; } = "";
    }

    /// <summary>
    /// Base class of data managers used as a simple interface and allow async execution.
    /// </summary>
    public abstract class BaseDataManager : IBaseDataManager
    {
        /// <summary>
        /// Filled on first use of BackgroundTaskQueue and then reused for the lifetime of this
        /// manager.
        /// </summary>
        private IBackgroundTaskQueue? _backgroundTaskQueue;

        /// <summary>
        /// The API environment.
        /// </summary>
        protected readonly IApiEnvironment ApiEnvironment;
        /// <summary>
        /// The logger.
        /// </summary>
        protected readonly ILogger Logger;

        /// <inheritdoc/>
        public abstract Task<bool> HasAnyItemAsync();

        /// <summary>
        /// Get item list from database.
        /// </summary>
        /// <returns>Item list from database.</returns>
        protected abstract Task<IReadOnlyList<object>> GetItemListCoreAsync();

        /// <inheritdoc/>
        public abstract Task AddSperreAsync(List<long> idList, IBlueControlPrincipal principal);

        /// <inheritdoc/>
        public abstract Task UpdateSperreAsync(List<long> idList, IBlueControlPrincipal principal);

        /// <inheritdoc/>
        public abstract Task DeleteSperreAsync(List<long> idList, IBlueControlPrincipal principal);

        /// <inheritdoc/>
        public virtual bool WriteAenderungsprotokoll { get; } = false;

        /// <inheritdoc/>
        public virtual bool UsePreCacheCounter { get; } = false;

        /// <summary>
        /// The background task queue.
        /// </summary>
        protected IBackgroundTaskQueue BackgroundTaskQueue { get => _backgroundTaskQueue ??= ApiEnvironment.ResolveService<IBackgroundTaskQueue>(); }
        /// <summary>
        /// The <see cref="AvDbContext"/> database context.
        /// </summary>
        protected AvDbContext AvDbContext => ApiEnvironment.AvDbContext;
        /// <summary>
        /// The <see cref="ApiDbContext"/> database context.
        /// </summary>
        protected ApiDbContext DbContext => ApiEnvironment.DbContext;
        /// <summary>
        /// The <see cref="IMapper"/> object mapper.
        /// </summary>
        protected IMapper Mapper => ApiEnvironment.Mapper;
        /// <summary>
        /// Instantiate Base Data Manager class.
        /// </summary>
        protected BaseDataManager(IApiEnvironment apiEnvironment)
        {
            ApiEnvironment = apiEnvironment;
            // GetType() gives the concrete manager type, so log entries are tagged with the
            // subclass name and not the base class.
            Logger = apiEnvironment.ResolveService<ILoggerFactory>().CreateLogger(GetType());
        }

        /// <summary>
        /// Gets the Benutzer object from principal.
        /// </summary>
        protected async Task<Benutzer?> GetBenutzerAsync(IBlueControlPrincipal principal)
        {
            // Null when no user exists for the principal's UserId.
            return await this.DbContext.Benutzer.FindAsync(principal.UserId);
        }

        /// <inheritdoc/>
        protected async Task<Benutzer?> GetBenutzerAsync(long benutzerId)
        {
            return await this.DbContext.Benutzer.FindAsync(benutzerId);
        }

        /// <summary>
        /// Explicit interface implementation: callers must go through IBaseDataManager; subclasses
        /// supply data via GetItemListCoreAsync.
        /// </summary>
        async Task<IReadOnlyList<object>> IBaseDataManager.GetItemListAsync()
        {
            return await this.GetItemListCoreAsync();
        }

        /// <inheritdoc/>
        public virtual Task<string?> GetBezeichnungForIdAsync(long id)
        {
            // Default for managers that have no label lookup: always null.
            return Task.FromResult<string?>(null);
        }

        /// <inheritdoc/>
        public virtual Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            // Default for managers that cannot resolve labels: always null, never adds.
            return Task.FromResult<long?>(null);
        }

        /// <summary>
        /// Gets the version of the entity in the database before its change.
        /// </summary>
        /// <typeparam name="TEntity">The entity type.</typeparam>
        /// <param name="dbSet">The entity DbSet.</param>
        /// <param name="entityDb">The entity that has been changed.</param>
        /// <returns>The entity in its version before the change.</returns>
        protected static async Task<TEntity> GetOldDbEntityAsync<TEntity>(DbSet<TEntity> dbSet, TEntity entityDb) where TEntity : class
        {
            var entityEntry = dbSet.Entry(entityDb);

            // Builds a detached copy from the tracked original values, so scalar properties show
            // the state before this change.
            TEntity oldDbEntity = (TEntity)entityEntry.OriginalValues.ToObject();

            // The copy gets its own entry so its navigations can be loaded separately from the
            // changed entity.
            var oldEntityEntry = dbSet.Entry(oldDbEntity);

            foreach (var navigation in entityEntry.Navigations)
            {
                // Only navigations that are already loaded or modified on the changed entity are
                // loaded for the old copy, to avoid loading data nobody looked at.
                if (navigation == null || navigation.IsLoaded || navigation.IsModified)
                {
                    // Owned types are loaded without identity resolution; other types force it so
                    // tracked instances are matched by key.
                    var loadOption = navigation.Metadata.TargetEntityType.IsOwned() ? LoadOptions.None : LoadOptions.ForceIdentityResolution;

                    if (navigation.Metadata.IsCollection)
                    {
                        var referenceNavigation = oldEntityEntry.Collection(navigation.Metadata);

                        // The collection is read from the database, so it shows the stored state,
                        // not unsaved changes.
                        await referenceNavigation.LoadAsync(loadOption);
                    }

                    else
                    {
                        var referenceNavigation = oldEntityEntry.Reference(navigation.Metadata);

                        // Reference navigations are loaded the same way as collections, using the
                        // same load option.
                        await referenceNavigation.LoadAsync(loadOption);
                    }
                }
            }

            return oldDbEntity;
        }
    }
}
