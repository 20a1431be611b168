using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;

/// <summary>
/// Deactivate Service Mode after Zkz expiration date.
/// </summary>
internal partial class ZkzServiceModeExpiredAnlagenScheduledTask :
    AnlagenScheduledTask
{
    /// <summary>
    /// Creates the task.
    /// </summary>
    /// <param name="anlageId">Id of the Anlage that is scheduled.</param>
    /// <param name="zkzId">Id of Zkz that is scheduled.</param>
    /// <param name="serviceModeExpirationDate">Date and time that Service Mode will expire.</param>
    public ZkzServiceModeExpiredAnlagenScheduledTask(long anlageId, long zkzId, DateTime serviceModeExpirationDate)
    {
        AnlageId = anlageId;
        ZkzId = zkzId;
        ServiceModeExpirationDate = serviceModeExpirationDate;
    }

    /// <summary>
    /// Id of Zkz that is scheduled.
    /// </summary>
    public long ZkzId { get; init; }

    /// <summary>
    /// Date and time that Service Mode will expire.
    /// </summary>
    public DateTime ServiceModeExpirationDate { get; init; }

    /// <inheritdoc />
    public override bool RunOnce => true;

    /// <inheritdoc />
    public override DateTime? GetNextOccurrence(DateTime baseTime) => ServiceModeExpirationDate.ToUniversalTime();

    /// <inheritdoc />
    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
    {
        var logger = apiEnvironment.ResolveService<ILogger<ZkzServiceModeExpiredAnlagenScheduledTask>>();
        var zkzManager = apiEnvironment.ResolveService<IZkzManager>();
        // The Zkz is read again at run time instead of relying on values captured at scheduling,
        // since it may have been deleted, or its service mode changed or ended, in the meantime.
        var currentZkz = await zkzManager.GetByIdAsync(ZkzId);

        // Current zkz needs to be checked for it's existence, its service mode end date and if service mode is still active
        if (currentZkz == null)
        {
            LogZkzNotFound(logger, ZkzId);
            return;
        }

        DateTime endDate;
        // A null ServiceModeActiveUntil means service mode is already off, so there is nothing to
        // deactivate.
        if (currentZkz.ServiceModeActiveUntil is { } endDateNullable)
            endDate = endDateNullable;
        else
        {
            LogServiceModeNotActive(logger, ZkzId);
            return;
        }

        var now = apiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime;
        // Compared against the UTC clock from TimeProvider. If the end date was moved later after
        // this task was scheduled, the task ends here without deactivating.
        if (endDate.AssumeUtcKind() > now)
        {
            LogServiceModeEndDateInFuture(logger, ZkzId);
            return;
        }

        await zkzManager.DeactivateServiceModeAsync(ZkzId, apiEnvironment.GetSystemUserPrincipal());
    }

    /// <summary>
    /// The doubled braces in the interpolated string leave a literal {zkzId} placeholder, which the
    /// generated logger fills from the zkzId parameter.
    /// </summary>
    [LoggerMessage(LogLevel.Information, Message = $"Cannot deactivate service mode for Zkz {{zkzId}} because ZKZ does not exist.")]
    private static partial void LogZkzNotFound(ILogger logger, long zkzId);

    [LoggerMessage(LogLevel.Information, Message = $"Cannot deactivate service mode for Zkz {{zkzId}} because service mode is not active (anymore).")]
    private static partial void LogServiceModeNotActive(ILogger logger, long zkzId);

    [LoggerMessage(LogLevel.Information, Message = $"Cannot deactivate service mode for Zkz {{zkzId}} because service mode end date is in the future.")]
    private static partial void LogServiceModeEndDateInFuture(ILogger logger, long zkzId);
}
