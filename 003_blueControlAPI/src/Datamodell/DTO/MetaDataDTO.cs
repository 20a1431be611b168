namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Server status sent to the client, covering version, license state and runtime mode.
/// </summary>
public class MetaDataDTO
{
    public string? Name { get; set; }
    public string? Version { get; set; }
    public DateTime? Time { get; set; }
    public bool BasislizenzIsValid { get; set; }
    public LizenzDTO.Basislizenzen Basislizenz { get; set; }
    public bool AnlagenverwaltungAktiv { get; set; }
    /// <summary>
    /// Server Service aus dem blueControl Installer Menü heraus gestartet.
    /// </summary>
    public bool ServiceModeAktiv { get; set; }
    /// <summary>
    /// Flags whether the server runs in a container.
    /// </summary>
    public bool ContainerInUse { get; set; }
    public SetupStatus SetupStatus { get; set; }

    /// <summary>
    /// Contains the configuration for Serilog's AppInsights or Seq sink
    /// </summary>
    public ErrorMonitoringConfigurationDTO? ErrorMonitoringConfiguration { get; set; }
}
