/*
 * Entity row in tblEntraIdGroupMapping that ties one EntraIdVerbindung to one target
 * Berechtigungsgruppe; SourceGroups holds source group identifier strings, which EntraIdVerbindung
 * compares in order when deciding whether GroupMappings changed.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblEntraIdGroupMapping")]
public class EntraIdGroupMapping : BaseDataFields
{
    [Column("verbindung_id")]
    public required long VerbindungId { get; set; }
    public required EntraIdVerbindung Verbindung { get; set; }

    [Column("target_group_id")]
    public required long TargetGroupId { get; set; }
    public required Berechtigungsgruppe TargetGroup { get; set; }

    [Column("include_sub_groups")]
    public bool IncludeSubGroups { get; set; }

    [Column("source_groups")]
    public List<string> SourceGroups { get; set; } = [];
}
