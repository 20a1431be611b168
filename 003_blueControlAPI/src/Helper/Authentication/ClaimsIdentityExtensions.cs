/*
 * Helpers that read the first claim of a type, returning null when there is none, and that replace
 * a claim by type.
 */
using System.Security.Claims;

namespace blueControlAPI.Helper.Authentication;

public static class ClaimsIdentityExtensions
{
    public static string? ReadClaimValue(this ClaimsIdentity identity, string claimType)
    {
        Claim? claim = identity.FindFirst(claimType);
        return claim?.Value;
    }

    public static void WriteClaimValue(this ClaimsIdentity identity, string claimType, string value)
    {
        // remove any existing claim of the same type
        foreach (Claim claim in identity.Claims)
        {
            // Only the first matching claim is removed, and stopping right after it also avoids
            // enumerating Claims after the collection has changed.
            if (claim.Type != claimType) continue;
            identity.RemoveClaim(claim);
            break;
        }

        // add the new claim
        identity.AddClaim(new Claim(claimType, value));
    }
}
