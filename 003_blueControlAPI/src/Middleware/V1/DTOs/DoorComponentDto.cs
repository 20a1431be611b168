/*
 * Carries the configuration and state of one door component: its system-scoped ID, its door, group
 * and location references, timing settings, permanent-release and presence options,
 * intrusion-alarm settings, battery and closure counters, firmware versions and control-unit
 * details. Nothing here is computed. MaxOfflineDays has the only validation attribute, and
 * OperatingMode, MaxOfflineDays and ProductType start with values rather than null.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Middleware.V1.DTOs
{
    public class DoorComponentDto : CytanexUniqueEntityDto
    {
        /// <summary>
        /// This is a non-nullable int, so it is 0 until set, unlike the nullable door references
        /// that follow.
        /// </summary>
        public int SystemScopedId { get; set; }
        public string? AdditionalIdentifier { get; set; }
        public long? DoorId { get; set; }
        public int? DoorNumber { get; set; }
        public string? DoorName { get; set; }
        public long? DoorGroupId { get; set; }
        public long? DoorLocationId { get; set; }
        public bool Depot { get; set; }
        public long? TenantId { get; set; }
        public string? Comments { get; set; }
        public string? ProductName { get; set; }
        public DoorComponentDesign? Design { get; set; }
        public bool VdsComponent { get; set; }
        public bool ExComponent { get; set; }
        public int? LengthAMm { get; set; }
        public int? LengthBMm { get; set; }
        public string? Color { get; set; }
        /// <summary>
        /// These timing values are whole seconds and stay null until set, while the bool flags
        /// default to false.
        /// </summary>
        public int? ReleaseTimeSeconds { get; set; }
        public int? ReleaseTime2Seconds { get; set; }
        public int? RepeatAccessControlTimeSeconds { get; set; }
        public int? DoorOpenTimeSeconds { get; set; }

        /// <summary>
        /// Nothing here ties the three presence intervals to this flag, so any combination of flag
        /// and values can arrive.
        /// </summary>
        public bool PermanentReleasePresenceSignalActive { get; set; }
        public int? PermanentReleasePresenceSignalingIntervalSeconds { get; set; }
        public int? PermanentReleasePresenceAbsenceTimeSeconds { get; set; }
        public int? PermanentReleasePresenceFollowUpTimeSeconds { get; set; }

        public bool WithPermanentRelease { get; set; }
        public PermanentReleaseMode? PermanentReleaseMode { get; set; }
        /// <summary>
        /// This switch-off time is in minutes, unlike the second-based fields around it.
        /// </summary>
        public int? PermanentReleasePresenceRelativeSwitchOffTimeMinutes { get; set; }
        public long? PermanentReleaseTimeProfileId { get; set; }

        public bool WithPresenceAuthorization { get; set; }
        public int? PresenceTimeSeconds { get; set; }

        public bool IntrusionAlarmSystemComponent { get; set; }
        public int? IntrusionAlarmSystemStatus { get; set; }
        public IntrusionAlarmSystemSwitchingMode? IntrusionAlarmSystemSwitchingMode { get; set; }
        /// <summary>
        /// The intrusion-alarm times are unsigned milliseconds, so they cannot hold negative
        /// values, while the status is a plain nullable int.
        /// </summary>
        public uint? IntrusionAlarmSystemSwitchingTimeMilliseconds { get; set; }
        public uint? IntrusionAlarmSystemPulseDurationMilliseconds { get; set; }
        public SignalLevel? IntrusionAlarmSystemReadyToBeArmedLevel { get; set; }
        public SignalLevel? IntrusionAlarmSystemArmedLevel { get; set; }
        public SignalLevel? IntrusionAlarmSystemAlarmLevel { get; set; }
        public uint? IntrusionAlarmSystemPresenceTimeMilliseconds { get; set; }
        /// <summary>
        /// A new instance starts as Standard rather than null, but null can still be assigned.
        /// </summary>
        public DoorComponentOperatingMode? OperatingMode { get; set; } = DoorComponentOperatingMode.Standard;

        public bool EventsOff { get; set; }
        public bool IgnoreValidUntil { get; set; }
        public bool IgnoreValidUntilForPowerAdapter { get; set; }
        public bool Defective { get; set; }

        public bool WithFreeCabinetSelection { get; set; }
        public FreeCabinetSelectionMode? FreeCabinetSelectionMode { get; set; }

        /// <summary>
        /// Unlike the other With flags, this one is a nullable bool, so it has a third, unset
        /// state.
        /// </summary>
        public bool? WithBatteryManagement { get; set; }
        public uint? TotalNumberOfClosures { get; set; }
        public long? BatteryTypeId { get; set; }
        public DateTime? BatteryLastReplacement { get; set; }
        public uint? BatteryNumberOfClosures { get; set; }

        /// <summary>
        /// RangeAttribute accepts 0 through 31 inclusive and lets null pass, so 31 validates and 32
        /// fails; the default of 30 lies inside the range.
        /// </summary>
        [Range( 0, 31 )]
        public int? MaxOfflineDays { get; set; } = 30;

        public string? BootloaderVersion { get; set; }
        public string? HardwareVersion { get; set; }
        public string? FirmwareVersion { get; set; }
        public bool FirmwareUpdateAvailable { get; set; }

        public bool WithControlUnit { get; set; }
        public long? LanbeNexControlUnit { get; set; }
        public string? HardwareVersionControlUnit { get; set; }
        public string? FirmwareVersionControlUnit { get; set; }

        /// <summary>
        /// ProductType is non-nullable and starts as an empty string, so a new instance never holds
        /// null here.
        /// </summary>
        public string ProductType { get; set; } = "";
        public string? BootloaderVersionControlUnit { get; set; }

        /// <summary>
        /// Nothing here keeps the used actuator count at or below the total.
        /// </summary>
        public int NumberOfActuators { get; set; }
        public int NumberOfUsedActuators { get; set; }

        public bool UseIdentificationMediumReleaseTime { get; set; }

        public bool OnlineComponent { get; set; }
        public bool AccessFunctionActive { get; set; }

        public DoorComponentType? ComponentType { get; set; }

        /// <summary>
        /// Expiry time and remaining capacity stay null unless set.
        /// </summary>
        public DateTime? BatteryExpiryTime { get; set; }
        public int? BatteryRemainingCapacity { get; set; }

        public OnlineReaderDesign? OnlineReaderDesign { get; set; }
    }
}
