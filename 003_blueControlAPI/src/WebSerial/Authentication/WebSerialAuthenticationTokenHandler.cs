/*
 * Issues and checks HMAC-SHA256 signed JWTs that tie a user id, a database id and a WebSerial
 * connection id together. CreateToken signs with the configured secret and sets a 30-minute
 * expiry. ValidateToken checks the signature and lifetime with zero clock skew.
 * ValidateAndParseToken reads the three claims back and throws SecurityTokenException if any is
 * missing or malformed. IsWebSerialAuthenticationToken only inspects claim names without verifying
 * anything. CreateInvalidToken builds a readable token that validation rejects.
 */
using blueControlAPI.Interface.General;
using Microsoft.IdentityModel.Tokens;
using System.Diagnostics.CodeAnalysis;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;

namespace blueControlAPI.WebSerial.Authentication;

/// <summary>
/// Handler for WebSerial authentication tokens.
/// </summary>
public class WebSerialAuthenticationTokenHandler : IWebSerialAuthenticationTokenHandler
{
    private readonly IApiEnvironment apiEnvironment;
    /// <summary>
    /// Supplies the current time for every expiry and not-before value written into tokens.
    /// </summary>
    private readonly TimeProvider timeProvider;

    /// <summary>
    /// Validity of a WebSerial authentication token in minutes.
    /// </summary>
    public const int TokenValidityMinutes = 30;

    /// <summary>
    /// Initializes a new instance of the <see cref="WebSerialAuthenticationTokenHandler"/> class.
    /// </summary>
    /// <param name="apiEnvironment">The api environment.</param>
    /// <param name="timeProvider">The time provider.</param>
    public WebSerialAuthenticationTokenHandler(IApiEnvironment apiEnvironment, TimeProvider timeProvider)
    {
        this.apiEnvironment = apiEnvironment;
        this.timeProvider = timeProvider;
    }

