using blueControlAPI.Datamodell.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.Helper
{
	/// <summary>
	/// Service interface for LANBENEX (Cytanex Hardware Unique Identifier) related operations.
	/// Provides functionality for checking LANBENEX usage and availability across the system.
	/// </summary>
	public interface ILanbenexService
	{

		/// <summary>
		/// Checks if a specific LANBENEX is currently in use by any object (Schliessmedium or ZKM).
		/// </summary>
		/// <param name="lanbenex">The LANBENEX to check for usage.</param>
		/// <param name="cancellationToken">Token to cancel the operation.</param>
		/// <returns>
		/// A LanbenexUniqueCheckResultDTO indicating whether the LANBENEX is in use and where it's being used, 
		/// or null if the check fails or is canceled.
		/// </returns>
		/// <remarks>
		/// This method delegates the actual checking to the ILanbenexResolver that has been registered as a dependency injection service.
		/// </remarks>
		Task<LanbenexUniqueCheckResultDTO> CheckLanbenexIsInUseAsync(uint lanbenex, CancellationToken cancellationToken = default);

		/// <summary>
		/// Checks if a specific LANBENEX is currently in use by any object (Schliessmedium or ZKM).
		/// </summary>
		/// <param name="lanbenex">The LANBENEX to check for usage.</param>
		/// <param name="cancellationToken">Token to cancel the operation.</param>
		/// <returns>
		/// True if the LANBENEX is in use or if the check cannot be completed (err on the side of caution),
		/// False if the LANBENEX is available for use.
		/// </returns>
		Task<bool> IsLanbenexInUseAsync(uint lanbenex, CancellationToken cancellationToken = default);
	}
}
