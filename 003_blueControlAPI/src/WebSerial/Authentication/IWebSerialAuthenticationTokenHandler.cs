/*
 * Creates and checks tokens that carry a datenbankId, a userId and a connectionId, and builds a
 * ClaimsIdentity from the same three values.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security.Claims;

namespace blueControlAPI.WebSerial.Authentication;

public interface IWebSerialAuthenticationTokenHandler
{
    string CreateToken(long datenbankId, long userId, string connectionId);

    string CreateInvalidToken();

    ClaimsIdentity CreateIdentity(long datenbankId, long userId, string connectionId);

    /// <summary>
    /// When this returns true, tokenValues is non-null; ValidateAndParseToken returns the tuple
    /// directly instead.
    /// </summary>
    bool TryValidateAndParseToken(string token, [NotNullWhen(true)] out (long DatenbankId, long UserId, string ConnectionId)? tokenValues);

    (long DatenbankId, long UserId, string ConnectionId) ValidateAndParseToken(string token);
}
