namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Slim view of an access control centre, used where the full ZkzDTO is not needed.
/// </summary>
public class ZkzKurzDTO
{
    public long Id { get; set; }

    public string Bezeichnung { get; set; } = string.Empty;

    public uint LanbeNex { get; set; }
}
