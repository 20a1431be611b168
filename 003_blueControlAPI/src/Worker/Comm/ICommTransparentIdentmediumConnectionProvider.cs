/*
 * Contract for running an async action against an identmedium through an Aufbuchleser, passing the
 * action the connection details and returning the action's result.
 */
using blueControlAPI.ComTask.TransparentAccess;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Worker.Comm;

public interface ICommTransparentIdentmediumConnectionProvider
{
    /// <summary>
    /// The generic T is whatever the action's task produces.
    /// </summary>
    public Task<T> UseIdentmediumConnectionAsync<T>(
        Tuerkomponente aufbuchleser, Benutzer benutzer, IBlueControlPrincipal principal,
        Func<IdentmediumConnectionInfo, Task<T>> action, int waitForTransponderRemovalTimeoutSeconds = 10
    );

    /// <summary>
    /// Groups the Benutzer, principal and reader details into one value handed to the action.
    /// </summary>
    public record IdentmediumConnectionInfo(
        Benutzer Benutzer, IBlueControlPrincipal Principal, IdentmediumConnectionInfo.AufbuchleserConnectionInfo AufbuchleserInfo
    )
    {
        /// <summary>
        /// Access is the transparent-access session the action talks through.
        /// </summary>
        public record AufbuchleserConnectionInfo(
            Tuerkomponente Aufbuchleser, long FirstAktorId, IComTaskTransparentAccessSession Access
        );
    }
}
