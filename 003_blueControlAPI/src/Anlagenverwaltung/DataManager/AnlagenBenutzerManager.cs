/*
 * Manages each user's password-encrypted copy of an Anlage's database key, stored in
 * AvDbContext.Benutzer rows keyed by user id and Anlage id. StorePasswordEncryptedDbKey gets the
 * plain key from IAnlagenManager, encrypts it with a key derived by Argon2 from the user's
 * password and a fresh salt, and saves it. GetPasswordDecryptedDbKey reverses that. DecryptTpmKey
 * uses the password path to recover the key for a TPM-configured Anlage whose key store is not yet
 * initialized, passes the key back to IAnlagenManager and, for the Anlage currently shown,
 * installs column encryption on the live DbContext. Every write goes through SaveChanges, so the
 * audit fields are stamped with the current principal.
 */
using System.Security.Cryptography;
using System.Text;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Anlagenverwaltung.Datamodell.DTO;
using blueControlAPI.Helper.DbColumnEncryption.Providers;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.Anlagenverwaltung.DataManager;

public class AnlagenBenutzerManager : IAnlagenBenutzerManager
{
    private readonly IApiEnvironment _apiEnvironment;
    private readonly IAnlagenManager _anlagenManager;
    private readonly ILogger<AnlagenBenutzerManager> _logger;

    public AnlagenBenutzerManager(IApiEnvironment apiEnvironment, IAnlagenManager anlagenManager, ILogger<AnlagenBenutzerManager> logger)
    {
        _apiEnvironment = apiEnvironment;
        _anlagenManager = anlagenManager;
        _logger = logger;
    }

    public void DecryptTpmKey(blueControlAPI.Datamodell.DbModell.Benutzer benutzer, string password, Anlage? anlage)
    {
        // True only for a non-null Anlage set to TPM whose key store is not initialized; a null
        // Anlage or any other combination makes the method do nothing.
        var isAnlageDbKeyTpmEncryptedAndNotDecrypted = anlage is { DbKeyEncryption: AnlageDTO.DbKeyEncryptionType.TPM, DbKeyStoreInitialized: false };
        if (isAnlageDbKeyTpmEncryptedAndNotDecrypted)
        {
            _logger.LogInformation("DbKey is encrypted with TPM but DbKeyStoreInitialized is not initialized. Trying to decrypt DbKey with user credentials.");

            // Dbkey is not initialized but setting is recognized as TPM decryption
            var decryptedKey = GetPasswordDecryptedDbKey(benutzer, password, anlage!);

            // If the user has no row for this Anlage or decryption fails,
            // GetPasswordDecryptedDbKey has already thrown, so nothing below runs.
            _logger.LogInformation("Adding decrypted key to anlage and encrypt it with TPM.");

            // Strange behaviour of ReSharper, that dereferencing a notnull field after the check in the if statement.
            _anlagenManager.AddAnlageDbKey(decryptedKey, anlage!.DbKeyEncryption, anlage.Id, false);

            // Wenn der angemeldete Benutzer in der zuletzt angezeigten Anlage ist, dann DbColumnEncryption initialisieren.
            if (_apiEnvironment.GetAnlage().Id == anlage.Id)
            {
                // Replaces the column encryption of the environment's DbContext with AES-GCM using
                // the recovered key; any other Anlage only gets the key through AddAnlageDbKey.
                _apiEnvironment.DbContext.DbColumnEncryption = new Aesgcm128DbColumnEncryptionProvider(decryptedKey);
            }
        }
    }

    public AnlagenBenutzer StorePasswordEncryptedDbKey(blueControlAPI.Datamodell.DbModell.Benutzer benutzer, string password, Anlage anlage)
    {
        // Wenn erstmals zusätzliche Passwort-Verschlüßelung in dieser Anlage aktiviert wird, wird der AnlagenBenutzer-Eintrag noch nicht existieren.
        var anlagenBenutzer = _apiEnvironment.AvDbContext.Benutzer.FirstOrDefault(b => b.BenutzerId == benutzer.Id && b.AnlageId == anlage.Id);

        var dbKey = _anlagenManager.GetAnlageDbKey(anlage);
        // An empty key counts as missing: a new, unsaved AnlagenBenutzer is returned and no row is
        // created or changed.
        if (dbKey.Length == 0)
        {
            _logger.LogWarning("Failed to store password encrypted dbkey for Benutzer {userName}. Reason: DbKey is missing", benutzer.BenutzerName);
            return new AnlagenBenutzer();
        }
        
        if (anlagenBenutzer == null)
        {
            // The new row is inserted and saved with only the two ids, then filled with salt and
            // encrypted key and saved a second time below.
            anlagenBenutzer = AddAnlagenBenutzer(benutzer, anlage);
        }

        (anlagenBenutzer.DbKeySalt, anlagenBenutzer.DbKey) = EncryptDbKeyWithPassword(password, dbKey);

        // Marking the entry Modified makes SaveChanges write the new salt and ciphertext and
        // refresh the Geaendert fields; calling this again replaces the earlier salt and key.
        _apiEnvironment.AvDbContext.Entry(anlagenBenutzer).State = EntityState.Modified;
        SaveChanges();

        _logger.LogInformation("DbKey was created with the password of the user {userName}", benutzer.BenutzerName);

        return anlagenBenutzer;
    }

