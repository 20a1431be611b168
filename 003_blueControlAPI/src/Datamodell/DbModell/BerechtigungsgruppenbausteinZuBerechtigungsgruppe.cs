/*
 * Maps a Berechtigung row in tblBerechtigungsgruppenbausteinZuBerechtigungsgruppe that ties one
 * Berechtigungsgruppenbaustein to one Berechtigungsgruppe, with its own Berechtigungsart and
 * matching _alt column. It implements the non-optional group and baustein interfaces, so the
 * inherited HasBerechtigungsgruppeId and HasBerechtigungsgruppenbausteinId always return true with
 * these two ids. HasAktorId and HasIdentmediumId return false.
 */
using blueControlAPI.Datamodell.Interface;

using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblBerechtigungsgruppenbausteinZuBerechtigungsgruppe")]
    public class BerechtigungsgruppenbausteinZuBerechtigungsgruppe : Berechtigung, IBerechtigungsgruppenBerechtigung, IBerechtigung, IBerechtigungsgruppenbausteinBerechtigung
    {
        [Column("berechtigungsgruppe_id")]
        [ForeignKey(nameof(BerechtigungsgruppeId))]
        public long BerechtigungsgruppeId { get; set; }
        public Berechtigungsgruppe? Berechtigungsgruppe { get; set; }
        [Column("berechtigungsgruppenbaustein_id")]
        [ForeignKey(nameof(BerechtigungsgruppenbausteinId))]
        public long BerechtigungsgruppenbausteinId { get; set; }
        public Berechtigungsgruppenbaustein? Berechtigungsgruppenbaustein { get; set; }
        [Column("berechtigungsart")]
        public BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe Berechtigungsart { get; set; }
        [Column("berechtigungsart_alt")]
        public BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe? BerechtigungsartAlt { get; set; }
    }
}
