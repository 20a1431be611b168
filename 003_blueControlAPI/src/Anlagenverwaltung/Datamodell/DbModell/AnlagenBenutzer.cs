/*
 * Links a user to an Anlage and holds that user's copy of the Anlage database key, encrypted under
 * a password-derived key, together with the Argon2 salt used to derive that key.
 */
#nullable enable
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Helper.Attributes;

namespace blueControlAPI.Anlagenverwaltung.Datamodell.DbModell
{
    /// <summary>
    /// Eine Auflistung aller "Benutzer".
    /// </summary>
    [Table("tblAnlagenbenutzer")]
    [TabelleBeimAnonymisierenLeeren]
    public class AnlagenBenutzer : BasicAvAdminModell
    {
        [Column("benutzer_id")]
        public long BenutzerId { get; set; }

        [Column("anlage_id")]
        public long AnlageId { get; set; }

        [Column("db_key")]
        [FeldAenderungAnonymisieren]
        public string DbKey { get; set; } = string.Empty;

        [Column("db_key_salt")]
        [FeldAenderungAnonymisieren]
        public byte[] DbKeySalt { get; set; } = new byte[1];
    }
}
