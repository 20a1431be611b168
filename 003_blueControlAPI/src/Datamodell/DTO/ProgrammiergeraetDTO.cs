/*
 * Full data of a programming device: name, remarks, PIN and UhrzeitStellen authentication
 * settings, Wifi and Ethernet configurations, system data, and Linux and frontend hardware and
 * firmware versions. Validation through IValidatableObject checks only the PIN configuration, and
 * it yields its results lazily. Nested parameter classes carry the host, port and Usb choice that
 * ProgrammiergeraetConnectionDTO turns into a connection.
 */
using blueControlAPI.Helper.Attributes.Validation;
using System.ComponentModel.DataAnnotations;
using static blueControlAPI.Datamodell.DTO.ProgrammiergeraetDTO;

namespace blueControlAPI.Datamodell.DTO;

public class ProgrammiergeraetDTO : BaseDataFieldsDTO, IValidatableObject
{
    /// <summary>
    /// Implicit values run from Auswahl = 0 to FWUpdateAvailable = 11; inserting a member renumbers
    /// every later one.
    /// </summary>
    public enum FeldId : ushort
    {
        Auswahl,
        Typ,
        Bezeichnung,
        Bemerkungen,
        IP,
        Port,
        Geaendert,
        AnlagenUebergreifend,
        EreignismodeCbNr,
        FWVersionFrontend,
        FWVersionLinux,
        FWUpdateAvailable
    }

    public string? Bemerkungen { get; set; }

    /// <summary>
    /// DateTime.MinValue marks that no update time has been stored yet.
    /// </summary>
    public DateTime LastDstIntervalUpdate { get; set; } = DateTime.MinValue;

    public long LanbeNex { get; set; }

    public bool Anlagenuebergreifend { get; set; } = false;

    /// <summary>
    /// These attributes limit only the length, and a null Pin passes them; the digits-only rule is
    /// enforced in ValidatePinKonfig through HasPinCorrectFormat.
    /// </summary>
    [MinLength(4)]
    [MaxLength(10)]
    public string? Pin { get; set; } = null;

    public bool MitPinSichern { get; set; } = false;

    public UhrzeitStellenAuthenticationType UhrzeitStellenAuthenticationCbNr { get; set; }

    /// <summary>
    /// Ab AuCPUos 4.7.0 (dort wird das erste Mal die Information gesendet)
    /// </summary>
    public ProgrammiergeraetEreignismode EreignismodeCbNr { get; set; }


    public List<long> AssignedBenutzerIdList { get; set; }

    public bool DataPrivacyActive { get; set; }

    // wird nicht importiert, wird direkt in die gewünschte BCS aktualisiert.
    public string LastBatteryValuesWriteBcsVersion { get; set; }

    public List<WifiNetzwerkKonfigurationDTO> WifiKonfigurationen { get; set; } = [];
    public List<EthernetKonfigurationDTO> EthernetKonfigurationen { get; set; } = [];

    public GeraeteSystemdaten GeraeteSystemdaten { get; set; } = new();

    public string LinuxHwVersion { get; set; } = string.Empty;
    public int LinuxHwVersionSystemId { get; set; }
    public int LinuxHwVersionTypId { get; set; }
    public int LinuxHwVersionIteration { get; set; }

    public string LinuxFwVersion { get; set; } = string.Empty;
    public int LinuxFwVersionMajor { get; set; }
    public int LinuxFwVersionMinor { get; set; }
    public int LinuxFwVersionPatch { get; set; }

    public string FrontendHwVersion { get; set; } = string.Empty;
    public int FrontendHwVersionSystemId { get; set; }
    public int FrontendHwVersionTypId { get; set; }
    public int FrontendHwVersionIteration { get; set; }

    public string FrontendFwVersion { get; set; } = string.Empty;
    public int FrontendFwVersionMajor { get; set; }
    public int FrontendFwVersionMinor { get; set; }
    public int FrontendFwVersionPatch { get; set; }

