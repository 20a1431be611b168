/*
 * Abstract base adding a required Bezeichnung and an optional Beschreibung to the id and audit
 * columns.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{

    public abstract class BasicWertemenge : BaseDataFields, Interface.IHasBezeichnung
    {
        [Required]
        [Column("bezeichnung")]
        public string Bezeichnung { get; set; } = null!;

        [Column("beschreibung")]
        public string? Beschreibung { get; set; }
    }
}
