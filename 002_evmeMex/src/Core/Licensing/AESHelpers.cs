using System.Buffers;
using System.Security.Cryptography;
using System.Text;

namespace evmeMex.Core.Licensing;

/// <summary>
/// Provides methods to assist with decrypting Strings of into variable length for legacy systems that have
/// Access Violations when using the ZlaE_<version>.dll functionality.
/// </summary>
internal static class AESHelpers
{
    /// <summary>
    /// Decrypts a provided string of and returns the resulting string.
    /// </summary>
    /// <param name="cipherText">The encrypted string used for decryption.</param>
    /// <param name="key">The AES-128-CBC encryption key bytes. Must match the expected length of <paramref name="iv" />, which must be either 16 or 32 bytes</param>
    /// <param name="iv">The initialization vector used for the encryption process. Must match the expected length of <paramref name="iv" />, which must be either 16 or 32 bytes</param>
    /// <returns>
    /// The decrypted string resulting from the cryptographic operation.
    /// </returns>
    /// <exception cref="System.ArgumentNullException">
    /// Thrown if there is an issue with the provided parameters, such as an empty string, or an invalid key or initialization vector.
    /// </exception>
    /// <exception cref="CryptographicException">
    /// Thrown when an error occurs during the decryption process, such as invalid padding or corrupted data.
    /// </exception>
    internal static string DecryptStringFromBytes(ReadOnlySpan<byte> cipherText, byte[] key, ReadOnlySpan<byte> iv)
    {
        // Check arguments.
        if (cipherText.Length <= 0) throw new ArgumentNullException(nameof(cipherText));

        // A null key and an empty key both raise ArgumentNullException, so callers cannot tell the
        // two cases apart.
        if (key is not { Length: > 0 }) throw new ArgumentNullException(nameof(key));

        if (iv.Length <= 0) throw new ArgumentNullException(nameof(iv));
        // Create an Aes object
        // with the specified key and decrypt with the IV.

        using var memoryOwner = MemoryPool<byte>.Shared.Rent(cipherText.Length);
        // The pooled buffer may be longer than requested. CBC plaintext is never longer than the
        // ciphertext, so cipherText.Length is always enough room.
        var plainText = memoryOwner.Memory.Span;

        try
        {
            // The Aes instance is disposed when the try block ends. The finally clause runs before
            // the rented buffer is returned, so the plaintext is wiped while the buffer is still
            // owned here.
            using var aesAlg = Aes.Create();
            // The block size follows the IV length in bits. For example, a 16-byte IV gives 128.
            aesAlg.BlockSize = iv.Length * 8;
            aesAlg.Key = key;

            // This uses the default PKCS7 padding. The return value counts only the unpadded bytes
            // written.
            var numBytes = aesAlg.DecryptCbc(cipherText, iv, plainText);
            // The span is narrowed so that UTF-8 decoding ignores the padding and any extra pooled
            // bytes.
            plainText = plainText[..numBytes];

            // Place the decrypted bytes in a string.

            return Encoding.UTF8.GetString(plainText);
        }
        finally
        {
            // This wipes the decrypted bytes before the pooled memory can be handed to another
            // renter.
            plainText.Clear();
        }
    }

    /// <summary>
    /// Decrypts the cipher text using AES-GCM to reverse the encryption.
    /// </summary>
    /// <param name="cipherText">The encrypted data to be decrypted.</param>
    /// <param name="key">The secret key used for decryption.</param>
    /// <param name="nonce">The nonce value used during the encryption process.</param>
    /// <param name="tag">The authentication tag used for verifying the integrity of the encrypted data.</param>
    /// <param name="associatedData">Optional additional data used for authentication.</param>
    /// <returns>The decrypted plain text as a byte array.</returns>
    /// <exception cref="CryptographicException">Thrown if the decryption fails due to invalid authentication or corrupted data.</exception>
    internal static byte[] Decrypt(ReadOnlySpan<byte> cipherText, ReadOnlySpan<byte> key, ReadOnlySpan<byte> nonce,
        ReadOnlySpan<byte> tag, ReadOnlySpan<byte> associatedData = default)
    {
        // In GCM the plaintext is exactly as long as the ciphertext.
        var plainText = new byte[cipherText.Length];
        // The tag size is taken from the tag itself, so the tag passed here fixes the size AesGcm
        // checks against.
        using var aesGcm = new AesGcm(key, tag.Length);
        // If authentication fails this throws a CryptographicException, and no plaintext is
        // returned.
        aesGcm.Decrypt(nonce, cipherText, tag, plainText, associatedData);
        return plainText;
    }

    /// <summary>
    /// Decrypts a byte array that was encrypted using AES-CBC with the specified key and initialization vector (IV).
    /// </summary>
    /// <param name="cipherText">The cipherText to decrypt</param>
    /// <param name="key">The AES-128-CBC encryption key bytes. Must match the expected length of <paramref name="iv" />, which must be either 16 or 32 bytes</param>
    /// <param name="iv">The initialization vector used for the encryption process. Must match the expected length of <paramref name="iv" />, which must be either 16 or 32 bytes</param>
    /// <returns>
    /// An array that represents the decrypted data from the input encrypted byte array.
    /// </returns>
    /// <exception cref="System.ArgumentNullException">
    /// Thrown if there is an issue with the provided parameters, such as an empty string, or an invalid key or initialization vector.
    /// </exception>
    /// <exception cref="CryptographicException">
    /// Thrown when an error occurs during the decryption process, such as invalid padding or corrupted data.
    /// </exception>
    internal static byte[] DecryptBytesFromBytes(ReadOnlySpan<byte> cipherText, byte[] key, ReadOnlySpan<byte> iv)
    {
        // Check arguments.
        if (cipherText.Length <= 0) throw new ArgumentNullException(nameof(cipherText));

        // These checks match DecryptStringFromBytes, so both entry points reject the same inputs.
        if (key is not { Length: > 0 }) throw new ArgumentNullException(nameof(key));

        if (iv.Length <= 0) throw new ArgumentNullException(nameof(iv));

        // Create an Aes object
        // with the specified key and decrypt with the IV.

        using var aesAlg = Aes.Create();
        // As in DecryptStringFromBytes, a 16-byte IV sets a 128-bit block.
        aesAlg.BlockSize = iv.Length * 8;
        aesAlg.Key = key;
        // PKCS7 padding is removed, so the result is shorter than the input.
        return aesAlg.DecryptCbc(cipherText, iv, PaddingMode.PKCS7);
    }
}
