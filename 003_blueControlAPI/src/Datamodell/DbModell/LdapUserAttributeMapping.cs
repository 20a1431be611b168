/*
 * Maps tblLdapUserAttributeMapping: for one LDAP connection, a list of source attribute names
 * feeds one person field. The connection and the target field must be set at creation.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblLdapUserAttributeMapping")]
public class LdapUserAttributeMapping : BaseDataFields
{
    [Column("verbindung_id")]
    public required long VerbindungId { get; set; }
    public required LdapVerbindung Verbindung { get; set; }

    [Column("target_attribute")]
    public required PersonDTO.FeldId TargetAttribute { get; set; }

    [Column("source_attributes")]
    public List<string> SourceAttributes { get; set; } = [];
}
