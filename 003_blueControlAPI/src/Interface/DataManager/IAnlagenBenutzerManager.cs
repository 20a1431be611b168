/*
 * Groups three operations that each take a Benutzer, a password and an Anlage and work with a TPM
 * key or database key for that Anlage.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Interface.DataManager;

public interface IAnlagenBenutzerManager
{   
    void DecryptTpmKey(Benutzer benutzer, string password, Anlage anlage);

    AnlagenBenutzer StorePasswordEncryptedDbKey(Benutzer benutzer, string password, Anlage anlage);

    byte[] GetPasswordDecryptedDbKey(Benutzer benutzer, string password, Anlage anlage);
}
