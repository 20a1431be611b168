/*
 * Stores system identity and version data on the shared base fields. Unlike the summary DTO,
 * ContainerInUse is a non-nullable bool here, and InstallationTime is kept as a string.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class SystemdatenDTO : BaseDataFieldsDTO
{
	public string? Systemnummer { get; set; }
	public string? VersionSoftware { get; set; }
	public DateTime? TimestampSoftware { get; set; }
	public string? VersionSoftwareCommit { get; set; }
	public string? VersionSqlServer { get; set; }
	public string? EditionSqlServer { get; set; }
	public bool ContainerInUse { get; set; }
	public string InstallationTime { get; set; }
	public int FremdidentmedienIdCounter { get; set; }
}
