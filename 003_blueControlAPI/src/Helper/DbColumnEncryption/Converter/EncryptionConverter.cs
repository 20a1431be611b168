/*
 * Entity Framework value converter that turns a string property into stored ciphertext on save and
 * back into plain text on load. Neither direction holds a provider of its own: both look up the
 * DbColumnEncryption on ApiDbContextInterceptor.Current each time a value is converted.
 */
using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Helper.Extensions;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System.Linq.Expressions;

namespace blueControlAPI.Helper.DbColumnEncryption.Converter;

internal sealed class EncryptionConverter : ValueConverter<string, string>
{
    public EncryptionConverter(ConverterMappingHints? mappingHints = null) : base(
        EncryptExpression,
        DecryptExpression,
        mappingHints)
    {
    }
    private static string Encrypt(string dataToEncrypt)
    {
        return ApiDbContextInterceptor.Current.DbColumnEncryption.Encrypt(dataToEncrypt);
    }
    private static string Decrypt(string dataToDecrypt)
    {
        return ApiDbContextInterceptor.Current.DbColumnEncryption.Decrypt(dataToDecrypt);
    }

    /// <summary>
    /// The expression calls the static Encrypt method rather than capturing a provider, so the
    /// lookup happens per conversion, not once when the converter is built.
    /// </summary>
    private static readonly Expression<Func<string, string>> EncryptExpression =
        ((Expression<Func<string, string>>)(x => Encrypt(x))).WithName("EncryptionConverter.Encrypt-Lambda");
    private static readonly Expression<Func<string, string>> DecryptExpression =
        ((Expression<Func<string, string>>)(x => Decrypt(x))).WithName("EncryptionConverter.Decrypt-Lambda");

}
