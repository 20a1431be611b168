/*
 * Declares a service export built with a password and a backup path. The export is either uploaded
 * or turned into a caller-defined result, and a precondition check and metadata are also provided.
 */
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.Worker
{
    interface IServiceExportWorker
    {
        Task<CheckServiceExportPreconditionsDTO> CheckPreconditionsAsync();

        Task<ServiceExportResponseDTO> UploadServiceExportAsync(string password, string backupPath, Action<Func<object, Task>, object> onCompleted);

        /// <summary>
        /// The generic variant builds TResult from a timestamp, a string and a stream-writing
        /// delegate.
        /// </summary>
        Task<TResult> CreateServiceExportAsync<TResult>(
            string password,
            string backupPath,
            Func<DateTime, string, Func<Stream, Task>, TResult> toResult,
            Action<Func<object, Task>, object> onCompleted);

        Task<ServiceExportMetadataDTO> GetMetadataAsync();
    }
}