    public bool FirmwareupdateAvailable { get; set; }

    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        return ValidatePinKonfig();
    }

    private IEnumerable<ValidationResult> ValidatePinKonfig()
    {
        // PIN usage counts as configured when any one of three holds: a non-empty Pin,
        // authentication other than Keine, or MitPinSichern; with none of them, no result is
        // produced.
        bool hasUserConfigedPinUsage = string.IsNullOrEmpty(Pin) == false || UhrzeitStellenAuthenticationCbNr != UhrzeitStellenAuthenticationType.Keine || MitPinSichern;
        if (hasUserConfigedPinUsage == false)
        {
            yield break;
        }

        // A null Pin counts as correctly formatted, so a null Pin with MitPin authentication
        // yields no error.
        bool hasCorrectPinFormat = HasPinCorrectFormat(Pin);
        if (hasCorrectPinFormat && MitPinSichern)
        {
            yield break;
        }
        if (hasCorrectPinFormat && UhrzeitStellenAuthenticationCbNr == UhrzeitStellenAuthenticationType.MitPin)
        {
            yield break;
        }
        // Example: Pin "1234", MitProgrammierkarte, MitPinSichern off yields this one result and
        // then stops at the next check.
        if (Pin != null)
        {
            yield return new ValidationResult($"Pin was set, but according to config it is not needed at all");
        }
        // Example: Pin "12" with MitPin fails the format check, gets the result above and then
        // falls through to the second error, giving two results in total.
        if (UhrzeitStellenAuthenticationCbNr == UhrzeitStellenAuthenticationType.Keine || UhrzeitStellenAuthenticationCbNr == UhrzeitStellenAuthenticationType.MitProgrammierkarte)
        {
            yield break;
        }
        yield return new ValidationResult("Invalid configuration with pin");
    }

    /// <summary>
    /// Null returns true; otherwise the PIN must be 4 to 10 characters, all in '0'..'9'. For
    /// example "0123" passes, while "12 3" and an 11-digit string fail.
    /// </summary>
    private bool HasPinCorrectFormat(string? pin)
    {
        if (pin == null)
        {
            return true;
        }
        int pinlength = pin.Length;

        return pinlength >= 4 && pinlength <= 10 && pin.AsSpan().ContainsAnyExceptInRange('0', '9') == false;
    }

    /// <summary>
    /// Required rejects null and empty strings.
    /// </summary>
    [Required]
    public string Bezeichnung { get; set; } = "";

    /// <summary>
    /// Used by GeraeteSystemdaten.Interface; Undefined is the default value.
    /// </summary>
    public enum GeraeteSystemdatenInterface
    {
        Undefined,
        Usb,
        Wifi,
        Ethernet,
    }

    /// <summary>
    /// Keine and MitProgrammierkarte accept a configuration without a PIN; MitPin requires a PIN
    /// that passes the format check or is null.
    /// </summary>
    public enum UhrzeitStellenAuthenticationType
    {
        Keine,
        MitPin,
        MitProgrammierkarte
    }

    /// <summary>
    /// Both values are required; the ProgrammiergeraetConnectionDTO constructor that takes this
    /// class leaves LanbeNex null.
    /// </summary>
    public class TcpIpConnectionParams
    {
        /// <summary>
        /// IP Address or hostname of programmiergeraet
        /// </summary>
        [Required]
        [IpOrHostname]
        public string Host { get; set; } = string.Empty;

        [Required]
        [TcpPort]
        public int Port { get; set; }
    }

    /// <summary>
    /// Host and Port are nullable, so a Usb request can leave them out.
    /// </summary>
    public class ConnectionParams
    {
        /// <summary>
        /// IP Address or hostname of programmiergeraet
        /// </summary>
        [IpOrHostname]
        public string? Host { get; set; }

        [TcpPort] // [Required] wird validiert, wenn Usb false
        public int? Port { get; set; }

        public bool Usb { get; set; }
    }

    /// <summary>
    /// The Required properties are nullable types, so a missing value fails validation instead of
    /// quietly becoming false or 0.
    /// </summary>
    public class AddConnectionParams : ConnectionParams
    {
        [Required]
        public string Bezeichnung { get; set; }

        [Required]
        public bool? Anlagenuebergreifend { get; set; }

        /// <summary>
        /// Copied into the connection in both the Usb branch and the TcpIp branch.
        /// </summary>
        [Required]
        public long? LanbeNex { get; set; }
    }
}
