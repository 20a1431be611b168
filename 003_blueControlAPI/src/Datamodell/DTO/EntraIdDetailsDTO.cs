/*
 * Immutable record bundling the user attributes, group attributes and groups read from a
 * directory.
 */
namespace blueControlAPI.Datamodell.DTO;

public record EntraIdDetailsDTO (List<EntraIdAttributeDTO> UserAttributes, List<EntraIdAttributeDTO> GroupAttributes, List<EntraIdGroupDTO> Groups);
