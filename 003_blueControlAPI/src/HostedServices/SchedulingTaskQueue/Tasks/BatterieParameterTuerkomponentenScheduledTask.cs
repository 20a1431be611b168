using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.Logging;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Worker;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;
using Microsoft.AspNetCore.Authentication;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;

/// <summary>
/// Scheduled task to compute the current battery parameters for each door component and update the door component database as necessary
/// </summary>
internal sealed class BatterieParameterTuerkomponentenScheduledTask : AnlagenScheduledTask
{
    /// <summary>
    /// The number of door components to update at once
    /// </summary>
    private const int UpdateBatchSize = 1000;

    /// <summary>
    /// Running at startup means targets are recomputed at once rather than up to an hour later.
    /// </summary>
    public override bool RunOnStartup => true;

    #region Scheduling
    protected override string? Schedule => "0 * * * *"; // every hour
    #endregion

    /// <summary>
    /// Loads the battery table and updates the door components as necessary
    /// </summary>
    /// <param name="apiEnvironment">The api environment instance to use</param>
    /// <param name="cancellationToken">Cancellation token to observe while waiting for the task to complete</param>
    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
    {
        await LookUpCurrentBatteryParametersAsync(apiEnvironment);
    }

    /// <summary>
    /// Retrieves the battery table, selects the current battery type configuration for each door component
    /// with the old battery type parameter (<see cref="Tuerkomponente.BatterietypId"/>)
    /// and updates the new battery type parameter (<see cref="Tuerkomponente.NeueBatterietypId"/>) as necessary
    /// </summary>
    private async Task LookUpCurrentBatteryParametersAsync(IApiEnvironment apiEnvironment)
    {
        try
        {
            var transaktionenWorker = new TransaktionenWorker(apiEnvironment);
            var transaktionenManager = apiEnvironment.ResolveService<ITransaktionenManager>();
            var bm = apiEnvironment.ResolveService<IBatterietypenManager>();

            // First, look up all battery parameters in the current battery table
            var batTableEntries = await bm.GetBatteryTableAsync();

            var batteryParameters = batTableEntries.Select(BatteryParameters.FromBatteryTableEntry).ToList();

            // We optimize by grouping our door components by up-down component type, battery type id and hw/fw version and then selecting the latest battery parameter that applies to this group
            var tuerkomponentenLinux = apiEnvironment.ResolveService<ITuerkomponentenManager>();

            var query = tuerkomponentenLinux.EntityDbSet
            .Where(tk =>
                tk.OnlineKomponente == false // only update offline door components without error
                && tk.Defekt == false
                && tk.MitBatteriemanagement == true // only battery management components
                && tk.BatterietypId != default
                && tk.HardwareversionTypId != null && tk.HardwareversionIteration != null // a version must be transmitted (only matters for battery table versions greater than 0)
                && tk.FirmwareversionMajor != null && tk.FirmwareversionMinor != null && tk.FirmwareversionPatch != null
            )
            .IgnoreAutoIncludes();

            // Separate query with tracking mode. The idea is to reduce the amount of data that needs to be iterated while being able to track changes of our entities for the database update
            var joinedEntities = await query.GroupJoin(apiEnvironment.DbContext.Aktoren.IgnoreAutoIncludes(),
                tk => tk.Id,
                a => a.TuerkomponenteId,
                (tk, aktoren) => new
                {
                    Tuerkomponente = tk,
                    ErsterAktor = aktoren.OrderBy(a => a.Aktornummer).FirstOrDefault()
                })
                .ToListAsync(); // execute the query

            // Grouping lets the battery table be searched once per distinct combination of
            // component type, battery type and versions instead of once per component. A missing
            // hardware system id counts as the default value, so components lacking it share a
            // group with those that hold the default.
            var groupedEntities = joinedEntities.ToLookup(
                t => new
                {
                    t.Tuerkomponente.KomponentenTyp,
                    BatterietypId = t.Tuerkomponente.BatterietypId!.Value,
                    Hardwareversion = new VersionTriplet(t.Tuerkomponente.HardwareversionSystemId ?? default, t.Tuerkomponente.HardwareversionTypId!.Value, t.Tuerkomponente.HardwareversionIteration!.Value),
                    Firmwareversion = new VersionTriplet(t.Tuerkomponente.FirmwareversionMajor!.Value, t.Tuerkomponente.FirmwareversionMinor!.Value, t.Tuerkomponente.FirmwareversionPatch!.Value)
                });

            var tuerkomponentToUpdate = new List<(Tuerkomponente komp, Aktor? aktor)>();

            foreach (var group in groupedEntities)
            {
                // Components whose current battery type is not in the table are left untouched.
                var batParam = batteryParameters.FirstOrDefault(bt => bt.Id == group.Key.BatterietypId);
                if (batParam == null) 
                    continue;

                // Look up any battery parameters that may apply to this group, i.e. the battery parameters that are based on this firmware and hardware version
                var newerBatteryParameters = BatterietypenManager.GetNewerBatteryParameters(batteryParameters, batParam, group.Key.KomponentenTyp, group.Key.Hardwareversion, group.Key.Firmwareversion);
                long? latestApplicableBatParamID;
                BatterieTypUpdateTimings batteryUpdateTiming;
                if (!newerBatteryParameters.Any())
                {
                    // With no newer configuration the target id is cleared and the timing set to
                    // "no update available", which also resets components that had a pending
                    // target before.
                    latestApplicableBatParamID = null;
                    batteryUpdateTiming = BatterieTypUpdateTimings.KeinUpdateVorhanden;
                }
                else
                {
                    // The last entry is taken as the newest applicable configuration, so this
                    // relies on GetNewerBatteryParameters returning its result in ascending order.
                    latestApplicableBatParamID = newerBatteryParameters.Last().Id;
                    // The highest timing across all newer entries wins, so one urgent
                    // configuration anywhere in the chain makes the whole group urgent even if the
                    // latest entry alone is less urgent.
                    batteryUpdateTiming = newerBatteryParameters.Max(bt => bt.UpdateTiming); // we want to be known as soon as possible in order to allow our handheld to update the battery type to the door component when connected through closeField, so we can get the most up to date timing requirement
                }

                // Iterate over all components that have batT as the best battery parameters...
                foreach (var tkTuple in group)
                {
                    // ...and update the new battery type
                    var tk = tkTuple.Tuerkomponente;

                    // Skipping unchanged components keeps repeated hourly runs from rewriting and
                    // re-queuing transactions for rows that already hold the computed id and
                    // timing.
                    if (tk.NeueBatterietypId == latestApplicableBatParamID && tk.BatterieTypUpdateTiming == batteryUpdateTiming) 
                        continue;

                    tk.NeueBatterietypId = latestApplicableBatParamID;
                    tk.BatterieTypUpdateTiming = batteryUpdateTiming;
                    tuerkomponentToUpdate.Add((tk, tkTuple.ErsterAktor));

                    // Flushing at 1000 bounds the change set held in memory; the batch method
                    // clears the list, so counting restarts at zero afterwards.
                    if (tuerkomponentToUpdate.Count >= UpdateBatchSize)
                    {
                        // Write the batch to the database to avoid having a too big collection of components to update
                        await ExecuteBatchedUpdateAsync(apiEnvironment, tuerkomponentenLinux, transaktionenWorker, transaktionenManager, tuerkomponentToUpdate);
                    }
                }
            }

            // This flushes the remainder, for example 2 500 changes give batches of 1000, 1000 and
            // 500.
            if (tuerkomponentToUpdate.Count > 0)
            {
                // Write any leftover database entries into the database if batchsize parameter doesn't divide the tuerkomponent count evenly
                await ExecuteBatchedUpdateAsync(apiEnvironment, tuerkomponentenLinux, transaktionenWorker, transaktionenManager, tuerkomponentToUpdate);
            }
        }
        catch (Exception ex)
        {
            // Any failure ends the whole run; batches saved before it remain in the database and
            // the next hourly run carries on from the stored state.
            apiEnvironment.Log.LogExecutionOfTaskFailed(ex, nameof(BatterieParameterTuerkomponentenScheduledTask), "SchedulerHostedService");
        }
    }

