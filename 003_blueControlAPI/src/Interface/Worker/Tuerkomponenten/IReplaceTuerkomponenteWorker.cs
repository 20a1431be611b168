/*
 * Declares replacing a door component by id. It can use a depot component, either via transactions
 * or transparently, or replace a defective component with a connected one and return a long. Each
 * variant reports progress steps.
 */
using blueControlAPI.SignalR.Progress;

namespace blueControlAPI.Interface.Worker.Tuerkomponenten;

public interface IReplaceTuerkomponenteWorker
{
    Task ReplaceWithDepotComponentViaTransactionsAsync(long tuerkomponenteIdToReplace, long depotTuerkomponenteId, Func<ProgressStep, Task> onProgressStep);
    
    Task ReplaceWithDepotComponentTransparentAsync(long tuerkomponenteIdToReplace, long depotTuerkomponenteId, Func<ProgressStep, Task> onProgressStep);

    Task<long> ReplaceDefectWithConnectedComponentAsync(long tuerkomponenteIdToReplace, Func<ProgressStep, Task> onProgressStep);

}