    /// <summary>
    /// Datenbankschlüssel nach Eingabe des Passworts zurückgeben.
    /// </summary>
    public byte[] GetPasswordDecryptedDbKey(blueControlAPI.Datamodell.DbModell.Benutzer benutzer, string password, Anlage anlage)
    {
        var passwordDecryptedDbKey = FindAnlagenBenutzer(benutzer, anlage);
        // A missing row means no password copy was stored for this user and Anlage, which is
        // reported as CommonError.
        if (passwordDecryptedDbKey == null)
        {
            throw new CommonError("User " + benutzer.BenutzerName + " not found in Anlage " + anlage.Anlagennummer);
        }

        var salt = passwordDecryptedDbKey.DbKeySalt;

        var encryptionPasswordBytes = Encoding.UTF8.GetBytes(password);

        try
        {
            // Must use the salt that EncryptDbKeyWithPassword stored with this row; a different
            // salt or password derives a different key.
            var argonAnlagenDbEncryptionProvider = new Argon2KeyDerivationAnlagenEncryptionProvider(encryptionPasswordBytes, salt);

            var decryptedKeyString = argonAnlagenDbEncryptionProvider.Decrypt(passwordDecryptedDbKey.DbKey);
            // The plaintext is the Base64 text written by EncryptDbKeyWithPassword, so it is
            // decoded back to the raw key bytes.
            var decryptedKey = Convert.FromBase64String(decryptedKeyString);

            return decryptedKey;
        }
        catch (CryptographicException ex)
        {
            // A CryptographicException from the provider, such as one caused by a non-matching
            // derived key, is rethrown as DecryptionError with the original as its cause.
            throw new DecryptionError(ex, "Failed to decrypt dbKey with userpassword");
        }
    }

    public void DeleteAnlagenBenutzer(blueControlAPI.Datamodell.DbModell.Benutzer benutzer, Anlage anlage)
    {
        var anlagenBenutzer = FindAnlagenBenutzer(benutzer, anlage);
        // Deleting a user and Anlage pair that has no row does nothing.
        if (anlagenBenutzer != null)
        {
            _apiEnvironment.AvDbContext.Entry(anlagenBenutzer).State = EntityState.Deleted;
            SaveChanges();
        }
    }

    private AnlagenBenutzer AddAnlagenBenutzer(blueControlAPI.Datamodell.DbModell.Benutzer benutzer, Anlage anlage)
    {
        var anlagenBenutzer = new AnlagenBenutzer()
        {
            AnlageId = anlage.Id,
            BenutzerId = benutzer.Id
        };
        // Saving at once gives the row its identity Id and creation audit fields before the caller
        // fills in the key.
        _apiEnvironment.AvDbContext.Entry(anlagenBenutzer).State = EntityState.Added;
        SaveChanges();

        return anlagenBenutzer;
    }

    /// <summary>
    /// Verschlüsselt einen DbKey mit einem benutzerdefinierten Passwort.
    /// </summary>
    /// <param name="password">Passwort.</param>
    /// <param name="dbKey">Ein unverschlüsselter DbKey (bspw. für TPM entschlüsselt).</param>
    /// <returns>Die Argon2 Initialisierung und der mit AES-GCM verschlüsselte DbKey.</returns>
    private (byte[] salt, string encryptedDbKey) EncryptDbKeyWithPassword(string password, byte[] dbKey)
    {
        // A new random 16-byte salt on each call means every stored copy derives a different key,
        // even for the same password.
        var salt = RandomNumberGenerator.GetBytes(16);
        var encryptionPasswordBytes = Encoding.UTF8.GetBytes(password);

        var argonAnlagenDbEncryptionProvider = new Argon2KeyDerivationAnlagenEncryptionProvider(encryptionPasswordBytes, salt);

        // Example: a 32-byte key is encrypted as its 44-character Base64 text, and
        // GetPasswordDecryptedDbKey decodes it back to 32 bytes.
        var dbKeyBase64 = Convert.ToBase64String(dbKey);
        var encryptedDbKey = argonAnlagenDbEncryptionProvider.Encrypt(dbKeyBase64);

        return (salt, encryptedDbKey);
    }

    private AnlagenBenutzer? FindAnlagenBenutzer(blueControlAPI.Datamodell.DbModell.Benutzer benutzer, Anlage anlage)
    {
        var anlagenBenutzer = _apiEnvironment.AvDbContext.Benutzer.FirstOrDefault(b => b.BenutzerId == benutzer.Id && b.AnlageId == anlage.Id);
        return anlagenBenutzer;
    }

    private void SaveChanges()
    {
        // Passing the principal lets AvDbContext write the user id and the principal's AnlageId
        // into the audit columns.
        _apiEnvironment.AvDbContext.SaveChanges(_apiEnvironment.GetUserPrincipal());
    }
}