    /// <summary>
    /// Writes the accumulated changes of a batch of door components to the database using a transaction and resets the batch
    /// </summary>
    private static async Task ExecuteBatchedUpdateAsync(IApiEnvironment apiEnvironment, ITuerkomponentenManager tuerkomponentenManager, TransaktionenWorker transaktionenWorker, ITransaktionenManager transaktionenManager, List<(Tuerkomponente, Aktor?)> tuerkomponentenToUpdate)
    {
        // Both saves run under the system user, as this job has no calling user.
        var principal = apiEnvironment.GetSystemUserPrincipal();

        // First commit all changes to the door components
        await tuerkomponentenManager.UpdateRangeAsync(tuerkomponentenToUpdate.ValueView(t => t.Item1), specialFlag: false, principal: principal, withTransaction: true);

        // Then create and save the transactions for all door components
        var transaktionen = new List<Datamodell.DbModell.Transaktion>(tuerkomponentenToUpdate.Count);
        foreach (var tkTuple in tuerkomponentenToUpdate)
        {
            var tk = tkTuple.Item1;
            var ersterAktor = tkTuple.Item2;
            // Only components whose new timing demands an immediate update and that have at least
            // one actuator get a transaction; the first actuator by Aktornummer is the target, so
            // a component without actuators is changed in the database but never notified.
            if (tk.BatterieTypUpdateTiming != BatterieTypUpdateTimings.SofortigesUpdateNoetig || ersterAktor is null) continue;

            // The transaction carries the old battery type, the new target and the change number,
            // with 0 used when the component has none.
            var postponedTransaction = await transaktionenWorker.CreateDownKomponenteTransactionAsync(tk, DownKomponenteTransaktionsArt.BatteryConfig, tk.BatterietypId, tk.NeueBatterietypId!, ersterAktor.Id, tk.Aenderungsnummer ?? 0, false, false);
            // A null result means no transaction was created for this component, and it is left
            // out of the save.
            if (postponedTransaction is not null) transaktionen.Add(postponedTransaction);
        }

        // The components are saved before the transactions, so if this call fails the new targets
        // stay stored while their transactions are missing. Because the next run then sees those
        // components as unchanged, it does not create them again.
        await transaktionenManager.AddRangeAsync(transaktionen, principal: principal, withTransaction: true);

        // The whole batch was done, so we can clear it now
        tuerkomponentenToUpdate.Clear();
    }
}
