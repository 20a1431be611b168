namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Body of the request that switches an access control centre into service mode until <see cref="ActiveUntil"/>.
/// </summary>
public class ZkzActivateServiceModeDto
{
    public DateTime? ActiveUntil { get; set; }
}
