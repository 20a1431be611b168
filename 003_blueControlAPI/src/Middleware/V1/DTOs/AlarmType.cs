/*
 * Members have implicit values counting from zero in declaration order, so NewVersionAvailable is
 * 16. Inserting or reordering a member shifts all later numbers.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="AlarmTyp" />
/// </summary>
public enum AlarmType
{
    AlarmAcknowledged,
    SystemStartup,
    SystemTimeChanged,
    DoorComponentBatteryLow,
    DoorComponentTimeInvalid,
    DatabaseBackupFailed,
    AlarmEmailForwarding,
    DoorComponentEventListAlmostFull,
    DoorBreakOpen,
    DoorOpenForTooLong,
    DoorComponentBatteryCapacityDepleted,
    DoorComponentBatteryServiceLifeExceeded,
    SilentAlarm,
    MaximumPinAttemptsExceeded,
    FailedToLockIdentMediumVirally,
    VnCommandExpired,
    NewVersionAvailable
}
