using Isopoh.Cryptography.Argon2;
using Isopoh.Cryptography.SecureArray;

namespace blueControlAPI.Helper.DbColumnEncryption.Providers;

/// <summary>
/// Uses Argon2 to derive a 128bit encryption key from an arbitrary long password and salt.
/// </summary>
public sealed class Argon2KeyDerivationAnlagenEncryptionProvider : AnlagenEncryptionProvider
{
    private const int HashLength = 16; // 128bit = 16 Bytes
    private readonly Aesgcm128DbColumnEncryptionProvider _columnEncryptionProvider; // AES-GCM with the derived 128bit key

    /// <summary>
    /// The key is derived once here, so each construction pays the full Argon2 cost.
    /// </summary>
    public Argon2KeyDerivationAnlagenEncryptionProvider(byte[] password, byte[] salt)
    {
        var derivedKey = DeriveEncryptionKey(password, salt);
        _columnEncryptionProvider = new Aesgcm128DbColumnEncryptionProvider(derivedKey);
    }

    public override string Encrypt(string dataToEncrypt)
    {
        return _columnEncryptionProvider.Encrypt(dataToEncrypt);
    }

    public override string Decrypt(string dataToDecrypt)
    {
        return _columnEncryptionProvider.Decrypt(dataToDecrypt);
    }

    /// <summary>
    /// Same password and salt always give the same key; changing any setting below makes existing
    /// records undecryptable.
    /// </summary>
    private static byte[] DeriveEncryptionKey(byte[] password, byte[] salt)
    {

        var config = new Argon2Config
        {
            Version = Argon2Version.Nineteen,
            Salt = salt,
            Password = password,
            Type = Argon2Type.HybridAddressing, // use Argon2id => Best security
            HashLength = HashLength,
            Lanes = 6, // Best Practice: 6
            Threads = 4, // Best Practice: logical cores=physical cores*2 => 6*2 = 12 
            MemoryCost = 65538, // Best Practice: 8 * 8192 = 65536
            TimeCost = 3, // Best Practice: 3 to 5
            ClearPassword = true,
            ClearSecret = true,
        };

        using var argon2 = new Argon2(config);

        // for peformance reasons always use hash and add the "using" keyword (never use "argon2.hash().Buffer")
        using SecureArray<byte> hashA = argon2.Hash();
        // Guards the key length that the AES-GCM provider requires.
        if (hashA.Buffer.Length != HashLength)
        {
            throw new CommonError($"Argon2KeyDerivationEncryptionProvider: Argon2 DerivedKey is not 128bit.");
        }
        // The key is copied out because the secure buffer is cleared when it is disposed at the
        // end of this method.
        var derivedKey = new byte[HashLength];
        Array.Copy(hashA.Buffer, derivedKey, HashLength);
        return derivedKey;
    }
}
