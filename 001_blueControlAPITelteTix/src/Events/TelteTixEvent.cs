/*
 * Declares three read-only views of access events at a door: one for granted access, one for
 * refused access and one for monitoring signals. Each view starts with the same two identifiers,
 * the access medium's UID and the door number, followed by its own set of boolean flags. Code that
 * handles any of the three can therefore find where an event happened in the same way before it
 * tests the flags. The members are getters only, so a consumer can read an event through these
 * interfaces but cannot change it.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
namespace blueControlAPI.WhComm.Events {

    /// <summary>
    /// Flags for a granted access. Nothing in the interface makes the flags exclusive, so test each
    /// flag that matters instead of assuming that exactly one of them is true.
    /// </summary>
    public interface IAccessAuthorized
    {
      /// <summary>
      /// Both identifiers are uint, so they range from 0 to 4294967295 and can never carry a
      /// negative marker value.
      /// </summary>
      uint AccessMediumUid { get; } 
      uint DoorNumber { get; } 
      bool AcknowledgementOnAccess { get; } 
      bool Authorized { get; } 
      bool AuthorizedAlarmSystem { get; } 
      bool AuthorizedAlarmSystemSwitchingRequested { get; } 
      bool AuthorizedFunc8 { get; } 
      bool AuthorizedFunc9 { get; } 
      bool AuthorizedPermanentRelease { get; } 
      bool AuthorizedPermanentReleaseOff { get; } 
      bool AuthorizedPermanentReleaseOn { get; } 
      bool AuthorizedPermanentReleaseRequested { get; } 
      bool AuthorizedPinInputFireDepartment { get; } 
      bool AuthorizedPresenceAuthorisation { get; } 
      bool AuthorizedPresenceAuthorisationRequested { get; } 
      bool AuthorizedSecondAuthorization { get; } 
      bool AuthorizedSilentAlarmTriggeredByPincode { get; } 
      bool AuthorizedSoftAntiPassBack { get; } 
      bool AuthorizedVip2 { get; } 
      bool AuthorizedVipPermanentRelease { get; } 
      bool AuthorizedVipPermanentRelease2 { get; } 
      bool AuthorizedWithDoorOpening { get; } 
      bool EmaAuthorizedArmed { get; } 
      bool EmaAuthorizedDisarmed { get; } 
    }
  /// <summary>
  /// Refusal flags follow the same layout as the grant flags: the same two leading identifiers,
  /// then one bool for each reason the access was locked.
  /// </summary>
  public interface IAccessBlocked
  {
      uint AccessMediumUid { get; } 
      uint DoorNumber { get; } 
      bool LockedAlarmSystemActivated { get; } 
      bool LockedFlagTransponder { get; } 
      bool LockedHardAntiPassBack { get; } 
      bool LockedInvalidPinCode1Time { get; } 
      bool LockedInvalidPinCode3Times { get; } 
      bool LockedInvalidTime { get; } 
      bool LockedInvalidTimeProfile { get; } 
      bool LockedInvalidTimeProfileActor1 { get; } 
      bool LockedInvalidTimeProfileActor2 { get; } 
      bool LockedInvalidValidFrom { get; } 
      bool LockedInvalidValidTo { get; } 
      bool LockedMissingAuthorization { get; } 
      bool LockedNoMasterRecordExists { get; } 
      bool LockedPermanentClosure { get; } 
      bool LockedTimedAntiPassBack { get; } 
      bool LockedUndefValue { get; } 
      bool LockedValidFromActor1 { get; } 
      bool LockedValidFromActor2 { get; } 
      bool LockedValidFromTransponder { get; } 
      bool LockedValidToActor1 { get; } 
      bool LockedValidToActor2 { get; } 
      bool LockedValidToTransponder { get; } 
      bool LockedWrongSystemNumber { get; } 
      bool LockedWrongVersionOnIdMedium { get; } 
  }
  /// <summary>
  /// Monitoring flags often come in pairs, such as DoorPowerOn and DoorPowerOff or
  /// PinTerminalErrorSet and PinTerminalErrorDeleted. Each is a separate bool, so the interface
  /// itself does not prevent both flags of a pair from being true, and each one should be read on
  /// its own.
  /// </summary>
  public interface IAccessMonitoring { 
      /// <summary>
      /// This is the same UID and door-number pair that the grant and refusal interfaces expose, so
      /// one handler can locate an event from any of the three.
      /// </summary>
      uint AccessMediumUid { get; }
      uint DoorNumber { get; }
      bool ControlUnitErrorDeleted { get; } 
      bool ControlUnitErrorSet { get; } 
      bool Door2PowerOff { get; } 
      bool Door2PowerOn { get; } 
      bool DoorAlarmAcknowledged { get; } 
      bool DoorAlarmRelayOff { get; } 
      bool DoorAlarmRelayOn { get; } 
      bool DoorAlarmTriggered { get; } 
      bool DoorClosedUbwContact { get; } 
      bool DoorFunction1RelayOff { get; } 
      bool DoorFunction1RelayOn { get; } 
      bool DoorFunction2RelayOff { get; } 
      bool DoorFunction2RelayOn { get; } 
      bool DoorFunction3RelayOff { get; } 
      bool DoorFunction3RelayOn { get; } 
      bool DoorFunction4RelayOff { get; } 
      bool DoorFunction4RelayOn { get; } 
      bool DoorHandlePressedSignal { get; } 
      bool DoorHandleReleasedSignal { get; } 
      bool DoorLockedBoltContact { get; } 
      bool DoorOpenedUbwContact { get; } 
      bool DoorPowerOff { get; } 
      bool DoorPowerOn { get; } 
      bool DoorRelayConstantlyOff { get; } 
      bool DoorRelayConstantlyOn { get; } 
      bool DoorTooLongOpenAlarmSet { get; } 
      bool DoorUnlockedBoltContact { get; } 
      bool EmaAlarmOn { get; } 
      bool EmaAlarmOff { get; } 
      bool EmaBlockLockOff { get; } 
      bool EmaBlockLockOn { get; } 
      bool Notification { get; } 
      bool PinTerminalErrorDeleted { get; } 
      bool PinTerminalErrorSet { get; } 
  }
}

#endregion Designer generated code
