/*
 * Pass-through provider: both methods return their input unchanged, so column values stay plain
 * text.
 */
namespace blueControlAPI.Helper.DbColumnEncryption.Providers;

public sealed class NoDbColumnEncryptionProvider : DbColumnEncryptionProvider
{
    public override string Encrypt(string dataToEncrypt) => dataToEncrypt;
    public override string Decrypt(string dataToDecrypt) => dataToDecrypt;
}
