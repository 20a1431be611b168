/*
 * Entity class mapped through data annotations to tblEinzelschliessungenBackup; each row links one
 * Schliessmedium to one Aktor with a Berechtigungsart, and optionally to a ZeitprofilHeader
 * through the nullable ZeitprofilBerechtId foreign key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblEinzelschliessungenBackup")]
public class EinzelschliessungBackup
{
    [Key]
    [Column("id")]
    public long Id { get; set; }

    [Column("schliessmedium_id")]
    public long SchliessmediumId { get; set; }
    public Schliessmedium Schliessmedium { get; set; } = null!;

    [Column("aktor_id")]
    public long AktorId { get; set; }
    public Aktor Aktor { get; set; } = null!;

    [Column("berechtigungsart")]
    public BerechtigungsArtEinzelschliessung Berechtigungsart { get; set; }

    [Column("zeitprofilberecht_id")]
    public long? ZeitprofilBerechtId { get; set; }
    public ZeitprofilHeader? Zeitprofilberecht { get; set; }
}
