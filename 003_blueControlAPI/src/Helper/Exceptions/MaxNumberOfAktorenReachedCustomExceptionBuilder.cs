/*
 * Builds a MaxAktornumberReached exception whose message joins a fixed prefix, the localized
 * L10n.Maximalwert text and the limit.
 */
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Helper.Exceptions;

public static class MaxNumberOfAktorenReachedCustomExceptionBuilder
{
    public static MaxAktornumberReached Build(
        IStringLocalizer<L10n> loc,
        uint limit)
    {
        // N0 formats the limit with group separators and no decimals under the current culture, so
        // 10000 becomes "10,000" in en-US.
        string message = $"Aktornummer: {loc.ValueForKey(L10n.Maximalwert)}: {limit:N0}";
        MaxAktornumberReached e = new(message);
        return e;
    }
}
