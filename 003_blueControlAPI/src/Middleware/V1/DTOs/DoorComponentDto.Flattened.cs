using System.Text.Json.Serialization;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// DTO for the DoorComponent model with all properties.
/// </summary>
public class DoorComponentDto
{
    /// <summary>
    /// The id of the component in the system.
    /// </summary>
    [JsonPropertyName("systemScopedId")]
    public int SystemScopedId { get; set; }

    /// <summary>
    /// An additional identifier used, e.g., for external systems.
    /// </summary>
    [JsonPropertyName("additionalIdentifier")]
    public string AdditionalIdentifier { get; set; } = null!;

    /// <summary>
    /// The id of the door assigned to the component.
    /// </summary>
    [JsonPropertyName("doorId")]
    public long? DoorId { get; set; }

    /// <summary>
    /// The number of the door assigned to the component.
    /// </summary>
    [JsonPropertyName("doorNumber")]
    public int? DoorNumber { get; set; }

    /// <summary>
    /// The name of the door. This field is only updated when a bcNETSYNC call is made and may be outdated.
    /// </summary>
    [JsonPropertyName("doorName")]
    public string DoorName { get; set; } = null!;

    /// <summary>
    /// The id of the door group the assigned door belongs to.
    /// </summary>
    [JsonPropertyName("doorGroupId")]
    public long? DoorGroupId { get; set; }

    /// <summary>
    /// The id of the door location the assigned door belongs to.
    /// </summary>
    [JsonPropertyName("doorLocationId")]
    public long? DoorLocationId { get; set; }

    /// <summary>
    /// The depot flag of the assigned door.
    /// </summary>
    [JsonPropertyName("depot")]
    public bool Depot { get; set; }

    /// <summary>
    /// The ID of the tenant that the door was assigned.
    /// </summary>
    [JsonPropertyName("tenantId")]
    public long? TenantId { get; set; }

    /// <summary>
    /// The comments on the assigned door. Only updated when a bcNETSYNC call is made, otherwise the information may be out of date.
    /// </summary>
    [JsonPropertyName("comments")]
    public string? Comments { get; set; }

    /// <summary>
    /// The product name of the component
    /// </summary>
    [JsonPropertyName("productName")]
    public string? ProductName { get; set; }

    /// <summary>
    /// The design of the component.
    /// </summary>
    [JsonPropertyName("design")]
    public DoorComponentDesign? Design { get; set; }

    /// <summary>
    /// Indicates whether the component has VdS approval.
    /// </summary>
    [JsonPropertyName("vdsComponent")]
    public bool VdsComponent { get; set; }

    /// <summary>
    /// Indicates whether the component has ExVdS approval.
    /// </summary>
    [JsonPropertyName("exComponent")]
    public bool ExComponent { get; set; }

    /// <summary>
    /// Länge eines Türriegels in mm. (Only deposits)
    /// </summary>
    [JsonPropertyName("lengthAMm")]
    public int? LengthAMm { get; set; }

    /// <summary>
    /// Länge eines Türriegels in mm. (Only deposits)
    /// </summary>
    [JsonPropertyName("lengthBMm")]
    public int? LengthBMm { get; set; }

    /// <summary>
    /// Indicates the color (Only depots)
    /// </summary>
    [JsonPropertyName("color")]
    public string? Color { get; set; }

    /// <summary>
    /// Freigabezeit des blueCompact-Laufwerkbestandteils in Sekunden (nur für Depotautomaten)
    /// </summary>
    [JsonPropertyName("releaseTimeSeconds")]
    public int? ReleaseTimeSeconds { get; set; }

    /// <summary>
    /// Zweite Freigabezeit des blueCompact-Laufwerkbestandteils in Sekunden
    /// </summary>
    [JsonPropertyName("releaseTime2Seconds")]
    public int? ReleaseTime2Seconds { get; set; }

    /// <summary>
    /// Zeitintervall, in dem ein erneuter Buchungsvorgang ignoriert wird. Nur für nicht-batteriebetrieb-Blocks applicable.
    /// </summary>
    [JsonPropertyName("repeatAccessControlTimeSeconds")]
    public int? RepeatAccessControlTimeSeconds { get; set; }

    /// <summary>
    /// nur für Depotautomaten
    /// </summary>
    [JsonPropertyName("doorOpenTimeSeconds")]
    public int? DoorOpenTimeSeconds { get; set; }

    /// <summary>
    /// Betriebsart blueCompact
    /// </summary>
    [JsonPropertyName("operatingMode")]
    public DoorComponentOperatingMode? OperatingMode { get; set; }

