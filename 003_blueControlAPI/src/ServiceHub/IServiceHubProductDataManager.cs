/*
 * Declares three async, cancellable operations on stored ServiceHubProduct records: lookup by
 * product code, listing all of them, and upsert.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.ServiceHub
{
    public interface IServiceHubProductDataManager
    {
        /// <summary>
        /// The nullable result allows null when no product has the code.
        /// </summary>
        Task<ServiceHubProduct?> GetByProductCodeAsync(string productCode, CancellationToken cancellationToken = default);

        Task<IReadOnlyList<ServiceHubProduct>> GetAllAsync(CancellationToken cancellationToken = default);

        Task UpsertAsync(ServiceHubProduct product, CancellationToken cancellationToken = default);
    }
}
