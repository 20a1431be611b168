/*
 * Declares anonymization of either database context, reporting each progress step through a
 * Task-returning callback.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.SignalR.Progress;

namespace blueControlAPI.Interface.Worker;

public interface IAnonymizeDatabaseWorker
{
    Task AnonymizeDatabaseAsync(
        AvDbContext avDbContext, 
        long anlagenId, 
        Func<ProgressStep, Task> onProgress);

    /// <summary>
    /// This overload takes no anlagen id, unlike the AvDbContext one.
    /// </summary>
    Task AnonymizeDatabaseAsync(
        ApiDbContext apiDbContext, 
        Func<ProgressStep, Task> onProgress);
}