    /// <summary>
    /// blueCompact Laufwerkbestandteil hat aktives Anwesenheitssignal für den Dauerfreigabemodus
    /// </summary>
    [JsonPropertyName("permanentReleasePresenceSignalActive")]
    public bool PermanentReleasePresenceSignalActive { get; set; }

    /// <summary>
    /// blueCompact Laufwerkbestandteil schaltet dieses Anwesenheitssignal mit diesem Intervall, wenn aktiv.
    /// </summary>
    [JsonPropertyName("permanentReleasePresenceSignalingIntervalSeconds")]
    public int? PermanentReleasePresenceSignalingIntervalSeconds { get; set; }

    /// <summary>
    /// Abwesenheitszeit
    /// </summary>
    [JsonPropertyName("permanentReleasePresenceAbsenceTimeSeconds")]
    public int? PermanentReleasePresenceAbsenceTimeSeconds { get; set; }

    /// <summary>
    /// Nachlaufzeit
    /// </summary>
    [JsonPropertyName("permanentReleasePresenceFollowUpTimeSeconds")]
    public int? PermanentReleasePresenceFollowUpTimeSeconds { get; set; }

    /// <summary>
    /// Indicates whether permanent release is enabled for this door.
    /// </summary>
    [JsonPropertyName("withPermanentRelease")]
    public bool WithPermanentRelease { get; set; }

    /// <summary>
    /// Dauerfreigabemodus (Filter: inaktiv | absolut | relativ | zeitprofil)
    /// </summary>
    [JsonPropertyName("permanentReleaseMode")]
    public PermanentReleaseMode? PermanentReleaseMode { get; set; }

    /// <summary>
    /// Abschaltzeit
    /// </summary>
    [JsonPropertyName("permanentReleasePresenceRelativeSwitchOffTimeMinutes")]
    public int? PermanentReleasePresenceRelativeSwitchOffTimeMinutes { get; set; }

    /// <summary>
    /// Die ID des Zeitprofils, welches für "Dauerfreigabe nach Zeitprofil" benutzt wird
    /// </summary>
    [JsonPropertyName("permanentReleaseTimeProfileId")]
    public long? PermanentReleaseTimeProfileId { get; set; }

    /// <summary>
    /// Erweiterter Zutrittsschutz (Filter: ohne Anwesenheitsautorisierung | mit Anwesenheitsautorisierung)
    /// </summary>
    [JsonPropertyName("withPresenceAuthorization")]
    public bool WithPresenceAuthorization { get; set; }

    /// <summary>
    /// Anwesenheitszeit
    /// </summary>
    [JsonPropertyName("presenceTimeSeconds")]
    public int? PresenceTimeSeconds { get; set; }

    /// <summary>
    /// Einbruchsmeldeanlage vorhanden.
    /// </summary>
    [JsonPropertyName("intrusionAlarmSystemComponent")]
    public bool IntrusionAlarmSystemComponent { get; set; }

    /// <summary>
    /// EMA-Status der Komponente. Nur lesend möglich.
    /// </summary>
    [JsonPropertyName("intrusionAlarmSystemStatus")]
    public int? IntrusionAlarmSystemStatus { get; set; }

    /// <summary>
    /// EMA-Betriebsmodus der Komponente
    /// </summary>
    [JsonPropertyName("intrusionAlarmSystemSwitchingMode")]
    public IntrusionAlarmSystemSwitchingMode? IntrusionAlarmSystemSwitchingMode { get; set; }

    /// <summary>
    /// EMA-Schaltzeit in Millisekunden
    /// </summary>
    [JsonPropertyName("intrusionAlarmSystemSwitchingTimeMilliseconds")]
    public uint? IntrusionAlarmSystemSwitchingTimeMilliseconds { get; set; }

    /// <summary>
    /// EMA-Impulsdauer in Millisekunden
    /// </summary>
    [JsonPropertyName("intrusionAlarmSystemPulseDurationMilliseconds")]
    public uint? IntrusionAlarmSystemPulseDurationMilliseconds { get; set; }

    /// <summary>
    /// EMA-Pegel Scharfschalter betätigt
    /// </summary>
    [JsonPropertyName("intrusionAlarmSystemReadyToBeArmedLevel")]
    public SignalLevel? IntrusionAlarmSystemReadyToBeArmedLevel { get; set; }

