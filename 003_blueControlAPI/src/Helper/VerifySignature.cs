/*
 * Checks the ECDSA signature of an imported plan file. The signed payload is rebuilt from header
 * fields plus the upper-cased encrypted plan and hashed with SHA-256. It is then verified on
 * secp256k1 against a hex public key of 64 bytes (X then Y). A mismatch is retried once with the
 * plan cut to its first 64 characters.
 */
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

using blueControlAPI.Datamodell.BDE;
using blueControlAPI.Helper.Json;

namespace blueControlAPI.Helper;

/// <summary>
/// Contains methods for verifying signatures.
/// </summary>
public static class VerifySignature
{
    internal const int SignatureLength = 64;

    /// <summary>
    /// Verifies the signature from the Schliessplan export
    /// </summary>
    public static bool VerifySignatureBdeDatei(BdeAufbau? bdeDaten, ReadOnlySpan<char> publicKey)
    {
        if (bdeDaten?.BdeDaten?.BdeDateiheader is not { } header
            || bdeDaten.BdeSignatur is null
            || publicKey.IsEmpty)
            return false;

        // A leading "04", the SEC1 marker of an uncompressed point, is dropped so only the X and Y
        // coordinates remain.
        if (publicKey.StartsWith("04"))
            publicKey = publicKey[2..];

        // The signature is stored as JSON inside the file; a missing or empty signature fails the
        // check.
        if (JsonSerializer.Deserialize(bdeDaten.BdeSignatur, BdeImportJsonSerializerContext.Default.BdeSignatur) is not { Signature.Length: > 0 } bdeSignatur)
            return false;

        var schliessplanEncString = bdeDaten.BdeDaten.BdeSchliessplanEnc ?? string.Empty;
        schliessplanEncString = schliessplanEncString.ToUpperInvariant();

        var bdeSignaturePayloadString = GetBdeSignaturePayloadString(header, schliessplanEncString);
        if (CheckSignature(bdeSignaturePayloadString, bdeSignatur.Signature, publicKey))
            return true;

        // Second attempt: the same payload, but with the encrypted plan cut to SignatureLength
        // characters.
        bdeSignaturePayloadString = GetBdeSignaturePayloadString(header, schliessplanEncString, SignatureLength);
        return CheckSignature(bdeSignaturePayloadString, bdeSignatur.Signature, publicKey);
    }

    private static string GetBdeSignaturePayloadString(BdeDateiheader bdeDateiheader, ReadOnlySpan<char> schliessplanEnc, int length = -1)
    {
        // A negative length, the default, keeps the whole plan, and so does a plan no longer than
        // length.
        if (0 <= length && length < schliessplanEnc.Length)
            schliessplanEnc = schliessplanEnc[..length];

        // The creation time is always written with seven fraction digits and a literal Z, in
        // invariant culture.
        return string.Create(CultureInfo.InvariantCulture, $"{bdeDateiheader.auftragsnummer}{bdeDateiheader.version}{bdeDateiheader.erstellt:yyyy-MM-dd'T'HH:mm:ss.fffffff'Z'}{bdeDateiheader.basicLicenceVersion:d}{schliessplanEnc}");
    }

    private static bool CheckSignature(string payload, ReadOnlySpan<char> signature, ReadOnlySpan<char> publicKey)
    {
        var message = Encoding.UTF8.GetBytes(payload);
        var sigBytes = ByteArray.FromHexString(signature);
        var keyBytes = ByteArray.FromHexString(publicKey);
        var hash = SHA256.HashData(message);
        return CheckSignature(hash, sigBytes, keyBytes);
    }

    internal static bool CheckSignature(ReadOnlySpan<byte> hash, ReadOnlySpan<byte> signature, ReadOnlySpan<byte> publicKey)
    {
        // Both the key and the signature must be exactly 64 bytes: the key is X and Y, 32 bytes
        // each, and the signature is r followed by s.
        if (publicKey.Length != SignatureLength || signature.Length != SignatureLength)
            return false;

        var ecdsa = ECDsa.Create(new ECParameters
        {
            Curve = ECCurve.CreateFromFriendlyName("secP256k1"),
            Q = { X = publicKey[..(SignatureLength / 2)].ToArray(), Y = publicKey[(SignatureLength / 2)..].ToArray() },
        });
        // This using disposes the ECDsa instance after verification.
        using var ecdsaWrapped = ecdsa;
        return ecdsa.VerifyHash(hash, signature);
    }
}
