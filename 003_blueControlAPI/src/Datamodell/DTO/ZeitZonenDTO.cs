namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// A time zone as offered for selection; Id is the value stored in the settings.
/// </summary>
public class ZeitZonenDTO
{
    public ZeitZonenDTO(TimeZoneInfo zeitZone)
    {
        Id = zeitZone.Id;
        DisplayName = zeitZone.DisplayName;
    }

    public string Id { get; }

    public string DisplayName { get; }
}
