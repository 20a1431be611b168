/*
 * Keeps the assignments of firmware updates to Zkz devices, one row per ZkzId, which are stored,
 * checked and turned into transactions. AddOrUpdateAsync splits the incoming DTOs into updates of
 * existing rows and inserts of new ones, loads each result's Firmwareupdate and Zkz, and at once
 * creates transactions for entries with no planned time. The add and update hooks all run the same
 * applicability check against the Zkz and the firmware update. Deleting is blocked while an active
 * firmware update transaction exists for the same Zkz.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public class FirmwareupdateZkzManager(IApiEnvironment apiEnvironment) : BaseDataManager<FirmwareupdateZkz, FirmwareupdateZkzDTO, FirmwareupdateZkzSetDTO>(apiEnvironment), IFirmwareupdateZkzManager
{
    private readonly TimeProvider _timeProvider = apiEnvironment.ResolveService<TimeProvider>();
    private readonly IFirmwareupdatesManager _firmwareupdatesManager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();
    private readonly ITransaktionenManager _transaktionenManager = apiEnvironment.ResolveService<ITransaktionenManager>();

    public async Task<FirmwareupdateZkz?> GetByZkzIdAsync(long zkzId)
    {
        // Returns the first row for the ZkzId, or null when none exists.
        FirmwareupdateZkz? entity = await EntityQueryBase.FirstOrDefaultAsync(fwu => fwu.ZkzId == zkzId);
        return entity;
    }

    public async Task<List<FirmwareupdateZkz>> AddOrUpdateAsync(IReadOnlyCollection<FirmwareupdateZkzSetDTO> firmwareupdateZkzs, IBlueControlPrincipal principal, bool withTransaction = true)
    {
        // When withTransaction is false no transaction is started here and transaction stays null,
        // so commit and rollback are both skipped and the caller's transaction decides.
        await using var transaction = await BeginTransactionIfNeededAsync(withTransaction);
        try
        {
            // Existing rows are read in one query over all requested ZkzIds and keyed by ZkzId for
            // the split below.
            HashSet<long> zkzIds = firmwareupdateZkzs.Select(fwut => fwut.ZkzId).ToHashSet();
            IQueryable<FirmwareupdateZkz> ct = EntityQueryBase.Where(fwut => zkzIds.Contains(fwut.ZkzId));
            Dictionary<long, FirmwareupdateZkz> items = await ct.ToDictionaryAsync(fwut => fwut.ZkzId);

            List<FirmwareupdateZkz> itemsToAdd = [];
            List<FirmwareupdateZkzSetDTO> itemsToUpdate = [];

            foreach (FirmwareupdateZkzSetDTO fwutSet in firmwareupdateZkzs)
            {
                if (items.TryGetValue(fwutSet.ZkzId, out FirmwareupdateZkz? fwut))
                {
                    // The DTO takes its base fields from the stored row before it is queued as an
                    // update of that row.
                    fwutSet.CopyBaseFieldsFrom(fwut);
                    itemsToUpdate.Add(fwutSet);
                }
                else
                {
                    fwutSet.ClearBaseFields();
                    FirmwareupdateZkz fwutToAdd = ApiEnvironment.Mapper.Map<FirmwareupdateZkz>(fwutSet);
                    // If the input holds the same new ZkzId twice, the earlier mapped entity is
                    // dropped, so the last DTO wins and only one row is inserted.
                    itemsToAdd.RemoveAll(it => it.ZkzId == fwutSet.ZkzId);
                    itemsToAdd.Add(fwutToAdd);
                }
            }

            await UpdateRangeAsync(itemsToUpdate, false, principal, false);
            await AddRangeAsync(itemsToAdd, principal, false);

            // The result holds the rows loaded before the update plus the newly added entities.
            List<FirmwareupdateZkz> addedOrUpdatedItems = [.. items.Values, .. itemsToAdd];

            foreach (var futk in addedOrUpdatedItems)
            {
                // The navigation properties are loaded here because the transaction worker below
                // and callers of the result use Firmwareupdate and Zkz.
                await ApiEnvironment.DbContext.EnsureReferenceLoadedAsync(futk, e => e.Firmwareupdate);
                await ApiEnvironment.DbContext.EnsureReferenceLoadedAsync(futk, e => e.Zkz);
            }

            // A null GeplanterZeitpunkt means update now, so transactions for those entries are
            // created before the commit and share its fate; entries with a planned time are left
            // for later.
            List<FirmwareupdateZkz> firmwareupdateZkzToScheduleNow = [.. addedOrUpdatedItems.Where(it => it.GeplanterZeitpunkt is null)];

            if (firmwareupdateZkzToScheduleNow.Count > 0)
            {
                TransaktionenWorker transaktionenWorker = new(ApiEnvironment);
                await transaktionenWorker.ErzeugeZkzFirmwareupdateTransaktionenAsync(firmwareupdateZkzToScheduleNow, false);
            }

            if (transaction is not null)
            {
                await transaction.CommitAsync();
            }

            return addedOrUpdatedItems;
        }
        catch (Exception e)
        {
            // On any failure the transaction started here is rolled back, the exception goes to
            // the handler and is then rethrown unchanged.
            if (transaction is not null)
            {
                await transaction.RollbackAsync();
            }

            ExceptionHandler.HandleException(e);
            throw;
        }
    }

    public IQueryable<FirmwareupdateZkz> GetPendingFirmwareupdates()
    {
        // The current UTC time is read once and fixed in the query; for example, a row planned one
        // minute after this moment is not returned, even if the query runs later.
        DateTime now = _timeProvider.GetUtcNow().UtcDateTime;
        IQueryable<FirmwareupdateZkz> query = EntityQueryBase
            .Include(it => it.Firmwareupdate)
            .Include(it => it.Zkz)
            .Where(it => it.GeplanterZeitpunkt == null || it.GeplanterZeitpunkt <= now);
        return query;
    }
    /// <summary>
    /// Adding and both update variants run the same check on FirmwareupdateId and ZkzId, so an
    /// update can't move an entry to a Zkz or firmware the device can't take.
    /// </summary>
    protected override async Task CheckEntityBeforeAddingAsync(FirmwareupdateZkz entity)
    {
        await CheckFirmwareupdateIsApplicableForZkzAsync(entity.FirmwareupdateId, entity.ZkzId);
    }

    protected override async Task CheckEntityBeforeUpdateAsync(FirmwareupdateZkz entity, FirmwareupdateZkz entityDb, bool specialFlag, IBlueControlPrincipal? principal)
    {
        await CheckFirmwareupdateIsApplicableForZkzAsync(entity.FirmwareupdateId, entity.ZkzId);
    }

    protected override async Task CheckEntityBeforeUpdateAsync(FirmwareupdateZkzSetDTO entity, FirmwareupdateZkz entityDb, bool specialFlag, IBlueControlPrincipal? principal)
    {
        await CheckFirmwareupdateIsApplicableForZkzAsync(entity.FirmwareupdateId, entity.ZkzId);
    }

    protected override async Task<bool> CheckEntityBeforeDeleteAsync(FirmwareupdateZkz entity, IBlueControlPrincipal principal)
    {
        // Any active Zkz firmware update transaction for this ZkzId blocks the delete, whatever
        // firmware update it belongs to.
        bool isBeingExecuted = await _transaktionenManager.GetActiveZkzFirmwareupdateTransaktionen().AnyAsync(it => it.ZkzId == entity.ZkzId);

        if (isBeingExecuted)
        {
            throw new ScheduledFwUpdateDeleteNotAllowedBecauseUpdateIsBeingExecuted();
        }

        bool allowDelete = await base.CheckEntityBeforeDeleteAsync(entity, principal);
        return allowDelete;
    }


    private async Task CheckFirmwareupdateIsApplicableForZkzAsync(long firmwareupdateId, long zkzId)
    {
        // The Zkz is read without tracking, as it is only inspected; a missing Zkz throws
        // ObjectNotFound before the firmware update is fetched.
        Zkz? zkz = await DbContext.Zkz.AsNoTracking().FirstOrDefaultAsync(it => it.Id == zkzId);

        if (zkz is null)
        {
            throw new ObjectNotFound();
        }

        Firmwareupdate firmwareupdate = await _firmwareupdatesManager.GetFirmwareupdateForUpdateAsync(firmwareupdateId);

        _firmwareupdatesManager.CheckHardwareTyp(firmwareupdate.FirmwareupdateKompatibilitaeten, zkz);
        _firmwareupdatesManager.CheckUpdateApplicable(zkz, firmwareupdate);
    }


    public async Task<int> DeleteByFirmwareupdateIdAsync(long firmwareupdateId, IBlueControlPrincipal principal)
    {
        // Returns how many rows matched; with zero matches no delete call is made and 0 is
        // returned.
        List<FirmwareupdateZkz> entityList = await EntityQueryBase.Where(fwu => fwu.FirmwareupdateId == firmwareupdateId).ToListAsync();

        if (entityList.Count > 0)
        {
            await DeleteRangeAsync(entityList, principal, Helper.GlobalEnums.AktionsTyp.Geloescht, true);
        }

        return entityList.Count;
    }
}
