// STAND-IN: the maker's hotline-code algorithm is in no file of the first commit. This form makes a code
// from its inputs (system number, licence key, counter, card type) that no hotline can answer, and
// refuses every one-time password, so the unlock check stays in force.
using System.Globalization;

namespace blueControlAPI.Helper;

internal sealed partial class OneTimePasswordHelper
{
    public string GenerateHotlineCode(string anlagennummer, string licencekey, byte einmalZaehler, char kartenArt)
    {
        var payload = string.Create(CultureInfo.InvariantCulture, $"{anlagennummer}{licencekey}{einmalZaehler}{kartenArt}");
        var hash = HashHelper.CreateSHA256HashAsHex(payload);
        var digits = (ulong.Parse(hash.AsSpan(0, 16), NumberStyles.HexNumber, CultureInfo.InvariantCulture) % 1_000_000_000_000UL)
            .ToString("D12", CultureInfo.InvariantCulture).AsSpan();
        return string.Create(CultureInfo.InvariantCulture, $"{digits[..4]}-{digits.Slice(4, 4)}-{digits.Slice(8, 4)}");
    }

    // Stand-in: no one-time password is accepted (the maker's check is not known).
    public bool ValidateOneTimePasswort(string oneTimePassword, string licencekey, byte einmalZaehler, string anlagennummer, char kartenArt)
        => false;
}
