using Microsoft.AspNetCore.SignalR;

using System.Security.Claims;

namespace blueControlAPI.SignalR;

/// <summary>
/// UserId provider for SignalR connection (SessionId)
/// </summary>
public class ClientSessionIdProvider : IUserIdProvider
{
	/// <summary>
	/// Gets the client session id of the requested HubConnection.
	/// </summary>
	/// <param name="connection">HubConnection to get the session id for.</param>
	/// <returns>The client session id.</returns>
	public string? GetUserId(HubConnectionContext connection)
	{
		var principal = connection.User;
		if (principal is not null)
		{
			// The user id is the client session id claim, not the NameIdentifier. Connections
			// without that claim get null, and user-targeted messages will not reach them.
			var sessionIdClaim = principal.Claims.FirstOrDefault(claim => claim.Type == "urn.cytanex.clientsessionid");
			return sessionIdClaim?.Value;
		}

		return null;
	}
}
