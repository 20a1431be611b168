using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.Helper;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Eigenschaften der Berechtigung des Aktors für die Berechtigungsgruppenbaustein.
    /// </summary>
    [Table("tblAktorZuBerechtigungsgruppenbaustein")]
    public class AktorZuBerechtigungsgruppenbaustein : Berechtigung, IBerechtigungsgruppenbausteinBerechtigung, IAktorBerechtigung
    {
        /// <inheritdoc/>
        [Column("berechtigungsgruppenbaustein_id")]
        [ForeignKey("BerechtigungsgruppenbausteinId")]
        public long BerechtigungsgruppenbausteinId { get; set; }

        /// <inheritdoc/>
        public Berechtigungsgruppenbaustein Berechtigungsgruppenbaustein { get; set; } = null!;

        /// <inheritdoc/>
        [Column("aktor_id")]
        [ForeignKey("AktorId")]
        public long AktorId { get; set; }

        /// <inheritdoc/>
        public Aktor Aktor { get; set; } = null!;

        /// <summary>
        /// Berechtigung um die Aktor zu einen Berechtigungsgruppenbaustein hinzu zu fügen.
        /// </summary>
        [Column("berechtigungsart")]
        public BerechtigungsArtAktorZuBerechtigungsgruppenbaustein Berechtigungsart { get; set; }

        /// <summary>
        /// Als Sicherungskopie, wenn die Logik für die Gültigkeit der Berechtigung temporär deaktiviert wird
        /// und daher die aktuelle Einstellung nicht überschrieben werden darf.
        /// </summary>
        [Column("berechtigungsart_alt")]
        public BerechtigungsArtAktorZuBerechtigungsgruppenbaustein? BerechtigungsartAlt { get; set; }
    }
}
