/*
 * Immutable record for one directory group: its Id, display name and identifier attribute.
 */
namespace blueControlAPI.Datamodell.DTO;

public record EntraIdGroupDTO (string Id, string DisplayName, string IdentifierAttribute);
