namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// New name and description of one time profile header.
/// </summary>
public class ZeitprofilHeaderTexteDTO
{
    public long Id { get; set; }

    public string Bezeichnung { get; set; } = string.Empty;

    public string Beschreibung { get; set; } = string.Empty;
}
