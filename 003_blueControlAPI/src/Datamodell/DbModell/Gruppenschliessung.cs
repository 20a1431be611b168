/*
 * Entity mapped to tblGruppenschliessungen. Both foreign keys are non-nullable longs, so every row
 * references exactly one medium and one permission group.
 */
using blueControlAPI.Datamodell.Interface;

using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Group locking permission: one locking medium gets the doors of one permission group.
    /// </summary>
    [Table("tblGruppenschliessungen")]
    public class Gruppenschliessung : Berechtigung, IIdentmediumBerechtigung, IBerechtigung, IBerechtigungsgruppenBerechtigung
    {
        [Column("schliessmedium_id")]
        [ForeignKey(nameof(SchliessmediumId))]
        public long SchliessmediumId { get; set; }
        /// <summary>
        /// The null! initializer only silences the nullable warning; the property stays null until
        /// the navigation is loaded or assigned.
        /// </summary>
        public Schliessmedium Schliessmedium { get; set; } = null!;
        [Column("berechtigungsgruppe_id")]
        [ForeignKey(nameof(BerechtigungsgruppeId))]
        public long BerechtigungsgruppeId { get; set; }
        public Berechtigungsgruppe Berechtigungsgruppe { get; set; } = null!;
        [Column("berechtigungsart")]
        public BerechtigungsArtGruppenschliessung Berechtigungsart { get; set; }
        /// <summary>
        /// This is nullable, so a row may have no alternative kind, while Berechtigungsart always
        /// holds a value.
        /// </summary>
        [Column("berechtigungsart_alt")]
        public BerechtigungsArtGruppenschliessung? BerechtigungsartAlt { get; set; }
    }
}
