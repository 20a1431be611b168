using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Zkz;

namespace blueControlAPI.ComTask.Request.Factory
{
    /// <summary>
    /// Provides methods for all sync requests within a comtask concerning the <see cref="ComTaskCase.Zkz"/> use-case.
    /// </summary>
    public interface IComTaskZkzSyncRequestFactory : IComTaskSyncRequestFactory
    {
        /// <inheritdoc/>
        ComTaskCase IComTaskSyncRequestFactory.Case => ComTaskCase.Zkz;
    }
}
