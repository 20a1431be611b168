namespace blueControlAPI.Interface.Helper.Authentication;

/// <summary>
/// Interface for the identity data of the current user. 
/// </summary>
public interface IBlueControlPrincipal
{
	/// <summary>
	/// Mutable, so one principal can be moved to another system or user.
	/// </summary>
	public long AnlageId { get; set; }

	public long UserId { get; set; }

	public string? UserSessionId { get; set; }

	/// <summary>
	/// Creates a new session id.
	/// </summary>
	public string GenerateUserSessionId();
}
