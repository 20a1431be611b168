/*
 * Maps tblLdapGroupMapping, linking one LDAP connection and one target permission group to a list
 * of source group names, plus a flag for including subgroups. Both links must be set when the
 * object is created.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblLdapGroupMapping")]
public class LdapGroupMapping : BaseDataFields
{
    [Column("verbindung_id")]
    public required long VerbindungId { get; set; }
    public required LdapVerbindung Verbindung { get; set; }

    [Column("target_group_id")]
    public required long TargetGroupId { get; set; }
    public required Berechtigungsgruppe TargetGroup { get; set; }

    [Column("include_sub_groups")]
    public bool IncludeSubGroups { get; set; }

    [Column("source_groups")]
    public List<string> SourceGroups { get; set; } = [];
}