    /// <summary>
    /// EMA-Pegel Anlage Scharf
    /// </summary>
    [JsonPropertyName("intrusionAlarmSystemArmedLevel")]
    public SignalLevel? IntrusionAlarmSystemArmedLevel { get; set; }

    /// <summary>
    /// EMA-Pegel Anlage alarmiert
    /// </summary>
    [JsonPropertyName("intrusionAlarmSystemAlarmLevel")]
    public SignalLevel? IntrusionAlarmSystemAlarmLevel { get; set; }

    /// <summary>
    /// EMA-Anwesenheitszeit
    /// </summary>
    [JsonPropertyName("intrusionAlarmSystemPresenceTimeMilliseconds")]
    public uint? IntrusionAlarmSystemPresenceTimeMilliseconds { get; set; }

    /// <summary>
    /// Indicates whether events should not be saved for this door.
    /// </summary>
    [JsonPropertyName("eventsOff")]
    public bool EventsOff { get; set; }

    /// <summary>
    /// Indicates whether the door's "valid until" is ignored.
    /// </summary>
    [JsonPropertyName("ignoreValidUntil")]
    public bool IgnoreValidUntil { get; set; }

    /// <summary>
    /// Indicates whether the door's "valid until" is ignored for a power adapter.
    /// </summary>
    [JsonPropertyName("ignoreValidUntilForPowerAdapter")]
    public bool IgnoreValidUntilForPowerAdapter { get; set; }

    /// <summary>
    /// Indicates whether the component is defective.
    /// </summary>
    [JsonPropertyName("defective")]
    public bool Defective { get; set; }

    /// <summary>
    /// Indicates whether selecting a free cabinet is enabled for this door.
    /// </summary>
    [JsonPropertyName("withFreeCabinetSelection")]
    public bool WithFreeCabinetSelection { get; set; }

    /// <summary>
    /// Free cabinet selection mode (Filter: deactivated | activationPossible | preSelected)
    /// </summary>
    [JsonPropertyName("freeCabinetSelectionMode")]
    public FreeCabinetSelectionMode? FreeCabinetSelectionMode { get; set; }

    /// <summary>
    /// Indicates whether battery management is enabled for this door.
    /// </summary>
    [JsonPropertyName("withBatteryManagement")]
    public bool? WithBatteryManagement { get; set; }

    /// <summary>
    /// The total number of closures.
    /// </summary>
    [JsonPropertyName("totalNumberOfClosures")]
    public uint? TotalNumberOfClosures { get; set; }

    /// <summary>
    /// The ID of the battery type.
    /// </summary>
    [JsonPropertyName("batteryTypeId")]
    public long? BatteryTypeId { get; set; }

    /// <summary>
    /// The timestamp of the last battery change.
    /// </summary>
    [JsonPropertyName("batteryLastReplacement")]
    public DateTime? BatteryLastReplacement { get; set; }

    /// <summary>
    /// The number of closures since the last battery change.
    /// </summary>
    [JsonPropertyName("batteryNumberOfClosures")]
    public uint? BatteryNumberOfClosures { get; set; }

    /// <summary>
    /// The bootloader version. Only display (not external).
    /// </summary>
    [JsonPropertyName("bootloaderVersion")]
    public string? BootloaderVersion { get; set; }

    /// <summary>
    /// The hardware version. Only display (not external).
    /// </summary>
    [JsonPropertyName("hardwareVersion")]
    public string? HardwareVersion { get; set; }

    /// <summary>
    /// The firmware version. Only display (not external).
    /// </summary>
    [JsonPropertyName("firmwareVersion")]
    public string? FirmwareVersion { get; set; }

    /// <summary>
    /// Indicates whether a firmware update is available.
    /// </summary>
    [JsonPropertyName("firmwareUpdateAvailable")]
    public bool FirmwareUpdateAvailable { get; set; }

    /// <summary>
    /// Indicates whether a control unit is available.
    /// </summary>
    [JsonPropertyName("withControlUnit")]
    public bool WithControlUnit { get; set; }

    /// <summary>
    /// The LanbeNex of the assigned control unit (Display, Buttons).
    /// </summary>
    [JsonPropertyName("lanbeNexControlUnit")]
    public long? LanbeNexControlUnit { get; set; }

    /// <summary>
    /// The hardware version of the assigned control unit. Only display (not external).
    /// </summary>
    [JsonPropertyName("hardwareVersionControlUnit")]
    public string? HardwareVersionControlUnit { get; set; }

    /// <summary>
    /// The firmware version of the assigned control unit. Only display (not external).
    /// </summary>
    [JsonPropertyName("firmwareVersionControlUnit")]
    public string? FirmwareVersionControlUnit { get; set; }

