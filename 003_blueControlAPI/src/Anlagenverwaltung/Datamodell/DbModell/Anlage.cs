#nullable enable
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Anlagenverwaltung.Datamodell.DTO;
using blueControlAPI.Helper.Attributes;

namespace blueControlAPI.Anlagenverwaltung.Datamodell.DbModell
{
    /// <summary>
    /// Eine Auflistung aller Anlagen auf diesem Rechenzentrum.
    /// </summary>
    [Table("tblAnlagen")]
    public class Anlage : BasicAvAdminModell
    {
        /// <summary>
        /// Anlagennummer, der Schlüsselbegriff einer Anlage.
        /// </summary>
        [Required]
        [Column("anlagennummer")]
        public required string Anlagennummer { get; set; }

        [Required]
        [Column("datenbankname")]
        public required string Datenbankname { get; set; }

        /// <summary>
        /// Freie Angabe an dieser Stelle für einen näheren Beschreibung, der dieser Anlage.
        /// </summary>
        [Column("beschreibung")]
        public string? Beschreibung { get; set; }

        /// <summary>
        /// Which protection the stored database key uses; DecryptTpmKey only acts when this is TPM.
        /// </summary>
        [Column("dbkeyencryption")]
        public AnlageDTO.DbKeyEncryptionType DbKeyEncryption { get; set; }

        [Column("is_db_encrypted")]
        public bool IsDbEncrypted { get; set; }

        /// <summary>
        /// False while a TPM-protected key has not yet been placed in the key store; DecryptTpmKey
        /// then restores it from a user's password-encrypted copy.
        /// </summary>
        [Column("db_key_store_initialized")]
        public bool DbKeyStoreInitialized { get; set; }

        [Column("tpm_handle_id")]
        public long TpmHandleId { get; set; }

        /// <summary>
        /// Holds key material, so the change log anonymises changes to it.
        /// </summary>
        [Column("db_key")]
        [FeldAenderungAnonymisieren]
        public string DbKey { get; set; } = string.Empty;

        /// <summary>
        /// Starts as one byte, not empty, so the column always receives a non-null value.
        /// </summary>
        [Column("db_key_salt")]
        public byte[] DbKeySalt { get; set; } = new byte[1];
    }
}
