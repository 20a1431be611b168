/*
 * Declares reactivating a defective door component by id, reporting progress through a callback.
 */
using blueControlAPI.SignalR.Progress;

namespace blueControlAPI.Interface.Worker.Tuerkomponenten;

public interface IReactivateTuerkomponenteWorker
{
    Task ReactivateDefectComponentAsync(long tuerkomponenteId, Func<ProgressStep, Task> onProgressStep);
}
