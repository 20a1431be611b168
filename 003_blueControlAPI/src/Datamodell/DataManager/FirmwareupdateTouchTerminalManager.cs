/*
 * Stores and runs firmware update jobs for touch terminals, with each record matched to its
 * terminal by TouchTerminalId. AddOrUpdateAsync splits incoming DTOs into updates of stored rows
 * and new entities and saves both inside an optional transaction. It then loads each record's
 * firmware update and terminal and passes the unscheduled records to TransaktionenWorker for
 * immediate execution. GetPendingFirmwareupdates returns the records that are due. Adds and
 * updates are first checked for hardware compatibility, and a delete is refused while a touch
 * terminal firmware transaction is active for the terminal's actuator.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace blueControlAPI.Datamodell.DataManager
{
	public class FirmwareupdateTouchTerminalManager(IApiEnvironment apiEnvironment) : BaseDataManager<FirmwareupdateTouchTerminal, FirmwareupdateTouchTerminalDTO, FirmwareupdateTouchTerminalSetDTO>(apiEnvironment), IFirmwareupdateTouchTerminalManager
	{
		public async Task<FirmwareupdateTouchTerminal> GetByTouchTerminalIdAsync(long touchTerminalId)
		{
			// FirstOrDefaultAsync yields null when no record exists for this terminal.
			var result = await EntityQueryBase!.FirstOrDefaultAsync(fwu => fwu.TouchTerminalId == touchTerminalId);
			return result;
		}

		public async Task<List<FirmwareupdateTouchTerminal>> AddOrUpdateAsync(IReadOnlyCollection<FirmwareupdateTouchTerminalSetDTO> firmwareupdateTouchTerminals, IBlueControlPrincipal principal, bool withTransaction = true)
		{
			// When no transaction comes back, the commit, rollback and dispose steps below are all
			// skipped.
			var transaction = await BeginTransactionIfNeededAsync(withTransaction);
			try
			{
				// Schritt 1: Existierende Einträge sammeln
				var touchTerminalIds = firmwareupdateTouchTerminals.Select(it => it.TouchTerminalId).ToHashSet();
				// Stored rows are keyed by TouchTerminalId. ToDictionaryAsync throws if the
				// database holds two rows for the same terminal.
				var existingEntities = await EntityQueryBase!
					.Where(it => touchTerminalIds.Contains(it.TouchTerminalId))
					.ToDictionaryAsync(it => it.TouchTerminalId);
				// Listen für Updates und neue Objekte
				var itemsToAdd = new List<FirmwareupdateTouchTerminal>();
				var itemsToUpdate = new List<FirmwareupdateTouchTerminalSetDTO>();
				// Schritt 2: Daten iterieren und kategorisieren
				foreach (var item in firmwareupdateTouchTerminals)
				{
					// A terminal that already has a row is updated in place instead of getting a
					// second row.
					if (existingEntities.TryGetValue(item.TouchTerminalId, out var existingItem))
					{
						// Für den Services Id Update
						item.CopyBaseFieldsFrom(existingItem);
						// CopyBaseFieldsFrom copies the stored row's base fields onto the DTO, so
						// the update targets that row.
						itemsToUpdate.Add(item);
					}
					else
					{
						// Für neue Objekte sicherstellen, dass Base-Felder korrekt sind
						item.ClearBaseFields();
						// ClearBaseFields runs before mapping, so values the caller left in the
						// base fields are not carried into the new entity.
						FirmwareupdateTouchTerminal newItem = ApiEnvironment.Mapper!.Map<FirmwareupdateTouchTerminal>(item);
						itemsToAdd.Add(newItem);
					}
				}
				// Update der vorhandenen Einträge
				await UpdateRangeAsync(itemsToUpdate, false, principal, false);
				// Hinzufügen neuer Einträge
				await AddRangeAsync(itemsToAdd, principal, false);
				// Datenbank-Referenzen
				var addedOrUpdatedItems = existingEntities.Values.Concat(itemsToAdd).ToList();
				// The list holds the entities loaded in step 1 plus the newly added ones, not the
				// DTOs, and it is what the method returns.
				foreach (var futt in addedOrUpdatedItems)
				{
					// Both references are loaded so the worker and the caller can read the
					// firmware update and the terminal.
					await ApiEnvironment.DbContext.EnsureReferenceLoadedAsync(futt, e => e.Firmwareupdate);
					await ApiEnvironment.DbContext.EnsureReferenceLoadedAsync(futt, e => e.TouchTerminal);
				}
				// Only records without a planned time run now. For example, with one null time and
				// one future time, only the first goes to the worker. The second waits until
				// GetPendingFirmwareupdates finds it due.
				var itemsToExecute = addedOrUpdatedItems.Where(it => it.GeplanterZeitpunkt == null).ToList();
				if (itemsToExecute.Count > 0)
				{
					var worker = new TransaktionenWorker(ApiEnvironment);
					await worker.ErzeugeVnFirmwareupdateTransaktionenAsync(ApiEnvironment, itemsToExecute, false);
				}
				// Erfolgreiche Transaktion abschließen
				if (transaction is not null) await transaction.CommitAsync();
				return addedOrUpdatedItems;
			}
			catch (Exception ex)
			{
				// A failure in any step, including the worker, rolls back the transaction before
				// the exception is handled and rethrown unchanged.
				if (transaction is not null) await transaction.RollbackAsync();
				ExceptionHandler.HandleException(ex);
				throw;
			}
			finally
			{
				if (transaction is not null) await transaction.DisposeAsync();
			}
		}

		public IQueryable<FirmwareupdateTouchTerminal> GetPendingFirmwareupdates()
		{
			// The current UTC time comes from the injected TimeProvider. The <= comparison counts
			// a record planned exactly at now as pending.
			var now = ApiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime;
			var query = EntityQueryBase!
				.Include(it => it.Firmwareupdate)
				.Include(it => it.TouchTerminal)
				.Where(it => it.GeplanterZeitpunkt == null || it.GeplanterZeitpunkt <= now);
			return query;
		}

		protected override async Task CheckEntityBeforeAddingAsync(FirmwareupdateTouchTerminal entity)
		{
			// New records get the same compatibility check as both update overloads.
			await CheckFirmwareupdateIsApplicableForTouchTerminalAsync(entity.FirmwareupdateId, entity.TouchTerminalId);
		}

		protected override async Task CheckEntityBeforeUpdateAsync(FirmwareupdateTouchTerminal entity, FirmwareupdateTouchTerminal entityDb, bool specialFlag, IBlueControlPrincipal principal)
		{
			await CheckFirmwareupdateIsApplicableForTouchTerminalAsync(entity.FirmwareupdateId, entity.TouchTerminalId);
		}

		protected override async Task CheckEntityBeforeUpdateAsync(FirmwareupdateTouchTerminalSetDTO entity, FirmwareupdateTouchTerminal entityDb, bool specialFlag, IBlueControlPrincipal principal)
		{
			await CheckFirmwareupdateIsApplicableForTouchTerminalAsync(entity.FirmwareupdateId, entity.TouchTerminalId);
		}

		protected override async Task<bool> CheckEntityBeforeDeleteAsync(FirmwareupdateTouchTerminal entity, IBlueControlPrincipal principal)
		{
			//check laufende SFU
			var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
			// The terminal's door component supplies the actuator id that active transactions are
			// keyed by.
			var aktorId = await tuerkomponentenManager.GetFirstAktorIdByTouchTerminalIdAsync(entity.TouchTerminalId);
			if (!aktorId.HasValue) //never null but handle just in case
			{
				//no hardware id, no active transactions
				return await base.CheckEntityBeforeDeleteAsync(entity, principal);
			}
			var transactionManager = ApiEnvironment.ResolveService<ITransaktionenManager>();
			// Only active transactions of kind TouchTerminal for that actuator block the delete.
			var isActiveFirmwareupdateTransaktion = await transactionManager.GetActiveVnFirmwareupdateTransaktionen(FirmwareupdateVnTransaktionsArt.TouchTerminal).AnyAsync(it => it.AktorId == aktorId);
			if (isActiveFirmwareupdateTransaktion)
			{
				throw new ScheduledFwUpdateDeleteNotAllowedBecauseUpdateIsBeingExecuted();
			}
			return await base.CheckEntityBeforeDeleteAsync(entity, principal);
		}

		private async Task CheckFirmwareupdateIsApplicableForTouchTerminalAsync(long firmwareupdateId, long touchTerminalId)
		{
			var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
			// The query uses AsNoTracking because it only reads, so the loaded door component is
			// not tracked by the context.
			var tuerkomponente = await tuerkomponentenManager.EntityQueryBase
										   .AsNoTracking()
										   .Include(tk => tk.TouchTerminal)
										   .FirstOrDefaultAsync(tk => tk.TouchTerminalId == touchTerminalId);
			// Throws ObjectNotFound when there is no door component for the terminal or the
			// component has no terminal.
			var touchTerminal = tuerkomponente?.TouchTerminal ?? throw new ObjectNotFound();
			var firmwareupdatesManager = ApiEnvironment.ResolveService<IFirmwareupdatesManager>();
			var firmwareUpdate = await firmwareupdatesManager.GetFirmwareupdateForUpdateAsync(firmwareupdateId);
			// Hardware compatibility is checked first, then whether the update applies to the
			// terminal.
			firmwareupdatesManager.CheckHardwareTyp(firmwareUpdate.FirmwareupdateKompatibilitaeten!, touchTerminal);
			firmwareupdatesManager.CheckUpdateApplicable(touchTerminal, firmwareUpdate);
		}

		public async Task<int> DeleteByFirmwareupdateIdAsync(long firmwareupdateId, IBlueControlPrincipal principal)
		{
			// Returns the number of records found. If there are none, it returns zero and
			// DeleteRangeAsync is not called.
			var entityList = await EntityQueryBase!.Where(fwu => fwu.FirmwareupdateId == firmwareupdateId).ToListAsync();
			if (entityList.Count > 0)
			{
				await DeleteRangeAsync(entityList, principal, AktionsTyp.Geloescht);
			}
			return entityList.Count;
		}
	}
}
