using System.Security.Cryptography;

namespace blueControlAPI.Helper;

/// <summary>
/// Stellt statische Methoden zum Verschlüsseln und Entschlüsseln von Daten
/// im AES-Galois/Counter-Modus (AES-GCM) bereit.
/// Der Verschlüsselungsalgorithmus hat die folgenden Eigenschaften:
/// Cipher:     AES-GCM
/// Tag Length: 16 Bytes
/// Nonce:      12 Bytes
/// Key Sizes:  128, 192, or 256 Bits
/// </summary>
public static class AesGcmEncryption
{
    /// <summary>
    /// Fixed at the largest GCM tag length; the same value must be used on both sides, and Decrypt
    /// rejects a tag of any other length.
    /// </summary>
    private const int TagSizeInBytes = 16;


    /// <summary>
    /// Verschlüsselt Daten und generiert ein authentifizierungscode den man
    /// braucht um die Daten zu entschlüsseln.
    /// </summary>
    /// <param name="dataToEncrypt">Die zu verschlüsselnden Daten</param>
    /// <param name="key">Der Schlüssel, zur Verschlüsselung, muss eine exakte Länge von 128, 192 oder 256 bit haben. (128 bit == 16 Bytes, 192 bit = 24 Bytes und 256 bit == 32 Bytes)</param>
    /// <param name="nonce">Feste Folge von Bytes, mit einer Länge von 12 Bytes. Nonces können öffentlich sein und werden in unverschlüsseltem Text an den Empfänger gesendet</param>
    /// <param name="associatedData">Optionale zusätzlich authentifizierte Daten, die nicht mit verschlüsselt beim Verschlüsselungsprozess am Ende an die Daten angehängt werden.</param>
    /// <returns>Das tuple der verschlüsselten Daten und der Authentifizierungscode als ersten und zweiten Wert</returns>
    /// <exception cref="ArgumentNullException"><paramref name="dataToEncrypt"/> oder <paramref name="key"/> ist null.</exception>
    /// <exception cref="ArgumentException"><paramref name="nonce"/> ist länger als <see cref="AesGcm.NonceByteSizes.MaxSize"/>, mehr als <see cref="AesGcm.TagByteSizes.MaxSize"/> - 1 Bytes.</exception>
    /// <exception cref="CryptographicException"><paramref name="key"/> ist nicht 16, 24 oder 32 Bytes lang. -oder- Umgebungsfehler.</exception>
    /// <exception cref="PlatformNotSupportedException"> auf einer Plattform oder in einem Betriebsmittelbereich auf, die diese nicht unterstützt, z. B. der Browser.</exception>
    public static (byte[], byte[]) Encrypt(ReadOnlySpan<byte> dataToEncrypt, ReadOnlySpan<byte> key, ReadOnlySpan<byte> nonce, ReadOnlySpan<byte> associatedData = default)
    {
        byte[] tag = new byte[TagSizeInBytes];
        // GCM is a stream mode without padding, so the ciphertext has exactly the plaintext
        // length.
        byte[] cipherText = new byte[dataToEncrypt.Length];

        // Key length is checked by AesGcm: only 16, 24 or 32 bytes are accepted.
        using (AesGcm aesGcm = new(key, TagSizeInBytes))
        {
            aesGcm.Encrypt(nonce, dataToEncrypt, cipherText, tag, associatedData);
        }

        return (cipherText, tag);
    }