    /// <inheritdoc/>
    public string CreateToken(long datenbankId, long userId, string connectionId)
    {
        var tokenHandler = new JwtSecurityTokenHandler();

        // encode secret if not empty
        var key = string.IsNullOrEmpty(apiEnvironment.Settings.Secret) ?
            Array.Empty<byte>() :
            System.Text.Encoding.UTF8.GetBytes(apiEnvironment.Settings.Secret);

        // Expiry is the provider's UTC now plus TokenValidityMinutes. A token issued at 10:00 UTC
        // expires at 10:30, and with zero clock skew ValidateToken rejects it from 10:30 on.
        SecurityTokenDescriptor tokenDescriptor = new()
        {
            Subject = CreateIdentity(datenbankId, userId, connectionId),
            Expires = timeProvider.GetUtcNow().UtcDateTime.AddMinutes(TokenValidityMinutes),
            SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(key),
                                                        SecurityAlgorithms.HmacSha256Signature)
        };
        var token = tokenHandler.CreateToken(tokenDescriptor);
        return tokenHandler.WriteToken(token);
    }

    /// <inheritdoc />
    public string CreateInvalidToken()
    {
        var tokenHandler = new JwtSecurityTokenHandler();

        // encode random key
        var key = new byte[32];
        // A fresh random 32-byte key does not match the key ValidateToken uses, so the signature
        // check fails whatever the dates are.
        RandomNumberGenerator.Fill(key);

        DateTime now = timeProvider.GetUtcNow().UtcDateTime;
        // The placeholder ids still produce all three claims, so IsWebSerialAuthenticationToken
        // accepts the token while validation rejects it. The lifetime also ended one day before
        // issue.
        SecurityTokenDescriptor tokenDescriptor = new()
        {
            Subject = CreateIdentity(0, 0, Guid.Empty.ToString()),
            Expires = now.AddDays(-1), // expired date to be sure it is invalid
            NotBefore = now.AddDays(-2), // expected valid date to be sure it is invalid
            SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(key),
                                                        SecurityAlgorithms.HmacSha256Signature)
        };
        var token = tokenHandler.CreateToken(tokenDescriptor);
        return tokenHandler.WriteToken(token);
    }

    /// <inheritdoc />
    public ClaimsIdentity CreateIdentity(long datenbankId, long userId, string connectionId)
    {
        // Ids are formatted with the invariant culture, which matches the invariant parsing in
        // ValidateAndParseToken.
        return new(
            [
                new Claim(ClaimTypes.NameIdentifier, userId.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                new Claim("urn.cytanex.anlagenid", datenbankId.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                new Claim("urn.cytanex.webserialconnectionid", connectionId),
            ],
            "WebSerial"
        );
    }

    /// <summary>
    /// Returns false for null or whitespace input without validating. It turns any exception from
    /// ValidateAndParseToken into false, leaving tokenValues null.
    /// </summary>
    public bool TryValidateAndParseToken(string token, [NotNullWhen(true)] out (long DatenbankId, long UserId, string ConnectionId)? tokenValues)
    {
        tokenValues = null;

        if (string.IsNullOrWhiteSpace(token))
        {
            return false;
        }

        try
        {
            tokenValues = ValidateAndParseToken(token);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <inheritdoc/>
    public (long DatenbankId, long UserId, string ConnectionId) ValidateAndParseToken(string token)
    {
        var principal = ValidateToken(token);

        // Each missing or non-integer claim throws the same SecurityTokenException, so callers
        // cannot tell which check failed.
        var strUserId = principal.FindFirstValue(ClaimTypes.NameIdentifier) ?? throw new SecurityTokenException("Token is invalid.");
        if (!long.TryParse(strUserId, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var userId))
        {
            throw new SecurityTokenException("Token is invalid.");
        }

        var strAnlagenId = principal.FindFirstValue("urn.cytanex.anlagenid") ?? throw new SecurityTokenException("Token is invalid.");
        if (!long.TryParse(strAnlagenId, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var anlagenId))
        {
            throw new SecurityTokenException("Token is invalid.");
        }

        // The connection id is accepted as any non-whitespace string; only the two ids must parse
        // as long.
        var connectionId = principal.FindFirstValue("urn.cytanex.webserialconnectionid");
        if (!string.IsNullOrWhiteSpace(connectionId))
        {
            return (anlagenId, userId, connectionId);
        }

        throw new SecurityTokenException("Token is invalid.");
    }

    private ClaimsPrincipal ValidateToken(string token)
    {
        var tokenHandler = new JwtSecurityTokenHandler();

        // encode secret if not empty
        var key = string.IsNullOrEmpty(apiEnvironment.Settings.Secret) ?
            Array.Empty<byte>() :
            System.Text.Encoding.UTF8.GetBytes(apiEnvironment.Settings.Secret);

        var validationParams = new TokenValidationParameters
        {
            ValidateIssuerSigningKey = true,
            IssuerSigningKey = new SymmetricSecurityKey(key),
            ValidateIssuer = false,
            ValidateAudience = false,
            ClockSkew = TimeSpan.Zero, // remove default Clock Skew
        };

        // Throws if the signature or lifetime check fails. Issuer and audience are not checked.
        ClaimsPrincipal principal = tokenHandler.ValidateToken(token, validationParams, out _);

        return principal;
    }

    /// <inheritdoc />
    public static bool IsWebSerialAuthenticationToken(string token)
    {
        JwtSecurityTokenHandler tokenHandler = new();
        if (!tokenHandler.CanReadToken(token))
        {
            return false;
        }

        bool hasUserId = false;
        bool hasDatenbankId = false;
        bool hasConnectionId = false;

        // ReadJwtToken only decodes the token and does not check its signature or expiry.
        var jwtToken = tokenHandler.ReadJwtToken(token);
        foreach (var claim in jwtToken.Claims)
        {
            // Accepts the user-id claim under either name: the long ClaimTypes URI or the short
            // JWT name.
            if (claim.Type == ClaimTypes.NameIdentifier || claim.Type == JwtRegisteredClaimNames.NameId)
            {
                hasUserId = true;
            }
            else if (claim.Type == "urn.cytanex.anlagenid")
            {
                hasDatenbankId = true;
            }
            else if (claim.Type == "urn.cytanex.webserialconnectionid")
            {
                hasConnectionId = true;
            }
        }

        // All three claims are required. Any other claims in the token are ignored.
        return hasUserId && hasDatenbankId && hasConnectionId;
    }
}
