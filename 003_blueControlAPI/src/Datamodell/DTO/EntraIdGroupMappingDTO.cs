/*
 * Maps a set of source group strings onto one target group, optionally including subgroups.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class EntraIdGroupMappingDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// Required, so an object initializer that omits it does not compile.
    /// </summary>
    public required long TargetGroupId { get; set; }
    public bool IncludeSubGroups { get; set; } = false;
    public List<string> SourceGroups { get; set; } = new();
}
