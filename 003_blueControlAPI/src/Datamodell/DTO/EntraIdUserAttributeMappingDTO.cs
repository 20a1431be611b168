/*
 * Maps a list of source attribute strings onto one target person field.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class EntraIdUserAttributeMappingDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// Required, so every mapping has to name its target person field.
    /// </summary>
    public required PersonDTO.FeldId TargetAttribute { get; set; }
    public List<string> SourceAttributes { get; set; } = new();    
}
