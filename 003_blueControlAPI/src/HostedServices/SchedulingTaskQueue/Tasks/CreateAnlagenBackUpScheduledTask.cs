using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Worker;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks
{
    /// <summary>
    /// This is the task that creates a backup at a specific time of the day to the given paths.
    /// </summary>
    public class CreateAnlagenBackUpScheduledTask : SystemScheduledTask
    {
        /// <summary>
        /// Every five minutes; whether a backup is actually due at this time is decided inside the
        /// worker, not here.
        /// </summary>
        protected override string Schedule => "*/5 * * * *";

        /// <inheritdoc />
        public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {
            await CreateAnlagenBackUpAsync(apiEnvironment);
        }
        /// <summary>
        /// This scheduled task creates a backup of all the plants.
        /// </summary>
        private async Task CreateAnlagenBackUpAsync(IServiceResolver serviceResolver)
        {
            blueControlAPI.Interface.DataManager.IAnlagenManager anlagenManager = serviceResolver.ResolveService<blueControlAPI.Interface.DataManager.IAnlagenManager>();

            var anlagen = await anlagenManager.GetListAsync();

            var fehler = new List<Exception>();

            // An exception for one plant does not end the loop; later plants are still backed up in
            // this run and the collected exceptions are rethrown afterwards.
            foreach (Anlagenverwaltung.Datamodell.DbModell.Anlage anlage in anlagen)
            {
                try
                {
                    // SERVICE LOCATOR ANTIPATTERN (accepted, documented):
                    // for a scheduled task the correct plant DbContext instance is created here.
                    await using var apiEnv = SystemApiEnvironment.ForAnlage(serviceResolver, anlage);

                    // Set per iteration so each plant's backup runs against its own DbContext, not the
                    // previous plant's.
                    ApiDbContextInterceptor.Current = apiEnv.DbContext;

                    BackupDatabaseWorker newbackup = new BackupDatabaseWorker(apiEnv);
                    await newbackup.CreateBackupScheduledAsync(anlage.Id);
                }
                catch (Exception ex)
                {
                    fehler.Add(ex);
                }
            }

            if (fehler.Count > 0)
            {
                throw new AggregateException(fehler);
            }
        }
    }
}
