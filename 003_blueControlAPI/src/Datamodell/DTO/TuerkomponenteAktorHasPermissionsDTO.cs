/*
 * Positional record pairing an AktorNummer with a HasPermissions flag.
 */
namespace blueControlAPI.Datamodell.DTO
{
    public record TuerkomponenteAktorHasPermissionsDTO(
        uint AktorNummer,
        bool HasPermissions
        );
}
