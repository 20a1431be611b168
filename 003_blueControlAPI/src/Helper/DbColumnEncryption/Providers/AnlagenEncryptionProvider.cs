/*
 * Abstract string encrypt/decrypt pair, implemented by the Argon2-keyed provider.
 */
namespace blueControlAPI.Helper.DbColumnEncryption.Providers;

public abstract class AnlagenEncryptionProvider
{
    public abstract string Encrypt(string dataToEncrypt);
    public abstract string Decrypt(string dataToDecrypt);
}
