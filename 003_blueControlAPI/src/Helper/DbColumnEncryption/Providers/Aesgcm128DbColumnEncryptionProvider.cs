/*
 * Encrypts a string column value under a 16-byte key and returns Base64 of a compact JSON record
 * holding a random 12-byte nonce, the ciphertext and the tag; Decrypt unwinds the same chain in
 * reverse. The UTF-8 plaintext bytes are zeroed after encryption and after decryption.
 */
using System.Buffers;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace blueControlAPI.Helper.DbColumnEncryption.Providers;

public sealed partial class Aesgcm128DbColumnEncryptionProvider : DbColumnEncryptionProvider
{
    /// <summary>
    /// Decrypt rejects any record whose nonce length differs from this value.
    /// </summary>
    private const int NonceLength = 12;
    private readonly byte[] _aesKey;

    public Aesgcm128DbColumnEncryptionProvider(byte[] aesKey)
    {
        // Only a 16-byte key is accepted; null or any other length throws.
        if (aesKey is null || aesKey.Length != 16)
        {
            throw new CommonError("Invalid AESKeySize for Aesgcm128DbEncryptionProvider");
        }
        _aesKey = aesKey;
    }

    public override string Encrypt(string dataToEncrypt)
    {
        // A fresh nonce per call means encrypting the same text twice gives different stored
        // values.
        var nonce = RandomNumberGenerator.GetBytes(NonceLength);
        var maxByteCount = Encoding.UTF8.GetByteCount(dataToEncrypt);
        // The rented buffer can be larger than requested, so it is sliced to the written length
        // below.
        using var ownedMemory = MemoryPool<byte>.Shared.Rent(maxByteCount);
        Span<byte> dataToEncryptSpan = ownedMemory.Memory.Span;
        byte[] cipherText;
        byte[] tag;
        try
        {
            var writtenBytes = Encoding.UTF8.GetBytes(dataToEncrypt.AsSpan(), dataToEncryptSpan);
            // Trimming keeps leftover pool bytes out of the ciphertext and limits zeroing to the
            // real plaintext; an empty string gives zero bytes.
            dataToEncryptSpan = dataToEncryptSpan[..writtenBytes];
            (cipherText, tag) = AesGcmEncryption.Encrypt(dataToEncryptSpan, _aesKey, nonce);
        }
        finally
        {
            // Clear out copy of credentials in memory.
            CryptographicOperations.ZeroMemory(dataToEncryptSpan);
        }
        var payload = new EncryptionRecord(nonce, cipherText, tag);
        // System.Text.Json writes each byte array as a Base64 string inside the JSON, which is
        // then Base64-encoded again.
        var record = JsonSerializer.SerializeToUtf8Bytes(payload, AesGcm128DbColumnJsonContext.Default.EncryptionRecord);
        return Convert.ToBase64String(record);
    }

    public override string Decrypt(string dataToDecrypt)
    {
        // Input that is not valid Base64 throws here, before any JSON parsing.
        var record = Convert.FromBase64String(dataToDecrypt);
        var payload = JsonSerializer.Deserialize(record, AesGcm128DbColumnJsonContext.Default.EncryptionRecord);
        if (payload is null)
        {
            throw new CommonError("Invalid DataToDecrypt. Payload not in correct format");
        }

        // Only the nonce length is checked here; the tag is passed on as stored.
        if (payload.Nonce.Length != NonceLength)
        {
            throw new CommonError("Invalid Nonce Size");
        }

        var bytes = AesGcmEncryption.Decrypt(payload.CipherText, _aesKey, payload.Nonce, payload.Tag);
        try
        {
            // The finally block zeroes the decrypted bytes after the returned string has been
            // built.
            return Encoding.UTF8.GetString(bytes);
        }
        finally
        {
            // Clear out copy of decrypted data in memory.
            CryptographicOperations.ZeroMemory(bytes);
        }
    }

    /// <summary>
    /// The property names are the JSON keys, so renaming them would break decryption of values
    /// already stored.
    /// </summary>
    private record EncryptionRecord(byte[] Nonce, byte[] CipherText, byte[] Tag);

    [JsonSourceGenerationOptions(WriteIndented = false)]
    [JsonSerializable(typeof(EncryptionRecord))]
    private sealed partial class AesGcm128DbColumnJsonContext : JsonSerializerContext
    {
    }
}
