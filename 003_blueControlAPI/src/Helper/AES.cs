using System.Buffers;
using System.Security.Cryptography;
using System.Text;

namespace blueControlAPI.Helper;


/// <summary>
/// AES in CBC mode with PKCS7 padding; the caller supplies key and IV, and the block size is taken
/// from the IV length.
/// </summary>
public static class AES
{
    public static byte[] EncryptStringToBytes(ReadOnlySpan<char> plainText, byte[] key, ReadOnlySpan<byte> iv)
    {
        // Check arguments.
        if (plainText.Length <= 0)
        {
            throw new ArgumentNullException(nameof(plainText));
        }

        Encoding encoding = Encoding.UTF8;
        using IMemoryOwner<byte> textMemory = MemoryPool<byte>.Shared.Rent(encoding.GetByteCount(plainText));
        Span<byte> textBytes = textMemory.Memory.Span;
        try
        {
            int si = encoding.GetBytes(plainText, textBytes);
            textBytes = textBytes[..si];

            return EncryptBytesToBytes(textBytes, key, iv);
        }
        finally
        {
            // The plaintext bytes are cleared even when encryption throws, so they do not stay in
            // pooled memory; textBytes then refers only to the written part.
            CryptographicOperations.ZeroMemory(textBytes);
        }
    }


    public static byte[] EncryptBytesToBytes(ReadOnlySpan<byte> plainText, byte[] key, ReadOnlySpan<byte> iv)
    {
        // Check arguments.
        if (plainText.Length <= 0)
        {
            throw new ArgumentNullException(nameof(plainText));
        }

        // Empty input of any kind is reported as ArgumentNullException, not as ArgumentException.
        if (key is null or { Length: <= 0 })
        {
            throw new ArgumentNullException(nameof(key));
        }

        if (iv.Length <= 0)
        {
            throw new ArgumentNullException(nameof(iv));
        }

        return Encrypt(plainText, key, iv);
    }


    static byte[] Encrypt(ReadOnlySpan<byte> plainText, byte[] key, ReadOnlySpan<byte> iv)
    {
        // Erzeuge ein neues Aes-Objekt.
        using Aes aesAlg = Aes.Create();

        // The IV length sets the block size, e.g. a 16-byte IV gives 128 bits; any other IV length
        // makes the setter throw, since AES only allows 128-bit blocks.
        aesAlg.BlockSize = iv.Length * 8; // BlockSize in Bits, wir erhalten die Byte-Länge -> Byte = Bits/8
        aesAlg.Key = key;

        return aesAlg.EncryptCbc(plainText, iv, PaddingMode.PKCS7);
    }


    /// <summary>
    /// Entschlüsseln Sie das angegebenen Bytearray zu einem String unter Verwendung des angegebenen verschlüsselten Bytes
    /// </summary>
    /// <param name="cipherText">Das zu entschlüsselnde verschlüsselte Bytearray</param>
    /// <param name="key">Der zu verwendende Verschlüsselungsschlüssel</param>
    /// <param name="iv">Der zu verwendende Initialisierungsvektor</param>
    /// <returns>Der entschlüsselte Klartext als String</returns>
    public static string DecryptStringFromBytes(ReadOnlySpan<byte> cipherText, byte[] key, ReadOnlySpan<byte> iv)
    {
        // Check arguments.
        if (cipherText.Length <= 0)
        {
            throw new ArgumentNullException(nameof(cipherText));
        }

        if (key is null or { Length: <= 0 })
        {
            throw new ArgumentNullException(nameof(key));
        }

        if (iv.Length <= 0)
        {
            throw new ArgumentNullException(nameof(iv));
        }

        using IMemoryOwner<byte> outMemory = MemoryPool<byte>.Shared.Rent(cipherText.Length);
        Span<byte> outSpan = outMemory.Memory.Span;
        try
        {
            using (var aesAlg = Aes.Create())
            {
                aesAlg.BlockSize = iv.Length * 8; // BlockSize in Bits, wir erhalten die Byte-Länge -> Byte = Bits/8
                aesAlg.Key = key;

                int bytesWriten = aesAlg.DecryptCbc(cipherText, iv, outSpan, PaddingMode.PKCS7);
                outSpan = outSpan[..bytesWriten];
            }

            return Encoding.UTF8.GetString(outSpan);
        }
        finally
        {
            // The plaintext is cleared from the pooled buffer after it has been copied into the
            // string, also when decryption fails.
            CryptographicOperations.ZeroMemory(outSpan);
        }
    }


    /// <summary>
    /// Entschlüsseln Sie das angegebenen Bytearray zu einem Bytearray unter Verwendung des angegebenen verschlüsselten Bytearrays
    /// </summary>
    /// <param name="cipherText">Das zu entschlüsselnde verschlüsselte Bytearray</param>
    /// <param name="key">Der zu verwendende Verschlüsselungsschlüssel</param>
    /// <param name="iv">Der zu verwendende Initialisierungsvektor</param>
    /// <returns>Das entschlüsselte Bytearray</returns>
    public static byte[] DecryptBytesFromBytes(ReadOnlySpan<byte> cipherText, byte[] key, ReadOnlySpan<byte> iv)
    {
        // Check arguments.
        if (cipherText.Length <= 0)
        {
            throw new ArgumentNullException(nameof(cipherText));
        }

        if (key is null or { Length: <= 0 })
        {
            throw new ArgumentNullException(nameof(key));
        }

        if (iv.Length <= 0)
        {
            throw new ArgumentNullException(nameof(iv));
        }

        using (var aesAlg = Aes.Create())
        {
            aesAlg.BlockSize = iv.Length * 8; // BlockSize in Bits, wir erhalten die Byte-Länge -> Byte = Bits/8
            aesAlg.Key = key;

            return aesAlg.DecryptCbc(cipherText, iv, PaddingMode.PKCS7);
        }
    }
}
