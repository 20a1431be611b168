/*
 * Holds the DbKey encryption type bound from configuration, defaulting to Argon2AESGCM.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DTO;
using static blueControlAPI.Anlagenverwaltung.Datamodell.DTO.AnlageDTO;

namespace blueControlAPI.Helper
{
    public class DbKeyEncryptionSettings
    {
        public DbKeyEncryptionType EncryptionType { get; set; } = DbKeyEncryptionType.Argon2AESGCM;
    }
}
