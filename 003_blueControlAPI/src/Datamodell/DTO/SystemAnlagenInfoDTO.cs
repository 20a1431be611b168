/*
 * Summarises an installation: identifiers, licence key, software and SQL Server version data, a
 * container flag, and summaries of identification media and door components. Every member is
 * nullable, so any part may be absent.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class SystemAnlagenInfoDTO
{
    public string? Anlagennummer { get; set; }
    public string? Systemnummer { get; set; }
    public string? Lizenzkey { get; set; }
    public string? VersionSoftware { get; set; }
    public DateTime? TimestampSoftware { get; set; }
    public string? VersionSoftwareCommit { get; set; }
    public string? VersionSqlServer { get; set; }
    public string? EditionSqlServer { get; set; }
    public bool? ContainerInUse { get; set; }
    public int? QuantityGeneral { get; set; }
    public List<IdentificationMediaSummary>? SchliessmedienSummary { get; set; }
    public List<DoorComponentSummary>? TuerkomponentenSummary { get; set; }
}
