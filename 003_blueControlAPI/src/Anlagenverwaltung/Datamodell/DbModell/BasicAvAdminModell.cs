/*
 * Base for the administration tables. It adds the database ids for creation and last change, which
 * AvDbContext fills from the principal's AnlageId on save.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Anlagenverwaltung.Datamodell.DbModell
{
    public class BasicAvAdminModell : BaseDataFields
    {
        [Column("erstellt_datenbank_id")]
        public long? ErstelltDatenbankId { get; set; }

        [Column("geaendert_datenbank_id")]
        public long? GeaendertDatenbankId { get; set; }
    }
}
