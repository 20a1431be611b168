namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Carries only the device identifier to ping; uint, unlike the long LanbeNex elsewhere.
/// </summary>
public record PingBxpDTO(uint Id);
