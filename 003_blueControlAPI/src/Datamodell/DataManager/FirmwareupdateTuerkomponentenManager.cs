/*
 * Manages the link rows that assign a Firmwareupdate to a Tuerkomponente, optionally with a
 * GeplanterZeitpunkt and a Programmiergeraet. Lookups read through EntityQueryBase.
 * AddOrUpdateAsync upserts links by TuerkomponenteId inside an optional transaction and can hand
 * links without a planned time to TransaktionenWorker. Missing links for LanbeNex values are
 * created lazily with the highest applicable firmware version. Before a link is added or updated,
 * the overridden hooks check that a planned time is used only for online components and that the
 * update fits the component. Deletion is refused while the component's Aktor has an active
 * firmware transaction.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Helper;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using blueControlAPI.Worker;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Helper.Extensions;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <summary>
    /// Specialises BaseDataManager for link entities, their read DTO and their Set DTO, and
    /// overrides its add, update and delete check hooks.
    /// </summary>
    public class FirmwareupdateTuerkomponentenManager : BaseDataManager<FirmwareupdateTuerkomponente, FirmwareupdateTuerkomponenteDTO, FirmwareupdateTuerkomponenteSetDTO>, IFirmwareupdateTuerkomponentenManager
    {
        /// <summary>
        /// Supplies the current UTC time for GetPendingFirmwareupdatesForOnlineTuerkomponenten.
        /// </summary>
        private readonly TimeProvider _timeProvider;
        /// <summary>
        /// Used only by CheckEntityBeforeDeleteAsync to find the Aktor that belongs to a
        /// Tuerkomponente.
        /// </summary>
        private readonly IAktorenManager _aktorenManager;
        /// <summary>
        /// Used by the applicability check to load an update and test its hardware compatibility.
        /// </summary>
        private readonly IFirmwareupdatesManager _firmwareupdatesManager;
        private readonly ITransaktionenManager _transaktionenManager;

        public FirmwareupdateTuerkomponentenManager(IApiEnvironment apiEnvironment) : base(apiEnvironment) 
        { 
            // Every dependency is resolved once here from the environment and kept for the
            // manager's lifetime.
            _timeProvider = apiEnvironment.ResolveService<TimeProvider>();
            _aktorenManager = apiEnvironment.ResolveService<IAktorenManager>();
            _firmwareupdatesManager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();
            _transaktionenManager = apiEnvironment.ResolveService<ITransaktionenManager>();
        }

        /// <summary>
        /// Returns the first link whose TuerkomponenteId matches, or null when none exists. No
        /// ordering is applied, so if several rows match, which one is returned is not fixed.
        /// Navigation properties are not included.
        /// </summary>
        public async Task<FirmwareupdateTuerkomponente> GetByTuerkomponenteIdAsync(long tuerkomponenteId)
        {
            var fwut = await EntityQueryBase.FirstOrDefaultAsync(fwut => fwut.TuerkomponenteId == tuerkomponenteId);

            return fwut;
        }

        /// <summary>
        /// Filters through the Tuerkomponente navigation's KomponentenId and runs synchronously.
        /// The navigation is only used in the filter and is not loaded into the results. An empty
        /// id list yields an empty list.
        /// </summary>
        public List<FirmwareupdateTuerkomponente> GetByTuerkomponenteKomponentenIds(IEnumerable<int> komponentenIds)
        {
            var fwut = EntityQueryBase.Where(fwut => komponentenIds.Contains(fwut.Tuerkomponente.KomponentenId)).ToList();

            return fwut;
        }

        /// <summary>
        /// Returns one link per LanbeNex that has a component, creating missing links with the newest
        /// applicable firmware update. A LanbeNex with no component or no update yields nothing.
        /// </summary>
        public async Task<IEnumerable<FirmwareupdateTuerkomponente>> GetOrAddForWhUidsIfNeededAsync(IReadOnlyCollection<long> whUids)
        {
            // Suche die Verknüpfungen, die schon bekannt sind ...
            var existing = EntityQueryBase.Include(fwut => fwut.Tuerkomponente)
                                           .Where(fwut => whUids.Contains(fwut.Tuerkomponente.LanbeNex))
                                           .ToDictionary(fwut => fwut.Tuerkomponente.LanbeNex);

            // ... und stelle fest, die noch nicht in der Datenbank angelegt sind (tatsächlich selten, daher kein HashComparing nötig)
            var missingWhUids = whUids.Except(existing.Keys).ToHashSet();

            // Wenn es keine fehlenden Verknüpfungen gibt, dann fertig
            if (missingWhUids.Count == 0)
                return existing.Values;

            // Holds the dictionary's value collection, and Concat below enumerates it lazily.
            // ToDictionary above throws if two existing links share one LanbeNex, so every
            // LanbeNex appears at most once here.
            var firstExisting = existing.Values;

            // Suche die fehlenden Geräte ...
            var missingFirmwareupdateTuerkomponenten = await AddForWhUidsIfNeededAsync(missingWhUids).ToListAsync();
            
            // ... und liefere die im vorherigen Schritt gesuchten und jetzt hinzugefügten Verknüpfungen.
            return firstExisting.Concat(missingFirmwareupdateTuerkomponenten);
        }

        /// <summary>
        /// Async iterator that works on tuples of Tuerkomponente and Firmwareupdate. A LanbeNex
        /// with no matching update forms no group and produces no link. Each link is added before
        /// it is yielded, so a caller that stops enumerating early leaves the remaining LanbeNex
        /// values without a link.
        /// </summary>
        private async IAsyncEnumerable<FirmwareupdateTuerkomponente> AddForWhUidsIfNeededAsync(IReadOnlyCollection<long> whUids)
        {
            // For each LanbeNex this keeps only the firmware update with the highest version.
            // Versions are compared as a major/minor/patch triplet, so 2.10.0 beats 2.9.5.
            var missingVersions = ApiEnvironment.ResolveService<IFirmwareupdatesManager>()
                .GetFirmwareupdatesForTuerkomponentenWhUids(whUids)
                .GroupBy(t => t.Item1.LanbeNex, (_, ts) => ts.MaxBy(it => new VersionTriplet(it.Item2.FwVersionMajor, it.Item2.FwVersionMinor, it.Item2.FwVersionPatch)))
                .ToList(); // muss hier komplett Materialisiert werden. Führt ansonsten dazu, dass in der WlService in
                           // GetDevicesUpdateApplicableAsync(...) SaveChangesAsync gefeuert wird, während hier noch eine Query auf läuft -> "Invalid Operation"

            foreach ((var tuerkomponente, var firmwareupdate) in missingVersions)
            {
                // Both the foreign keys and the navigation objects are set, so the returned link
                // already carries its component and update without a reload.
                var fwut = new FirmwareupdateTuerkomponente()
                {
                    FirmwareupdateId = firmwareupdate.Id,
                    Firmwareupdate = firmwareupdate,
                    TuerkomponenteId = tuerkomponente.Id,
                    Tuerkomponente = tuerkomponente
                };

                // Stored under the principal of the current environment, not a caller-supplied
                // one.
                await AddAsync(fwut, ApiEnvironment.GetUserPrincipal(), true);
                yield return fwut;
            }
        }

        /// <summary>
        /// Upserts links keyed by TuerkomponenteId: an input whose component already has a link
        /// updates that row, and any other input creates a new row. Two inputs with the same new
        /// TuerkomponenteId therefore create two rows. With withTransaction false, no commit or
        /// rollback happens here and the caller keeps that control.
        /// </summary>
        public async Task<List<FirmwareupdateTuerkomponente>> AddOrUpdateAsync(List<FirmwareupdateTuerkomponenteSetDTO> firmwareupdateTuerkomponenten, IBlueControlPrincipal principal, bool createVnFirmwareupdateTransaktionenForAddedImmediateUpdates, bool withTransaction = true)
        {
            // A null result means no transaction is owned here, and every commit, rollback and
            // dispose below is skipped.
            var transaction = await BeginTransactionIfNeededAsync(withTransaction);
            try
            {
                // Deduplicated so the lookup query sends each component id only once.
                var tuerkomponenteIds = firmwareupdateTuerkomponenten.Select(fwut => fwut.TuerkomponenteId).ToHashSet();

                var db = EntityQueryBase.Where(fwut => tuerkomponenteIds.Contains(fwut.TuerkomponenteId));

                // Keyed by TuerkomponenteId, so two stored links for one component make
                // ToDictionaryAsync throw.
                var items = await db.ToDictionaryAsync(fwut => fwut.TuerkomponenteId);

                var itemsToAdd = new List<FirmwareupdateTuerkomponente>();
                var itemsToUpdate = new List<FirmwareupdateTuerkomponenteSetDTO>();

                foreach (var item in firmwareupdateTuerkomponenten)
                {
                    if (items.TryGetValue(item.TuerkomponenteId, out var existingItem))
                    {
                        // Takes the stored row's base fields into the DTO so the update keeps them
                        // instead of the client's values.
                        item.CopyBaseFieldsFrom(existingItem);
                        itemsToUpdate.Add(item);
                        continue;
                    }

                    // Resets the base fields before mapping, so the new entity does not take them
                    // from the input.
                    item.ClearBaseFields();

                    var itemDb = ApiEnvironment.Mapper.Map<FirmwareupdateTuerkomponente>(item);

                    itemsToAdd.Add(itemDb);
                }

                // Updates run before inserts. Both lists may be empty.
                await UpdateRangeAsync(itemsToUpdate, false, principal, false);
                await AddRangeAsync(itemsToAdd, principal, false);

                // For updated rows this holds the entities loaded for the dictionary, not the
                // input DTOs. Added rows follow them, so input order is not kept. Example: inputs
                // for components 3 (existing) and 9 (new) give [row for 3, new row for 9].
                var addedOrUpdatedItems = items.Values.Concat(itemsToAdd).ToList();

                // Lade Firmwareupdate in EF, damit im DTO vernünftige Werte sind und wir den Zeitstempel usw. haben
                foreach (var futk in addedOrUpdatedItems)
                {
                    // Each link gets its Firmwareupdate, Tuerkomponente and Programmiergeraet
                    // references loaded one by one, so the returned entities can be mapped to DTOs
                    // with full values.
                    await ApiEnvironment.DbContext.EnsureReferenceLoadedAsync(futk, e => e.Firmwareupdate);
                    await ApiEnvironment.DbContext.EnsureReferenceLoadedAsync(futk, e => e.Tuerkomponente);
                    await ApiEnvironment.DbContext.EnsureReferenceLoadedAsync(futk, e => e.Programmiergeraet);
                }

                if (createVnFirmwareupdateTransaktionenForAddedImmediateUpdates)
                {
                    // Sofort ausgeführte Firmwareupdates, sind solche, bei denen kein geplanter Zeitpunkt angegeben wurde. Wir können eine Transaktion
                    // für die Durchführung erzeugen, die direkt gerendert wird. Dabei kümmern wir uns ausschließlich um die neu hinzugefügten oder
                    // geänderten Zuordnungen, nicht um irgendetwas anderes
                    var immediateUpdates = addedOrUpdatedItems.Where(it => it.GeplanterZeitpunkt is null).ToList();

                    // The worker is created only when at least one link has a null
                    // GeplanterZeitpunkt. Links with a planned time are skipped here.
                    if (immediateUpdates.Count > 0)
                    {
                        var transaktionenWorker = new TransaktionenWorker(ApiEnvironment);

                        await transaktionenWorker.ErzeugeVnFirmwareupdateTransaktionenAsync(ApiEnvironment, immediateUpdates, false);
                    }
                }

                if (transaction != null)
                {
                    // The commit comes after the transactions are created, so the link changes and
                    // the generated transactions are stored or dropped together.
                    await transaction.CommitAsync();
                }

                return addedOrUpdatedItems;
            }
            catch (Exception ex)
            {
                // Undoes the updates, inserts and any created transactions of this call before the
                // error is handled.
                if (transaction != null)
                {
                    await transaction.RollbackAsync();
                }

                ExceptionHandler.HandleException(ex);
                // A bare throw rethrows the original exception with its stack after
                // ExceptionHandler has processed it.
                throw;
            }
            finally
            {
                if (transaction != null)
                {
                    // Runs on success and on failure, and only for a transaction opened by this
                    // call.
                    await transaction.DisposeAsync();
                }
            }
        }

        /// <summary>
        /// Loads the requested links with their update, its compatibilities and the component, and
        /// passes them to TransaktionenWorker. AsSplitQuery runs the includes as separate SQL
        /// queries instead of one joined result that repeats rows per compatibility.
        /// </summary>
        public async Task SendToBxpAsync(List<long> ids)
        {         
            var firmwareupdateTuerkomponenten = await EntityQueryBase.Include(e => e.Firmwareupdate)
                                                                     .ThenInclude(e => e.FirmwareupdateKompatibilitaeten)
                                                                     .Include(e => e.Tuerkomponente)
                                                                     .Where(fwut => ids.Contains(fwut.Id)).AsSplitQuery().ToListAsync();

            // Every requested id must exist. Example: ids [5, 7] with only 5 found throws
            // ObjectNotFound. Repeated ids pass, and an empty list reaches the worker with no
            // links.
            if (ids.Any(id => !firmwareupdateTuerkomponenten.Any(fwut => fwut.Id == id)))
            {
                throw new ObjectNotFound();
            }

            // A single online component in the batch rejects the whole batch before anything is
            // sent.
            if (firmwareupdateTuerkomponenten.Any(fwut => fwut.Tuerkomponente.OnlineKomponente))
            {
                throw new ObjectIsInvalid("Nur Updates für Offline-Komponenten");
            }

            var transaktionenWorker = new TransaktionenWorker(ApiEnvironment);

            await transaktionenWorker.UebertrageUpdateTransaktionenAsync(firmwareupdateTuerkomponenten);
        }

        /// <summary>
        /// Returns an unexecuted query for online components whose link has no planned time or a
        /// planned time that has already passed. Example: with now at 10:00, links planned for
        /// 09:30 or with none are included, and one planned for 10:30 is not.
        /// </summary>
        public IQueryable<FirmwareupdateTuerkomponente> GetPendingFirmwareupdatesForOnlineTuerkomponenten()
        {
            // Captured when the method is called. A query enumerated later still uses this moment.
            var now = _timeProvider.GetUtcNow().UtcDateTime;

            var db = EntityQueryBase.Include(it => it.Firmwareupdate)
                                    .Include(it => it.Tuerkomponente)
                                    .Where(it => it.Tuerkomponente.OnlineKomponente &&
                                                (it.GeplanterZeitpunkt == null || it.GeplanterZeitpunkt <= now));

            return db;
        }

        /// <summary>
        /// The schedule check runs first because it needs no update lookup. Both checks throw
        /// instead of returning a result.
        /// </summary>
        protected override async Task CheckEntityBeforeAddingAsync(FirmwareupdateTuerkomponente entity)
        {
            // Prüfe geplanter Zeitpunkt (nur für Online-Komponenten)
            CheckGeplanterZeitpunktNurFuerOnlineTuerkomponente(entity.GeplanterZeitpunkt, entity.TuerkomponenteId);

            // Prüfe, ob das Firmware-Update überhaupt auf diese Komponente angewendet werden kann
            await CheckFirmwareupdateIsApplicableForTuerkomponenteAsync(entity.FirmwareupdateId, entity.TuerkomponenteId);
        }

        /// <summary>
        /// Checks the incoming entity's values, not those of the stored entityDb, so a changed
        /// component or update is checked again.
        /// </summary>
        protected override async Task CheckEntityBeforeUpdateAsync(FirmwareupdateTuerkomponente entity, FirmwareupdateTuerkomponente entityDb, bool specialFlag, IBlueControlPrincipal principal)
        {
            // Prüfe geplanter Zeitpunkt (nur für Online-Komponenten)
            CheckGeplanterZeitpunktNurFuerOnlineTuerkomponente(entity.GeplanterZeitpunkt, entity.TuerkomponenteId);

            // Prüfe, ob das Firmware-Update überhaupt auf diese Komponente angewendet werden kann
            await CheckFirmwareupdateIsApplicableForTuerkomponenteAsync(entity.FirmwareupdateId, entity.TuerkomponenteId);
        }

        /// <summary>
        /// Overload for updates that arrive as a Set DTO, with the same two checks applied to the
        /// DTO's fields.
        /// </summary>
        protected override async Task CheckEntityBeforeUpdateAsync(FirmwareupdateTuerkomponenteSetDTO entity, FirmwareupdateTuerkomponente entityDb, bool specialFlag, IBlueControlPrincipal principal)
        {
            // Prüfe geplanter Zeitpunkt (nur für Online-Komponenten)
            CheckGeplanterZeitpunktNurFuerOnlineTuerkomponente(entity.GeplanterZeitpunkt, entity.TuerkomponenteId);

            // Prüfe, ob das Firmware-Update überhaupt auf diese Komponente angewendet werden kann
            await CheckFirmwareupdateIsApplicableForTuerkomponenteAsync(entity.FirmwareupdateId, entity.TuerkomponenteId);
        }

        /// <summary>
        /// Returns true at once when the component has no Aktor, and then the base delete check is
        /// not called. With an Aktor, an active default firmware transaction for it blocks the
        /// delete. Otherwise the base check decides.
        /// </summary>
        protected override async Task<bool> CheckEntityBeforeDeleteAsync(FirmwareupdateTuerkomponente entity, IBlueControlPrincipal principal)
        {
            var aktor = await _aktorenManager.GetByTuerkomponenteIdAsync(entity.TuerkomponenteId);

            if (aktor is null)
            {
                return true;
            }

            var aktiveFirmwareUpdateTransaktionExists = await _transaktionenManager.GetActiveVnFirmwareupdateTransaktionen(FirmwareupdateVnTransaktionsArt.Default).AnyAsync(it => it.AktorId == aktor.Id);

            if (aktiveFirmwareUpdateTransaktionExists)
            {
                throw new ScheduledFwUpdateDeleteNotAllowedBecauseUpdateIsBeingExecuted();
            }

            var baseDataDeletePossible = await base.CheckEntityBeforeDeleteAsync(entity, principal);

            return baseDataDeletePossible;
        }

        /// <summary>
        /// The component is read untracked, so this check does not attach a second instance to the
        /// context. Hardware compatibility is checked before general applicability. Each check
        /// throws on failure.
        /// </summary>
        private async Task CheckFirmwareupdateIsApplicableForTuerkomponenteAsync(long firmwareupdateId, long tuerkomponenteId)
        {
            var tuerkomponente = await DbContext.Tuerkomponenten.AsNoTracking().FirstOrDefaultAsync(it => it.Id == tuerkomponenteId);

            if (tuerkomponente == null)
            {
                throw new ObjectNotFound();
            }

            var firmwareUpdate = await _firmwareupdatesManager.GetFirmwareupdateForUpdateAsync(firmwareupdateId);
            
            // Prüfe, ob die HW-Version passt
            _firmwareupdatesManager.CheckHardwareTyp(firmwareUpdate.FirmwareupdateKompatibilitaeten, tuerkomponente);

            _firmwareupdatesManager.CheckUpdateApplicable(tuerkomponente, firmwareUpdate);
        }

        /// <summary>
        /// Without a planned time, nothing is checked and no query runs.
        /// </summary>
        private void CheckGeplanterZeitpunktNurFuerOnlineTuerkomponente(DateTime? geplanterZeitpunkt, long tuerkomponenteId)
        {
            if (!geplanterZeitpunkt.HasValue) { return; }
            
            // Synchronous query, unlike the async applicability check. An unknown component id
            // throws ObjectNotFound.
            var tuerkomponente = DbContext.Tuerkomponenten.AsNoTracking().FirstOrDefault(it => it.Id == tuerkomponenteId);

            if (tuerkomponente == null)
            {
                throw new ObjectNotFound();
            }

            if (!tuerkomponente.OnlineKomponente)
            {
                throw new FwUpdateScheduledExecutionIsForOnlineComponentsOnly();
            }
        }

        /// <summary>
        /// Deletes every link of one firmware update in a single range call and returns how many
        /// were found. With no links, DeleteRangeAsync is skipped and 0 is returned.
        /// </summary>
        public async Task<int> DeleteByFirmwareupdateIdAsync(long firmwareupdateId, IBlueControlPrincipal principal)
        {
            var entityList = await EntityQueryBase.Where(fwut => fwut.FirmwareupdateId == firmwareupdateId).ToListAsync();

            if (entityList.Count > 0)
            {
                await DeleteRangeAsync(entityList, principal, AktionsTyp.Geloescht, true);
            }

            return entityList.Count;
        }
    }
}
