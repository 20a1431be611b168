/*
 * Makes sure the communication service holds the cryptographic keys for the current plant, and
 * runs each minute and also at startup. It asks CommKeyStorageWorker whether keys for the plant
 * number are already present. Only when they are missing does it read the keys through
 * IKryptokeysManager and send them with AddKeysAsync. Any exception is logged instead of leaving
 * the method, so the next run tries again.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Logging;
using blueControlAPI.HostedServices.SchedulingTaskQueue;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Worker.Comm;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;

internal sealed partial class TransmitKeysToCommServiceScheduledTask : AnlagenScheduledTask
{
    public override Boolean RunOnStartup => true;
    protected override String Schedule => "* * * * *"; // At every 1 minute

    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment,
        CancellationToken cancellationToken)
    {
        var anlagennummer = apiEnvironment.GetAnlage().Anlagennummer;
        // A null plant number becomes an empty string, so the DEMO check and the log calls get a
        // non-null value; the empty number is then still sent to CheckAnlageKeysAsync.
        anlagennummer ??= "";

        try
        {
            // The DEMO plant makes no call to the communication service at all.
            if (anlagennummer == "DEMO")
            {
                LogTaskSkippedForAnlage(apiEnvironment.Log, "SchedulerHostedService",
                    anlagennummer);
                return;
            }

            // CheckKeyStatus for anlage in whCommService
            using var commKeyStorageWorker = new CommKeyStorageWorker(apiEnvironment);

            var checkAnlageKeysResult =
                await commKeyStorageWorker.CheckAnlageKeysAsync(anlagennummer, cancellationToken);

            // Only the Checked response counts as already transmitted; every other response value
            // falls through to adding the keys.
            if (checkAnlageKeysResult == WhComm.KeyStorage.CheckAnlageKeysResponse.Checked)
            {
                // Keys are already transmitted.
                LogKeysFoundForAnlage(apiEnvironment.Log, "SchedulerHostedService",
                    anlagennummer);
                return;
            }

            LogNoKeysFoundForAnlage(apiEnvironment.Log, "SchedulerHostedService",
                anlagennummer);

            // The key manager is resolved only after the check has shown that keys are missing.
            var kryptokeysManager =
                apiEnvironment.ResolveService<IKryptokeysManager>();

            // Read keys from database
            var keys = await kryptokeysManager.GetKeysAsync();

            // Add keys to WhCommService
            LogAddingKeysForAnlage(apiEnvironment.Log, "SchedulerHostedService",
                anlagennummer);

            // The worker is disposed by its using declaration when the try block ends, after this
            // call completes or throws.
            await commKeyStorageWorker.AddKeysAsync(keys, anlagennummer, cancellationToken);
        }
        catch (Exception e)
        {
            // OperationCanceledException derives from Exception, so cancellation is also caught
            // and logged here.
            apiEnvironment.Log.LogExecutionOfTaskFailedForAnlage(e, nameof(TransmitKeysToCommServiceScheduledTask),
                anlagennummer, "SchedulerHostedService");
        }
    }

    /// <summary>
    /// LoggerMessage source generation supplies the bodies of these static partial methods and
    /// fills the message placeholders from the parameters with matching names.
    /// </summary>
    [LoggerMessage(
        LogLevel.Information,
        Message = "{Module} TransmitKeysToCommServiceScheduledTask skipped for anlage {anlagennummer}")]
    static partial void LogTaskSkippedForAnlage(ILogger logger, String Module, String anlagennummer);

    [LoggerMessage(
        Level = LogLevel.Information,
        Message = "{Module} Keys found for anlage {anlagennummer} in WhCommService")]
    static partial void LogKeysFoundForAnlage(ILogger logger, String Module, String anlagennummer);

    [LoggerMessage(
        Level = LogLevel.Information,
        Message = "No keys found for anlage {anlagennummer} in WhCommService")]
    static partial void LogNoKeysFoundForAnlage(ILogger logger, String Module, String anlagennummer);

    [LoggerMessage(
        Level = LogLevel.Information,
        Message = "Adding keys to anlage {anlagennummer} in WhCommService")]
    static partial void LogAddingKeysForAnlage(ILogger logger, String Module, String anlagennummer);
}
