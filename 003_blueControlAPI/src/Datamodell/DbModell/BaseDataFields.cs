/*
 * Abstract base for the entities: it maps the primary key and the created and changed user ids and
 * timestamps. Every column here carries FeldAenderungIgnorieren.
 */
using blueControlAPI.Helper;
using blueControlAPI.Helper.Attributes;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.DbModell
{

    public abstract class BaseDataFields
    {
        /// <summary>
        /// Key makes Id the primary key of every derived table, mapped to column id.
        /// </summary>
        [Key]
        [Column("id")]
        [FeldAenderungIgnorieren]
        public long Id { get; set; }

        [Column("erstellt_benutzer_id")]
        [FeldAenderungIgnorieren]
        public long? ErstelltBenutzerId { get; set; }

        [Column("erstellt")]
        [FeldAenderungIgnorieren]
        public DateTime? Erstellt { get; set; }

        [Column("geaendert_benutzer_id")]
        [FeldAenderungIgnorieren]
        public long? GeaendertBenutzerId { get; set; }

        [Column("geaendert")]
        [FeldAenderungIgnorieren]
        public DateTime? Geaendert { get; set; }
    }
}
