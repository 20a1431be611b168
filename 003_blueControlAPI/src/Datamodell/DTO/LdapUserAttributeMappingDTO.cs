using System.Collections.Generic;

namespace blueControlAPI.Datamodell.DTO;

public class LdapUserAttributeMappingDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// The property is required, so every mapping must name its target person field.
    /// </summary>
    public required PersonDTO.FeldId TargetAttribute { get; set; }
    /// <summary>
    /// multiple attributes combined with first matched up to last primitive
    /// </summary>
    public List<string> SourceAttributes { get; set; } = [];
}