    /// <summary>
    /// Entschlüsselt Daten mit ihrer verschlüsselten Form, ihrem Authentifizierungscode,
    /// Schlüssel, Nonce und den zusätzlich authentifizierten Daten.
    /// </summary>
    /// <param name="cipherText">die verschlüsselten Daten die entschlüsselt werden sollen</param>
    /// <param name="key">Der Schlüssel, zur Verschlüsselung, muss eine exakte Länge von 128, 192 oder 256 bit haben. (128 bit == 16 Bytes, 192 bit = 24 Bytes und 256 bit == 32 Bytes)</param>
    /// <param name="nonce">Feste Folge von Bytes, mit einer Länge von 12 Bytes. Nonces können öffentlich sein und sollten während der Verschlüsselung an den Empfänger gesendet worden sein.</param>
    /// <param name="tag">Das Authentifizierungstag was während der Verschlüsselung der Daten erzeugt wurde</param>
    /// <param name="associatedData">Optionale zusätzlich authentifizierte Daten, die nicht mit verschlüsselt beim Verschlüsselungsprozess am Ende an die Daten angehängt worden sind.</param>
    /// <returns>Die entschlüsselten Originaldaten</returns>
    /// <exception cref="ArgumentNullException"><paramref name="cipherText"/> or <paramref name="key"/> ist null.</exception>
    /// <exception cref="ArgumentException"><paramref name="nonce"/> ist länger als <see cref="AesGcm.NonceByteSizes.MaxSize"/>, or die <paramref name="tag"/> ist mehr als <see cref="AesGcm.TagByteSizes.MaxSize"/> - 1 Bytes.</exception>
    /// <exception cref="CryptographicException"><paramref name="key"/> ist nicht 16, 24 oder 32 Bytes lang. -or- Umgebungsfehler.</exception>
    /// <exception cref="PlatformNotSupportedException"> auf einer Plattform oder in einem Betriebsmittelbereich auf, die diese nicht unterstützt, z. B. der Browser.</exception>
    public static byte[] Decrypt(ReadOnlySpan<byte> cipherText, ReadOnlySpan<byte> key, ReadOnlySpan<byte> nonce, ReadOnlySpan<byte> tag, ReadOnlySpan<byte> associatedData = default)
    {
        byte[] plainText = new byte[cipherText.Length];

        using (AesGcm aesGcm = new(key, TagSizeInBytes))
        {
            // A wrong tag, key, nonce or associated data throws on authentication, and no
            // plaintext is returned.
            aesGcm.Decrypt(nonce, cipherText, tag, plainText, associatedData);
            return plainText;
        }
    }


    /// <summary>
    /// Entschlüsselt Daten mit ihrer verschlüsselten Form, ihrem Schlüssel, Authentifizierungscode, Nonce und den zusätzlich
    /// authentifizierten Daten.
    /// </summary>
    /// <param name="cipherText">die verschlüsselten Daten die entschlüsselt werden sollen, die die aus tag und der nonce bestehen, MUSS mit der gleichen Länge erstellt worden sein wie bei der Verschlüsselung</param>
    /// <param name="key">Der Schlüssel, zur Verschlüsselung, muss eine exakte Länge von 128, 192 oder 256 bit haben. (128 bit == 16 Bytes, 192 bit = 24 Bytes und 256 bit == 32 Bytes)</param>
    /// <param name="associatedData">Optionale zusätzlich authentifizierte Daten, die nicht mit verschlüsselt beim Verschlüsselungsprozess am Ende an die Daten angehängt worden sind.</param>
    /// <returns>Die entschlüsselten Originaldaten</returns>
    /// <exception cref="ArgumentNullException"><paramref name="cipherText"/> or <paramref name="key"/> ist null.</exception>
    /// <exception cref="CryptographicException"><paramref name="key"/> ist nicht 16, 24 oder 32 Bytes lang. -or- Umgebungsfehler.</exception>
    /// <exception cref="PlatformNotSupportedException"> auf einer Plattform oder in einem Betriebsmittelbereich auf, die diese nicht unterstützt, z. B. der Browser.</exception>
    public static byte[] Decrypt(ReadOnlySpan<byte> cipherText, ReadOnlySpan<byte> key, ReadOnlySpan<byte> associatedData = default)
    {
        // Expected layout: 16-byte tag, then 12-byte nonce, then ciphertext; e.g. a 40-byte input
        // leaves 12 bytes of data. Input shorter than 28 bytes throws when sliced.
        ReadOnlySpan<byte> tag = cipherText[..TagSizeInBytes];
        ReadOnlySpan<byte> nonce = cipherText[TagSizeInBytes..(TagSizeInBytes + AesGcm.NonceByteSizes.MinSize)]; // kleinstmögliche nonce Länge
        ReadOnlySpan<byte> cipherText2 = cipherText[(TagSizeInBytes + AesGcm.NonceByteSizes.MinSize)..]; // geschnittenes Array ohne Tag und Nonce für nachfolgende Cryptogramm

        // Encrypt returns ciphertext and tag separately, so the caller has to build this combined
        // layout.
        return Decrypt(cipherText2, key, nonce, tag, associatedData);
    }
}
