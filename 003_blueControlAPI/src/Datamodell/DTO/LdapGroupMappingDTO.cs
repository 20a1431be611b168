/*
 * Maps one or more source LDAP groups, optionally with their subgroups, onto one target group id.
 */
using System.Collections.Generic;

namespace blueControlAPI.Datamodell.DTO;

public class LdapGroupMappingDTO : BaseDataFieldsDTO
{
    public required long TargetGroupId { get; set; }

    public List<string> SourceGroups { get; set; } = [];

    public bool IncludeSubGroups { get; set; }
}
