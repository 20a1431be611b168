/*
 * Abstract string encrypt/decrypt contract implemented by the AES-GCM and pass-through providers.
 */
namespace blueControlAPI.Helper.DbColumnEncryption.Providers;

public abstract class DbColumnEncryptionProvider
{
    public abstract string Encrypt(string dataToEncrypt);
    public abstract string Decrypt(string dataToDecrypt);
}
