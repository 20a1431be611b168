using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using Microsoft.Extensions.Logging;
using System.Security.Cryptography;
using System.Text.Json.Serialization;
using Tpm2Lib;

namespace blueControlAPI.Helper.DbColumnEncryption.Providers;

public sealed partial class TpmDbAnlagenEncryptionProvider : AnlagenEncryptionProvider
{
    private readonly byte[] _password;
    /// <summary>
    /// Static field, so every instance shares the chip connection last passed to any constructor.
    /// </summary>
    private static Tpm2 _tpm = null!;
    private readonly SchemeOaep _scheme;
    private readonly AvDbContext _avDbContext;
    private readonly ILogger _logger;
    public TpmDbAnlagenEncryptionProvider(AvDbContext avDbContext, Tpm2 tpm, ILogger logger)
    {
        this._password = KeyRing.GetKeyBytes(KeyRing.Key.TpmAuthPassword);
        // Default ALgorithem for OAEP is SHA-256
        this._scheme = new SchemeOaep(TpmAlgId.Sha256);
        this._avDbContext = avDbContext;
        _tpm = tpm;
        _logger = logger;
    }

    /// <summary>
    /// Encrypt the given value using tpm2 rsa encryption.
    /// The returned value is a JSON serialized instance of the generated <see cref="EncryptionRecord"/>
    /// with the property <see cref="EncryptionRecord.CipherText"/>.
    /// </summary>
    /// <param name="dataToEncrypt">Value to encrypt.</param>
    /// <returns>Json serialized and base64 encoded  <see cref="EncryptionRecord"/></returns>
    public override string Encrypt(string dataToEncrypt)
    {
        _logger.LogInformation("Constructing handle");
        // The handle id is looked up from the database on every call, so each call reads through
        // the context.
        uint tpmHandleId = TpmEncryption.GetTpmHandleId(_avDbContext);
        // The persistent key needs its auth value on the handle; without it the chip rejects the
        // operation.
        var handle = new TpmHandle(tpmHandleId) { Auth = _password };

        var dataBytes = System.Text.Encoding.UTF8.GetBytes(dataToEncrypt);

        _logger.LogInformation("RsaEncrypt with recreated persistent handle");
        // RSA-OAEP caps the plaintext length by key size minus hash overhead, so long UTF-8 values
        // fail here rather than being split.
        var encrypted = _tpm.RsaEncrypt(handle, dataBytes, _scheme, null);
        // The ciphertext is wrapped in a record so the stored format can gain fields without
        // changing the column type.
        var encryptionRecord = new EncryptionRecord(encrypted);
        var serialized = System.Text.Json.JsonSerializer.SerializeToUtf8Bytes(encryptionRecord, TpmDbAnlagenJsonContext.Default.EncryptionRecord);
        // Base64 keeps the stored value a plain string column; a byte[] inside the JSON is itself
        // Base64 text.
        return Convert.ToBase64String(serialized);
    }
    
    /// <summary>
    /// Decrypt the given value using tpm2 rsa decryption. 
    /// The given value is expected to be the JSON serialized instance of the generated <see cref="EncryptionRecord"/> that is base64 encoded.
    /// The Json is then deserialized back into the <see cref="EncryptionRecord"/>.
    /// </summary>
    /// <param name="dataToDecrypt">Json serialized and base64 encoded instance of <see cref="EncryptionRecord"/>.</param>
    /// <returns>Decrypted Value</returns>
    public override string Decrypt(string dataToDecrypt)
    {
        _logger.LogInformation("Constructing handle");
        uint tpmHandleId = TpmEncryption.GetTpmHandleId(_avDbContext);
        var handle = new TpmHandle(tpmHandleId) { Auth = _password };

        // Throws FormatException for values that are not Base64, such as plaintext stored before
        // encryption was enabled.
        var cipherBase64 = Convert.FromBase64String(dataToDecrypt);
        var encryptionPackage = System.Text.Json.JsonSerializer.Deserialize(cipherBase64, TpmDbAnlagenJsonContext.Default.EncryptionRecord) ??
            throw new CommonError("Invalid DataToDecrypt. Payload not in correct format");

        _logger.LogInformation("RsaDecrypt with recreated persistent handle");
        // Must use the same OAEP scheme and key as Encrypt, or decryption fails.
        byte[] outBytes = _tpm.RsaDecrypt(handle, encryptionPackage.CipherText, _scheme, null);

        return System.Text.Encoding.UTF8.GetString(outBytes);
        
    }
    private record EncryptionRecord(
        byte[] CipherText
    );

    [JsonSourceGenerationOptions(
        WriteIndented = false)]
    [JsonSerializable(typeof(EncryptionRecord))]
    private partial class TpmDbAnlagenJsonContext : JsonSerializerContext
    {
    }
}
