/*
 * AndThenAsync runs an async continuation after a task, producing a single task that faults if
 * either the original task or the continuation faults.
 */
namespace blueControlAPI.Helper.Extensions;

internal static class TaskExtensionMethods
{
    public static Task AndThenAsync(this Task task, Func<Task> continuation, TaskScheduler? taskScheduler = null)
    =>
        task.ContinueWith(static async (prevTask, continuation) =>
        {
            // Awaiting rethrows a fault or cancellation of prevTask, so the continuation is
            // skipped in that case. Unwrap then flattens the Task<Task> produced by the async
            // lambda.
            await prevTask;
            await ((Func<Task>)continuation!)();
        }, continuation, taskScheduler ?? TaskScheduler.Current).Unwrap();
}
