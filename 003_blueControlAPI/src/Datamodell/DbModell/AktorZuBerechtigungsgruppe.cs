using static blueControlAPI.Datamodell.DTO.BerechtigungsgruppeDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.Helper;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Eigenschaften der Berechtigung des Aktors für die Berechtigungsgruppe.
    /// </summary>
    [Table("tblAktorZuBerechtigungsgruppe")]
    public class AktorZuBerechtigungsgruppe : Berechtigung, IAktorBerechtigung, IBerechtigungsgruppenBerechtigung, IOptionaleBerechtigungsgruppenbausteinBerechtigung
    {
        /// <inheritdoc/>
        [Column("berechtigungsgruppe_id")]
        [ForeignKey("BerechtigungsgruppeId")]
        public long BerechtigungsgruppeId { get; set; }

        /// <inheritdoc/>
        public Berechtigungsgruppe Berechtigungsgruppe { get; set; } = null!;

        /// <inheritdoc/>
        [Column("berechtigungsgruppenbaustein_id")]
        [ForeignKey("BerechtigungsgruppenbausteinId")]
        public long? BerechtigungsgruppenbausteinId { get; set; }

        /// <inheritdoc/>
        public Berechtigungsgruppenbaustein? Berechtigungsgruppenbaustein { get; set; }

        /// <inheritdoc/>
        [Column("aktor_id")]
        [ForeignKey("AktorId")]
        public long AktorId { get; set; }

        /// <inheritdoc/>
        public Aktor Aktor { get; set; } = null!;

        /// <summary>
        /// Art der Berechtigung.
        /// </summary>
        [Column("berechtigungsart")]
        public BerechtigungsArtAktorZuBerechtigungsgruppe Berechtigungsart { get; set; }

        /// <summary>
        /// Als Sicherungskopie, wenn die Logik für die Gültigkeit der Berechtigung temporär deaktiviert wird
        /// und daher die aktuelle Einstellung nicht überschrieben werden darf.
        /// </summary>
        [Column("berechtigungsart_alt")]
        public BerechtigungsArtAktorZuBerechtigungsgruppe? BerechtigungsartAlt { get; set; }
    }
}
