/*
 * Immutable record describing one directory attribute by its name, its syntax and whether it holds
 * a single value.
 */
namespace blueControlAPI.Datamodell.DTO;

public record EntraIdAttributeDTO(string Name, string SyntaxString, string SyntaxSchema, bool SingleValued);
