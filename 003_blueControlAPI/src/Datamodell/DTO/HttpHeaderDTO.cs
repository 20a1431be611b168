/*
 * Immutable name and value pair for a single HTTP header.
 */
namespace blueControlAPI.Datamodell.DTO;

public record HttpHeaderDTO(string Name, string Value);
