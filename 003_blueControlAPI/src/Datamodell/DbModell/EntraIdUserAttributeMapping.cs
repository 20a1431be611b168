/*
 * Entity row in tblEntraIdUserAttributeMapping assigning a list of source attribute names to one
 * PersonDTO.FeldId target; EntraIdVerbindung's change log compares SourceAttributes in their
 * stored order.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblEntraIdUserAttributeMapping")]
public class EntraIdUserAttributeMapping : BaseDataFields
{
    [Column("verbindung_id")]
    public required long VerbindungId { get; set; }
    public required EntraIdVerbindung Verbindung { get; set; }

    [Column("target_attribute")]
    public required PersonDTO.FeldId TargetAttribute { get; set; }

    [Column("source_attributes")]
    public List<string> SourceAttributes { get; set; } = [];
}
