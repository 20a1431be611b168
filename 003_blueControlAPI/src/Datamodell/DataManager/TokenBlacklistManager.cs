/*
 * Keeps a blacklist of tokens, stored only as SHA-256 Base64Url hashes. Adding and checking both
 * hash the raw token first, so a lookup matches a stored entry only when the same token string is
 * hashed again. Each entry carries a ValidUntil time, and a cleanup method deletes expired entries
 * in batches using the injected TimeProvider.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

/// <inheritdoc />
public class TokenBlacklistManager(IApiEnvironment apiEnvironment)
	: BaseDataManager<TokenBlacklist, TokenBlackListDTO>(apiEnvironment), ITokenBlacklistManager
{
	/// <summary>
	/// The clock comes from the injected TimeProvider instead of the system time, so the cutoff
	/// used in cleanup can be controlled.
	/// </summary>
	private readonly TimeProvider _timeProvider = apiEnvironment.ResolveService<TimeProvider>();

	/// <inheritdoc />
	public async Task<bool> ExistsAsync(string token)
	{
		// The instance method passes this context's TokenBlacklist set to the static overload.
		return await TokenBlacklistManager.ExistsAsync(DbContext.TokenBlacklist, token);
	}

	/// <summary>
	/// Überprüfen, ob bereits ein Eintrag mit dem übergebenen Token in der Datenbank existiert.
	/// </summary>
	public static async Task<bool> ExistsAsync(IQueryable<TokenBlacklist> tokenBlacklist, string token)
	{
		// Lookups compare hashes, not raw tokens, so the hashing here must match the hashing in
		// AddAsync.
		var hash = HashHelper.CreateSHA256HashAsBase64Url(token);
		return await tokenBlacklist.AnyAsync(e => e.Token == hash);
	}

	/// <inheritdoc />
	public async Task AddAsync(string token, DateTime validUntil, IBlueControlPrincipal principal)
	{
		var hash = HashHelper.CreateSHA256HashAsBase64Url(token);
		var blacklistToken = new TokenBlacklist
		{
			Token = hash,
			ValidUntil = validUntil
		};
		// The add runs in its own transaction, because withTransaction is true.
		await AddAsync(
			blacklistToken,
			principal,
			withTransaction: true);
	}

	/// <inheritdoc />
	public async Task<long> DeleteScheduledBlacklistTokensAsync()
	{
		try
		{
			// Entries count as expired only when ValidUntil is strictly earlier than now, so an
			// entry with ValidUntil exactly equal to now is kept until the next run.
			var now = _timeProvider.GetUtcNow().UtcDateTime;
			var tokenQueryable = EntityDbSet.Where(e => e.ValidUntil < now);
			// Matching rows are deleted in batches of 1000 on behalf of the current API user, and
			// the method returns the count from the batched delete. Errors are passed to the
			// exception handler and then rethrown.
			var result = await DbContext.ExecuteDeleteBatchedAsync(tokenQueryable, 1000, ApiEnvironment.GetUser());
			return result;
		}
		catch (Exception exception)
		{
			ExceptionHandler.HandleException(exception);
			throw;
		}
	}
}
