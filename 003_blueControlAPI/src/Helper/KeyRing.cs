/*
 * Stores encrypted secrets as byte literals in the binary and decrypts them on request by enum
 * value. GetKeyBytes picks the literal for a Key and decrypts it with AES using a fixed key.
 * GetKey converts that result to a UTF-8 string and wipes the byte copy afterwards.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace blueControlAPI.Helper;

public static class KeyRing
{
    public enum Key
    {
        DummySqlSaPassword,
        DefaultSqlSaPassword,
        SecretSqlSaPassword,
        TpmAuthPassword,
        // 4
        SmaPrefillToken,
        // 5
        BeDocumentationToken,
        // 6
        ServiceUploadToken,
        // 7
        ForLicenceIdEnc,
        // 8
        ForLicenceEnc
    }

    public static string GetKey(Key key)
    {
        byte[] decrypted = GetKeyBytes(key);
        try
        {
            return Encoding.UTF8.GetString(decrypted);
        }
        finally
        {
            CryptographicOperations.ZeroMemory(decrypted);
        }
    }

    public static byte[] GetKeyBytes(Key key)
    {
        // Each literal has two parts: its first 16 bytes are passed as the last argument of the
        // decryption, and the remaining bytes are passed as the data.
        ReadOnlySpan<byte> readOnlyKeyRing = key switch
        {
            Key.DummySqlSaPassword => "PLACEHOLDER_DUMMY_SQL_SA_PASSWORD_ENCRYPTED"u8,
            Key.DefaultSqlSaPassword => "PLACEHOLDER_DEFAULT_SQL_SA_PASSWORD_ENCRYPTED"u8,
            Key.SecretSqlSaPassword => "PLACEHOLDER_SECRET_SQL_SA_PASSWORD_ENCRYPTED"u8,
            Key.TpmAuthPassword => "PLACEHOLDER_TPM_AUTH_PASSWORD_ENCRYPTED"u8,
            Key.SmaPrefillToken => "PLACEHOLDER_SMA_PREFILL_TOKEN_ENCRYPTED"u8,
            Key.BeDocumentationToken => "PLACEHOLDER_BE_DOCUMENTATION_TOKEN_ENCRYPTED"u8,
            Key.ServiceUploadToken => "PLACEHOLDER_SERVICE_UPLOAD_TOKEN_ENCRYPTED"u8,
            Key.ForLicenceIdEnc => "PLACEHOLDER_LICENCE_ID_KEY_ENCRYPTED"u8,
            Key.ForLicenceEnc => "PLACEHOLDER_LICENCE_KEY_ENCRYPTED"u8,
            _ => ThrowUnhandledKey(key)
        };
        return AES.DecryptBytesFromBytes(readOnlyKeyRing[16..], "PLACEHOLDER_KEY1"u8.ToArray(), readOnlyKeyRing[..16]);
    }

    /// <summary>
    /// Typed as returning ReadOnlySpan so it can sit in a switch arm. An enum value with no
    /// literal, such as a cast integer, throws here.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DoesNotReturn]
    internal static ReadOnlySpan<byte> ThrowUnhandledKey(Key key) => throw new Exception($"KeyRing.GetKey() Key '{key}' not handled");
}
