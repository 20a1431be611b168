using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DataManager;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.HostedServices.BackgroundTaskQueue.Tasks;

/// <summary>
/// Background task to call <see cref="PreCacheCounterManager.InkrementPreCacheCounter"/> for a given type of entity.
/// </summary>
/// <typeparam name="TEntity"></typeparam>
/// <param name="anlage"></param>
/// <param name="principal"></param>
/// <param name="objektId">The id of the object to increment the counter for.</param>
public class InkrementPreCacheCounterBackgroundTask<TEntity> (Anlage anlage, IBlueControlPrincipal principal, FeldsteuerungObjektId objektId)
    : AnlageBackgroundTaskItem(anlage) where TEntity : class
{
    private IBlueControlPrincipal _principal = principal;
    private FeldsteuerungObjektId _objektId = objektId;

    /// <inheritdoc />
    public override Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken ct)
    {
        // A new manager is built on each run, so no state carries over between queued tasks.
        var mgr = new PreCacheCounterManager(apiEnvironment);
        // TEntity only names the task in ToString; the counter is keyed by the object id and
        // principal alone, with 0L as the fixed last argument.
        mgr.InkrementPreCacheCounter(this._objektId, this._principal, 0L);
        return Task.CompletedTask;
    }

    /// <inheritdoc />
    public override string ToString() => $"InkrementPreCacheCounterBackgroundTask<{typeof(TEntity).Name}>";
}
