/*
 * Wraps a single boolean, HasAuth, in an immutable positional record with value equality.
 */
namespace blueControlAPI.Datamodell.DTO;

public record TuerkomponenteHasAuthDTO(bool HasAuth);
