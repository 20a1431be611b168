/*
 * Closes the pending transactions of one ZKZ, optionally limited to the Aktoren of one
 * Tuerkomponente. While the running ZKZ com task is cancelled and
 * ZkzTransaktionenAbschliessenAsync closes transactions, an active ZKZ is marked inactive in the
 * database. A finally block restores that flag. When the API context has an open database
 * transaction, the flag updates go through a separately built context, which is disposed at the
 * end.
 */
using blueControlAPI.ComTask.Helper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.Worker;

public partial class TransaktionenWorker
{
    public async Task CloseAllZkzTransactionsAsync(long zkzId, long? onlyForTuerkomponenteId = null)
    {
        var zkzManager = _apiEnvironment.ResolveService<IZkzManager>();
        var zkz = await zkzManager.GetByIdAsync(zkzId) ?? throw new ObjectNotFound($"{nameof(Zkz)} {zkzId}");
        // Stays null without a Tuerkomponente; otherwise it holds that component's Aktor ids,
        // which may be an empty list.
        List<long>? relevantAktorIds = null;

        if (onlyForTuerkomponenteId.HasValue)
        {
            var tuerkomponentenManager = _apiEnvironment.ResolveService<ITuerkomponentenManager>();
            var tuerkomponente = await tuerkomponentenManager.EntityDbSet
                .Where(tk => tk.Id == onlyForTuerkomponenteId.Value)
                .Select(tk => new { tk.ZkzId })
                .FirstOrDefaultAsync() ?? throw new ObjectNotFound($"{nameof(Tuerkomponente)} {onlyForTuerkomponenteId}");

            // The component must belong to this ZKZ; the check throws before any flag or task is
            // touched.
            if (tuerkomponente.ZkzId != zkzId)
            {
                throw new TuerkomponenteNeedsZkzAssignment($"{nameof(Tuerkomponente)} {onlyForTuerkomponenteId} is not assigned to {nameof(Zkz)} {zkzId}");
            }

            var aktorenManager = _apiEnvironment.ResolveService<IAktorenManager>();
            relevantAktorIds = await aktorenManager.EntityDbSet
                .Where(a => a.TuerkomponenteId == onlyForTuerkomponenteId)
                .Select(a => a.Id)
                .ToListAsync();
        }

        _logger.LogInformation("Closing pending transactions for ZKZ {zkzId} (Tuerkomponente {tuerkomponenteId}).", zkzId, onlyForTuerkomponenteId);

        var wasActive = zkz.Aktiv;
        // A separate context is built only for an active ZKZ while the API context has a current
        // transaction; otherwise this stays null and the API context is used.
        var transactionDbContext = wasActive && _apiEnvironment.DbContext.Database.CurrentTransaction != null
            ? _apiEnvironment.ResolveService<IAnlagenManager>().BuildApiDbContext(_apiEnvironment.GetAnlage())
            : null;
        try
        {
            try
            {
                if (wasActive)
                {
                    // ExecuteUpdateAsync does not touch tracked entities, so the loaded entity is
                    // set by hand to match.
                    zkz.Aktiv = false;

                    await (transactionDbContext ?? _apiEnvironment.DbContext).Zkz
                        .Where(z => z.Id == zkzId)
                        .ExecuteUpdateAsync(set => set.SetProperty(z => z.Aktiv, false));
                }

                var coordinator = _apiEnvironment.ResolveService<IComTaskCoordinator>();
                await coordinator.CancelRunningZkzComTaskAsync(zkzId, 30000);

                var closedCount = await ZkzTransaktionenAbschliessenAsync(zkzId, relevantAktorIds);
                _logger.LogInformation("Closed {count} transactions for ZKZ {zkzId} (Tuerkomponente {tuerkomponenteId}).", closedCount, zkzId, onlyForTuerkomponenteId);
            }
            finally
            {
                // Runs even when cancelling or closing throws. A ZKZ that was inactive at the
                // start is left as it was.
                if (wasActive)
                {
                    await (transactionDbContext ?? _apiEnvironment.DbContext).Zkz
                        .Where(z => z.Id == zkzId)
                        .ExecuteUpdateAsync(set => set.SetProperty(z => z.Aktiv, true));
                    zkz.Aktiv = true;
                }
            }
        }
        finally
        {
            // Only a context this method built is disposed; the API context is left open.
            if (transactionDbContext != null)
            {
                await transactionDbContext.DisposeAsync();
            }
        }
    }
}
