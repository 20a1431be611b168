using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Logging;
using System;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.Helper.Logging
{
    /// <summary>
    /// Service for activating, configuring and testing the remote logging.
    /// </summary>
    public interface IRemoteLoggingService
    {
        /// <summary>
        /// Activation and deactivation both need an API key and report their outcome as a bool.
        /// </summary>
        Task<bool> ActivateAsync(string apiKey);

        Task<bool> DeactivateAsync(string apiKey);

        SeqSettings GetRemoteLoggingConfiguration();

        RemoteLoggingStatusDTO GetStatus();

        /// <summary>
        /// Takes no arguments, so it pushes the configuration the service already holds to the comm
        /// service.
        /// </summary>
        Task UpdateCommServiceRemoteLoggingConfigurationAsync();

        Task<RemoteLoggingConnectionTestResult> TestConnectionAsync(string apiKey, TimeSpan? connectionTimeout = default);

        /// <summary>
        /// Overload that also takes a server URL; in both overloads connectionTimeout is optional.
        /// </summary>
        Task<RemoteLoggingConnectionTestResult> TestConnectionAsync(string serverUrl, string apiKey, TimeSpan? connectionTimeout = default);
    }
}
