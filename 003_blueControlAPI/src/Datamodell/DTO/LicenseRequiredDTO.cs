/*
 * Carries the sign-up URL, current version and licensed major.minor version.
 */
namespace blueControlAPI.Datamodell.DTO;

public record LicenseRequiredDTO(string SignUpUrl, string CurrentVersion, string LicensedMajorMinorVersion);