    /// <summary>
    /// The bootloader version of the assigned control unit. Only display (not external).
    /// </summary>
    [JsonPropertyName("bootloaderVersionControlUnit")]
    public string? BootloaderVersionControlUnit { get; set; }

    /// <summary>
    /// The number of actuators. Only display (not external).
    /// </summary>
    [JsonPropertyName("numberOfActuators")]
    public int NumberOfActuators { get; set; }

    /// <summary>
    /// The number of used actuators.
    /// </summary>
    [JsonPropertyName("numberOfUsedActuators")]
    public int NumberOfUsedActuators { get; set; }

    /// <summary>
    /// Use the release time of the identification medium (Transponder).
    /// </summary>
    [JsonPropertyName("useIdentificationMediumReleaseTime")]
    public bool UseIdentificationMediumReleaseTime { get; set; }

    /// <summary>
    /// Indicates whether the component is an online component.
    /// </summary>
    [JsonPropertyName("onlineComponent")]
    public bool OnlineComponent { get; set; }

    /// <summary>
    /// The maximum number of days the battery can be out of the door. Set to -1 to have no limit.
    /// </summary>
    [JsonPropertyName("maxOfflineDays")]
    public int? MaxOfflineDays { get; set; }

    /// <summary>
    /// Indicates whether the access function is active or not. Applies ONLY to clicSMART &amp; more.
    /// </summary>
    [JsonPropertyName("accessFunctionActive")]
    public bool AccessFunctionActive { get; set; }

    /// <summary>
    /// The product type. Only relevant if there are variants, in bcNETSYNC this should be set to the article number.
    /// </summary>
    [JsonPropertyName("productType")]
    public string? ProductType { get; set; }

    /// <summary>
    /// Unlike most members here, this one and the three that follow have no summary. The JSON name
    /// is pinned by the attribute, so renaming the C# property does not change the wire contract,
    /// but changing the string does. Being nullable, it is written as JSON null when unset instead
    /// of falling back to the enum's default member, so a client can tell "not reported" apart from
    /// the first enum value. How the enum is spelled in JSON (number or name) depends on converter
    /// settings for DoorComponentType, which this context does not add by itself.
    /// </summary>
    [JsonPropertyName("componentType")]
    public DoorComponentType? ComponentType { get; set; }

    /// <summary>
    /// DateTime is written by System.Text.Json as an ISO 8601 string, and the DateTimeKind decides
    /// the suffix: a Utc value gets a trailing "Z", an Unspecified one gets no offset, and a Local
    /// one gets the server's offset. Whoever fills this field decides which of these clients see,
    /// so keep it consistent with BatteryLastReplacement and ChangedAt. When the expiry is not
    /// known the value stays null and is serialized as null; the context sets no ignore condition,
    /// so the key is not omitted.
    /// </summary>
    [JsonPropertyName("batteryExpiryTime")]
    public DateTime? BatteryExpiryTime { get; set; }

    /// <summary>
    /// Nullable so that an unknown reading is sent as null rather than 0, which a client could
    /// mistake for an empty battery. The type is a plain int, so no range is enforced here:
    /// negative or oversized values pass through serialization unchanged, and any bounds check must
    /// happen where the value is set. Deserialization fails if the incoming JSON number does not
    /// fit in an int or has a fractional part.
    /// </summary>
    [JsonPropertyName("batteryRemainingCapacity")]
    public int? BatteryRemainingCapacity { get; set; }

    /// <summary>
    /// Like Design and ComponentType, this is a nullable enum, so a component without this design
    /// reports null. When a request body is read, an unknown numeric value is still accepted into
    /// the enum by System.Text.Json's default number handling, so code reading this property must
    /// not assume it holds a defined member.
    /// </summary>
    [JsonPropertyName("onlineReaderDesign")]
    public OnlineReaderDesign? OnlineReaderDesign { get; set; }

    /// <summary>
    /// The LanbeNex of the door component.
    /// </summary>
    [JsonPropertyName("lanbeNex")]
    public long LanbeNex { get; set; }

    /// <summary>
    /// The BC-ID of the door component. Modification is not allowed.
    /// </summary>
    [JsonPropertyName("id")]
    public long Id { get; set; }

    /// <summary>
    /// Timestamp of the last change made to this entity.
    /// </summary>
    [JsonPropertyName("changedAt")]
    public DateTime? ChangedAt { get; set; }
}
