/*
 * Claims principal carrying an Anlage id, a user id and an optional session id. The values are
 * kept in fields and copied into the primary ClaimsIdentity whenever a property is set. The value
 * constructor has no identity, so nothing is copied. The identity constructor reads the values
 * from claims and writes them back through the setters.
 */
using System;
using System.Globalization;
using System.Security.Claims;
using System.Security.Principal;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Helper.Authentication;

public class BlueControlPrincipal : ClaimsPrincipal, IBlueControlPrincipal
{
    private long pAnlageId;
    private long pUserId;
    private string? pUserSessionId;

    public static BlueControlPrincipal GetSystemUserPrincipal(long anlageId)
    {
        // Uses user id 1, the same value the identity constructor falls back to.
        return new BlueControlPrincipal(1L, anlageId);
    }

    public BlueControlPrincipal(long userId, long anlageId, string? userSessionId = null)
        : base(Array.Empty<ClaimsIdentity>())
    {
        UserId = userId;
        AnlageId = anlageId;
        UserSessionId = userSessionId;
    }

    /// <summary>
    /// This constructor takes the information from the claims identity.
    /// </summary>
    public BlueControlPrincipal(IIdentity identity) : base(identity)
    {
        string? anlagenIdStr = FindFirst("urn.cytanex.anlagenid")?.Value;
        // A missing or unparsable claim falls back to 1, and the setter then rewrites the claim,
        // so an anlagenid claim of "abc" ends up as "1".
        AnlageId = anlagenIdStr is not null && long.TryParse(anlagenIdStr, out long anlagenIdVal) ? anlagenIdVal : 1L;

        string? userIdStr = FindFirst(ClaimTypes.NameIdentifier)?.Value;
        UserId = userIdStr is not null && long.TryParse(userIdStr, out long userIdVal) ? userIdVal : 1L;

        UserSessionId = FindFirst("urn.cytanex.clientsessionid")?.Value;
    }

    public long AnlageId
    {
        get => pAnlageId;
        set
        {
            pAnlageId = value;
            if (Identity is not ClaimsIdentity identity) return;
            identity.WriteClaimValue("urn.cytanex.anlagenid",
                value.ToString(CultureInfo.InvariantCulture));
        }
    }

    public long UserId
    {
        get => pUserId;
        set
        {
            pUserId = value;
            if (Identity is not ClaimsIdentity identity) return;
            identity.WriteClaimValue(ClaimTypes.NameIdentifier,
                value.ToString(CultureInfo.InvariantCulture));
        }
    }

    public string? UserSessionId
    {
        get => pUserSessionId;
        set
        {
            pUserSessionId = value;
            if (Identity is not ClaimsIdentity identity) return;
            // A null session id is stored as an empty-string claim rather than removing the claim.
            identity.WriteClaimValue("urn.cytanex.clientsessionid", value ?? "");
        }
    }

    /// <summary>
    /// Only returns a new GUID string; it does not assign UserSessionId.
    /// </summary>
    public string GenerateUserSessionId() => Guid.NewGuid().ToString();
}
