/*
 * Manages book-up authorizations: their time windows, which link to time profiles, and their
 * locations, which link to door components. Creation maps the DTO and rewires time-profile
 * references, numbers the new record, copies the locations of the authorization with Id 1, then
 * recomputes door-component time profiles and issues transactions. Updates merge the time-window
 * list in three passes, then run the same refresh and calendar transactions. Deletion removes time
 * windows, refreshes profiles while the locations still exist, then removes the locations and the
 * record. The records numbered 1 can never be updated or deleted.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.EntityFrameworkCore.Storage;
using System.Linq.Expressions;


namespace blueControlAPI.Datamodell.DataManager
{
    public class AufbuchberechtigungenManager :
        BaseDataManager<Aufbuchberechtigung, AufbuchberechtigungDTO, AufbuchberechtigungSetDTO>, IAufbuchberechtigungenManager
    {
        /// <summary>
        /// Both sub-managers are resolved once in the constructor and are used by deletion and
        /// location population.
        /// </summary>
        private readonly IAufbuchberechtigungenZeitManager _managerZeit;
        private readonly IAufbuchberechtigungenOrtManager _managerOrt;

        public AufbuchberechtigungenManager(IApiEnvironment apiEnv) : base(apiEnv)
        {
            _managerZeit = apiEnv.ResolveService<IAufbuchberechtigungenZeitManager>();
            _managerOrt = apiEnv.ResolveService<IAufbuchberechtigungenOrtManager>();
        }

        #region Properties

        /// <summary>
        /// Tells the base manager to write change-log entries for this entity.
        /// </summary>
        public override bool WriteAenderungsprotokoll => true;

        /// <summary>
        /// Überschreibt die Basis-Implementierung, um das Such-Feld auf die Bezeichnung zu setzen
        /// </summary>
        public override Expression<Func<Aufbuchberechtigung, string>>? SearchFieldTyp => e => e.Bezeichnung;

        public override bool UsePreCacheCounter => true;
        #endregion Properties

        #region Add

        /// <summary>
        /// Base fields are cleared before mapping so the new record cannot carry over an Id or
        /// other base values from the caller's DTO.
        /// </summary>
        public override async Task<Aufbuchberechtigung> AddAsync(AufbuchberechtigungSetDTO entityDTO, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            entityDTO.ClearBaseFields();
            var entity = Mapper.Map<Aufbuchberechtigung>(entityDTO);

            // workaround for AutoMapper olimitations:
            // AutoMapper creates new entities of ZeitprofilHeader
            // if we also copy the navigation-property, a new ZeitprofilHeader entity is created, instead of using the existing one
            if(entity != null)
            {
                // Only the time windows are rewired here; locations pass through the mapping
                // unchanged.
                var zeitList = entity.AufbuchberechtigungZeitList;
                if(zeitList != null && zeitList.Count > 0)
                {
                    foreach(var zeit in zeitList)
                    {
                        var tpHeaderEntity = zeit.Zeitprofil;
                        if(tpHeaderEntity != null)
                        {
                            // Clearing the navigation keeps the mapped time profile from being
                            // inserted as a new row; only the foreign key is kept. Example:
                            // ZeitprofilId null and Zeitprofil.Id 7 gives ZeitprofilId 7 and
                            // Zeitprofil null.
                            zeit.Zeitprofil = null;
                            if(!zeit.ZeitprofilId.HasValue || zeit.ZeitprofilId.GetValueOrDefault() <= 0)
                            {
                                zeit.ZeitprofilId = tpHeaderEntity.Id;
                            }

                        }
                    }
                }
            }

            // The entity overload runs the base add pipeline, including
            // ChangeEntityBeforeAddingAsync and AfterAddingAsync below.
            await AddAsync(entity, principal, withTransaction);

            return entity;
        }

        public override async Task<string?> GetBezeichnungForIdAsync(long id)
        {
            // Returns null when no record has this Id.
            Aufbuchberechtigung? aufb = await GetByIdAsync(id);
            return aufb?.Bezeichnung;
        }

        public override async Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            // Returns the Id of the first record whose Bezeichnung matches exactly, or null when
            // none matches; no record is created.
            long? aufbId = await EntityQueryBase
                .Where(e => e.Bezeichnung == bezeichnung)
                .Select(e => (long?)e.Id)
                .FirstOrDefaultAsync();

            return aufbId;
        }
        #endregion Add

        #region Update

        protected override async Task ChangeEntityBeforeAddingAsync(
            Aufbuchberechtigung entity,
            IBlueControlPrincipal principal)
        {
            // The base preparation runs before numbering so its changes are in place first.
            await base.ChangeEntityBeforeAddingAsync(entity, principal);

            // max: 20 aufbuchberechtigungen
            var existingNumbers = await EntityQueryBase
                .Select(it => it.Nummer)
                .ToHashSetAsync();
            // Counts distinct numbers already stored, so at 20 numbers any further add fails
            // before the requested number is even checked.
            if(existingNumbers.Count >= 20)
            {
                throw new AufbuchberechtigungMaxCountReached();
            }

            // Numbers above 20 are rejected, while zero or negative means auto-assign.
            if(entity.Nummer > 20)
            {
                throw new AufbuchberechtigungInvalidNummer();
            }

            // nummer = -1 bedeutet: es soll auto-ermittelt werden
            if(entity.Nummer <= 0)
            {
                // Picks the smallest unused number counting from 2, so auto-assignment never
                // yields 1. Example: existing {1, 2, 3, 5} gives 4.
                entity.Nummer = Enumerable.Range(2, 20).First(nr => !existingNumbers.Contains(nr));
            }
        }

        protected override async Task CheckEntityBeforeUpdateAsync(
            AufbuchberechtigungSetDTO entity,
            Aufbuchberechtigung entityDb,
            bool specialFlag,
            IBlueControlPrincipal principal)
        {
            // The stored record with number 1 is protected, and the check reads the stored value
            // so changing Nummer in the DTO cannot bypass it.
            if(entityDb.Nummer == 1)
            {
                throw new UpdateNotAllowed();
            }

            await base.CheckEntityBeforeUpdateAsync(entity, entityDb, specialFlag, principal);
        }

        protected override Task ChangeEntityBeforeUpdateAsync(
            Aufbuchberechtigung entityToDB,
            AufbuchberechtigungSetDTO newEntityData,
            Aufbuchberechtigung oldEntityDB,
            bool specialFlag,
            IBlueControlPrincipal principal)
        {
            // First pass: stored time windows whose Id no longer appears in the DTO list are
            // detached and marked for deletion in the context.
            var entriesToRemove = entityToDB.AufbuchberechtigungZeitList
                .Where(existingZeitEntity => newEntityData.AufbuchberechtigungZeitList.All(it => it.Id != existingZeitEntity.Id))
                .ToList();
            foreach(var entryToRemove in entriesToRemove)
            {
                entityToDB.AufbuchberechtigungZeitList.Remove(entryToRemove);
                DbContext.Remove(entryToRemove);
            }

            // Second pass: because the first pass removed every window missing from the DTO, First
            // always finds a match for each remaining window. Fields are assigned only when they
            // differ, so unchanged values are left alone.
            foreach(var zeitEntityToUpdate in entityToDB.AufbuchberechtigungZeitList)
            {
                AufbuchberechtigungZeitDTO zeitDtoWithNewData = newEntityData.AufbuchberechtigungZeitList.First(it => it.Id == zeitEntityToUpdate.Id);

                if(zeitEntityToUpdate.GueltigBis != zeitDtoWithNewData.GueltigBis)
                {
                    zeitEntityToUpdate.GueltigBis = zeitDtoWithNewData.GueltigBis;
                }
                if(zeitEntityToUpdate.GueltigVon != zeitDtoWithNewData.GueltigVon)
                {
                    zeitEntityToUpdate.GueltigVon = zeitDtoWithNewData.GueltigVon;
                }

                // A DTO without a time profile clears the stored reference.
                long? newZeitProfilId = zeitDtoWithNewData.Zeitprofil?.Id;
                if(zeitEntityToUpdate.ZeitprofilId != newZeitProfilId)
                {
                    zeitEntityToUpdate.ZeitprofilId = newZeitProfilId;
                }
            }

            // Third pass: DTO entries with Id below 1 are new. The query is lazy and is enumerated
            // once by the loop below, which runs after the update pass, so new windows are never
            // looked up by Id there.
            var entitiesToAdd = newEntityData.AufbuchberechtigungZeitList
                    .Where(it => it.Id < 1)
                    .Select(it =>
                    {
                        var newZeit = Mapper.Map<AufbuchberechtigungZeit>(it);
                        newZeit.Aufbuchberechtigung = entityToDB;
                        newZeit.AufbuchberechtigungId = entityToDB.Id;

                        // workaround for AutoMapper olimitations:
                        // AutoMapper creates new entities of ZeitprofilHeader
                        newZeit.Zeitprofil = null;
                        // As in AddAsync, only the foreign key is set, so an existing time profile
                        // is referenced instead of being inserted again.
                        newZeit.ZeitprofilId = it.Zeitprofil?.Id;

                        return newZeit;
                    });
            foreach(var entityToAdd in entitiesToAdd)
            {
                entityToDB.AufbuchberechtigungZeitList.Add(entityToAdd);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Transactions are generated only for door components whose time profiles actually
        /// changed, and nothing is generated when the list is empty.
        /// </summary>
        private async Task RefreshDoorComponentTimeProfileMatchesAndCreateTPTransactionsAsync(
            Aufbuchberechtigung entity,
            IBlueControlPrincipal principal)
        {
            // Refresh TimeProfiles for DoorComponents and create TPTransactions
            var changedDoorComponentIDs = await RefreshDoorComponentTimeProfilesAsync(entity, principal);
            if(changedDoorComponentIDs.Count > 0)
            {
                var transactionWorker = new TransaktionenWorker(ApiEnvironment);
                await transactionWorker.ErzeugeZeitprofileTransaktionenAsync(
                    IdFilter.FromList(changedDoorComponentIDs),
                    IdFilter.None,
                    true);
            }
        }

        protected override async Task AfterAddingAsync(
            Aufbuchberechtigung entity,
            IBlueControlPrincipal principal)
        {
            // Resolved here from the environment rather than taken from the injected field.
            var managerOrt = ApiEnvironment.ResolveService<IAufbuchberechtigungenOrtManager>();

            // Find all existing location for DeviceType WriteLocal for every Authorization
            // COPY ALL THESE LOCATIONS TO THE NEW BOOKUP AUTHORIZATION
            // (all together at once is faster than doing this when assigning every location)
            var writeLocalLocations = managerOrt.EntityQueryBase.Where(it => it.AufbuchberechtigungId == 1).ToList();
            var newLocations = writeLocalLocations.Select(it => new AufbuchberechtigungOrt()
            {
                AufbuchberechtigungId = entity.Id,
                TuerkomponenteId = it.TuerkomponenteId,
            }).ToList();
            // The locations must be stored before the refresh, because the refresh reads the
            // locations by this entity's Id.
            await managerOrt.AddRangeAsync(newLocations, principal, true);

            // Refresh TimeProfiles for DoorComponents and create TPTransactions
            await RefreshDoorComponentTimeProfileMatchesAndCreateTPTransactionsAsync(entity, principal);

            var worker = new TransaktionenWorker(ApiEnvironment);
            // Book-up calendar transactions are regenerated after every add and every update.
            await worker.ErzeugeAufbuchkalenderTransaktionenAsync();
        }

        protected override async Task AfterUpdateAsync(
            Aufbuchberechtigung entityToDB,
            Aufbuchberechtigung oldEntityDB,
            IBlueControlPrincipal principal)
        {
            // Refresh TimeProfiles for DoorComponents and create TPTransactions
            await RefreshDoorComponentTimeProfileMatchesAndCreateTPTransactionsAsync(entityToDB, principal);

            var worker = new TransaktionenWorker(ApiEnvironment);
            await worker.ErzeugeAufbuchkalenderTransaktionenAsync();
        }

        /// <summary>
        /// The change-log index label is the entity's Bezeichnung.
        /// </summary>
        protected override string? SetProtokollIndexBezeichnung(Aufbuchberechtigung entity, AktionsTyp aktionsTyp)
        {
            return entity.Bezeichnung;
        }
        #endregion Update

        #region Query

        /// <summary>
        /// Liste mit Aufbuchberechtigungen laden
        /// </summary>
        /// <param name="queryParameters">Filter, Suchkriterium und Sortierung</param>
        /// <returns>GetResult-Objekt mit Aufbuchberechtigungen, TotalItems und TotalPagesCount</returns>
        public async Task<PagedResult<AufbuchberechtigungDTO>> GetItemsAsync(AufbuchberechtigungDTO.ListQueryParameters queryParameters)
        {
            // Sorting compares the localized Bezeichnung and then Beschreibung with every "@@"
            // removed and null treated as empty; the parameters decide whether each sort applies.
            var queryable = EntityQueryBase.SortItemsByLocalizedProperty(
                    item => item.Bezeichnung?.Replace("@@", "") ?? "",
                    ApiEnvironment.Loc,
                    queryParameters,
                    "Bezeichnung")
                .SortItemsByLocalizedProperty(
                    item => item.Beschreibung?.Replace("@@", "") ?? "",
                    ApiEnvironment.Loc,
                    queryParameters,
                    "Beschreibung");

            // Paging, mapping to DTOs and the requested sort field and direction are handled by
            // PagedResult.
            return await PagedResult<AufbuchberechtigungDTO>.GetPagedResultAsync(
                Mapper,
                queryable,
                queryParameters.Page,
                queryParameters.PageSize,
                queryParameters.SortBy,
                queryParameters.Sort);
        }
        #endregion Query

        #region AfterChange

        /// <summary>
        /// When a location (door, etc.) is defined with DeviceType BookUp, this method must be called to ensure
        /// that all existing book up authorization definitions (ActorType User) are updated to include the
        /// new book up location. This means, we must create and add new AufbuchberechtigungenOrt entries for
        /// each location for every book up authorization.
        /// </summary>
        /// <param name="bookupReaderIDs">IDs of the new book up reader locations.</param>
        public async Task PopulateExistingBookupAuthorizationsWithNewBookupLocations(
            IEnumerable<long> bookupReaderIDs)
        {
            // A null sequence throws, while an empty one returns at once without logging or
            // opening a transaction.
            ArgumentNullException.ThrowIfNull(bookupReaderIDs, nameof(bookupReaderIDs));
            if(!bookupReaderIDs.Any())
            {
                return;
            }

            Logger.LogInformation(
                "Populating existing book up authorizations with the following new book up reader locations: {bookupReaderIDs}",
                bookupReaderIDs);

            // A transaction is returned only when this call has to open one; with an outer
            // transaction it is null and commit, rollback and dispose are left to the caller.
            IDbContextTransaction? transaction = await BeginTransactionIfNeededAsync(true);

            try
            {
                foreach(long doorComponentID in bookupReaderIDs)
                {
                    // For each door component a single query builds one location per existing
                    // authorization. Example: 3 reader IDs and 5 authorizations give 15 new
                    // locations over three range adds.
                    var locations = EntityQueryBase
                        .Select(bookupPermission => new AufbuchberechtigungOrt()
                        {
                            AufbuchberechtigungId = bookupPermission.Id,
                            TuerkomponenteId = doorComponentID,
                        })
                        .ToList();
                    // Rows are added under the environment's current user principal, not a
                    // passed-in principal.
                    await _managerOrt.AddRangeAsync(locations, ApiEnvironment.GetUserPrincipal(), true);
                }

                if(transaction is not null)
                {
                    await transaction.CommitAsync();
                }
            }
            catch(Exception e)
            {
                if(transaction is not null)
                {
                    // Rollback undoes every range add made by the loop, and the exception is
                    // rethrown after logging.
                    await transaction.RollbackAsync();
                }
                Logger.LogError(e, "Error while populating existing book up authorizations with new book up locations.");
                throw;
            }
            finally
            {
                if(transaction is not null)
                {
                    await transaction.DisposeAsync();
                }
            }
        }
        #endregion AfterChange

        #region Delete

        public override async Task DeleteAsync(Aufbuchberechtigung entity, IBlueControlPrincipal principal, AktionsTyp aktionstyp = AktionsTyp.Geloescht, bool withTransaction = true)
        {
            // cannot delete, if NunmmerEE == 1
            if(entity.Nummer == 1)
            {
                // The record numbered 1 can never be deleted, which matches the update guard.
                throw new DeleteNotAllowed();
            }

            // Throws when a key medium still references this authorization, before any related row
            // is removed.
            AssertDeletePossible(entity);

            // remove Zeit and Ort before remove Aufbuchberechtigung
            await _managerZeit.DeleteAllWithAufbuchIdAsync(entity.Id);

            // Refresh TimeProfiles for DoorComponents and create TPTransactions while the locations still exist
            await RefreshDoorComponentTimeProfileMatchesAndCreateTPTransactionsAsync(entity, principal);

            await _managerOrt.DeleteAllWithAufbuchIdAsync(entity.Id);

            // now delte Aufbuchberechtigung
            await base.DeleteAsync(entity, principal, aktionstyp, withTransaction);
        }
        private void AssertDeletePossible(BaseDataFields entity)
        {
            // Schliessmedien pruefen:

            var schliessmedien = ApiEnvironment.DbContext.Schliessmedien;
            // The existence check uses the raw DbSet, while the identifier for the message is read
            // through the key-medium manager's query.
            if(schliessmedien.Any(s => s.AufbuchberechtigungId == entity.Id))
            {
                var schliessmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();

                // Only the first matching key medium's LanbeNex is reported, not all of them.
                string? identListe = schliessmedienManager.EntityQueryBase
                    .Where(s => s.AufbuchberechtigungId == entity.Id)
                    .Select(s => s.LanbeNex.ToString())
                    .FirstOrDefault();

                // With no identifier found, the exception receives an empty string.
                throw new SchliessmediumZugeordnetDeleteNotPossible(identListe ?? string.Empty);
            }
        }
        #endregion Delete

        #region Private Methods

        /// <summary>
        /// Aktualisiert für eine Aufbuchberechtigung die gesammelten Zeitprofile an den gültigen Tuerkomponenten.
        /// Es kann sein, dass an einer der Türkomponenten das Zeitprofil nach dem Aufheben der Aufbuchberechtigungen
        /// ungültig ist und deshalb entfernt werden muss, oder, dass eine neue Buchung möglich ist und ein
        /// Zeitprofil hinzugefügt werden muss.
        /// </summary>
        private async Task<IReadOnlyCollection<long>> RefreshDoorComponentTimeProfilesAsync(
            Aufbuchberechtigung entityToDB,
            IBlueControlPrincipal principal)
        {
            // Reads the location rows straight from the DbSet of the location manager.
            var managerOrt = ApiEnvironment.ResolveService<IAufbuchberechtigungenOrtManager>();

            // Orte der Aufbuchberechtigung
            var locations = await managerOrt.EntityDbSet.Where(it => it.AufbuchberechtigungId == entityToDB.Id).ToListAsync();

            var doorComponentTimeProfileManager = ApiEnvironment.ResolveService<ITuerkomponentenZeitprofileManager>();
            var changedLocations = new List<long>();  // Türkomponenten, die aktualisiert wurden

            // Iteriere über alle zugeordneten Türkomponenten
            foreach(var location in locations)
            {
                // Gültige Zeitprofile bestimmt und entferne ungültige
                bool removed = await doorComponentTimeProfileManager.RemoveUnusedTimeProfilesForDoorComponentAsync(
                    location.TuerkomponenteId, principal);

                // Füge neue gültige Zeitprofile hinzu
                bool changed = await doorComponentTimeProfileManager.EnsureBookupLocationTimeProfilesAsync(location, principal);

                // Protokolliere geänderte Türkomponenten und melde sie zur Synchronisation an
                if(removed || changed)
                {
                    // A door component is reported when either step changed it; the caller uses
                    // the list to limit transaction generation.
                    changedLocations.Add(location.TuerkomponenteId);
                }
            }

            return changedLocations;
        }

        #endregion Private Methods
    }
}
