/*
 * Declares detaching a service component and replacing a component with one. The replacement can
 * also mark the component as not defective, and its progress callback is optional.
 */
using blueControlAPI.SignalR.Progress;

namespace blueControlAPI.Interface.Worker.Tuerkomponenten;

public interface IServiceTuerkomponentenWorker
{
    Task DetachServiceComponentAsync(long tuerkomponenteId, Func<ProgressStep, Task> onProgressStep);

    Task ReplaceWithServiceComponentAsync(long tuerkomponenteId, bool markAsNotDefect = false,
        Func<ProgressStep, Task>? onProgressStep = null);
}
