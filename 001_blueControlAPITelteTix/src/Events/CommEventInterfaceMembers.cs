namespace blueControlAPI.WhComm.Events {

  public sealed partial class Time {
    /// <summary>
    /// The message set in the payload oneof; null when none is set.
    /// </summary>
    public global::Google.Protobuf.IMessage Payload => payload_ as global::Google.Protobuf.IMessage;
  }

  public sealed partial class Update {
    /// <summary>
    /// The message set in the payload oneof; null when none is set.
    /// </summary>
    public global::Google.Protobuf.IMessage Payload => payload_ as global::Google.Protobuf.IMessage;
  }

  public sealed partial class TapEvents {
    public static partial class Types {

      public sealed partial class EventInformation {
        /// <summary>
        /// The message set in the data oneof; null when none is set.
        /// </summary>
        public global::Google.Protobuf.IMessage Data => data_ as global::Google.Protobuf.IMessage;

        /// <summary>
        /// The medium of the event, as EventError and SuccessBookupInterval report it.
        /// </summary>
        System.Nullable<uint> ICommTapEvent.IdentmediumLanbeNex => IdMedium;

        /// <summary>
        /// This message carries no component id, so it always reports null.
        /// </summary>
        System.Nullable<uint> ICommTapEvent.TuerkomponenteComponentId => null;
      }

      public sealed partial class AccessAuthorized {
        uint? ICommTapEvent.IdentmediumLanbeNex => accessMediumUid_;

        /// <summary>
        /// This message carries no component id, so it always reports null.
        /// </summary>
        uint? ICommTapEvent.TuerkomponenteComponentId => null;
      }

      public sealed partial class AccessMonitoring {
        uint? ICommTapEvent.IdentmediumLanbeNex => accessMediumUid_;

        /// <summary>
        /// This message carries no component id, so it always reports null.
        /// </summary>
        uint? ICommTapEvent.TuerkomponenteComponentId => null;

        /// <summary>
        /// These flags are fields of the ZKZ message only; on a TAP event they always read false.
        /// </summary>
        bool IAccessMonitoring.Door2PowerOff => false;
        bool IAccessMonitoring.Door2PowerOn => false;
        bool IAccessMonitoring.DoorAlarmRelayOn => false;
      }

      public sealed partial class SuccessBookupData : ICommTapEvent {
        uint? ICommTapEvent.IdentmediumLanbeNex => IdMedium;

        /// <summary>
        /// This message carries no component id, so it always reports null.
        /// </summary>
        uint? ICommTapEvent.TuerkomponenteComponentId => null;
      }

      public sealed partial class VnEvents : ICommTapEvent {
        /// <summary>
        /// Medium and door component of the transponder event; null when no event is set.
        /// </summary>
        uint? ICommTapEvent.IdentmediumLanbeNex => Event?.IdMedium;
        uint? ICommTapEvent.TuerkomponenteComponentId => Event?.ComponentId;
      }

      public sealed partial class RVnTransactLocal : ICommTapEvent {
        uint? ICommTapEvent.IdentmediumLanbeNex => IdMedium;

        /// <summary>
        /// This message carries no component id, so it always reports null.
        /// </summary>
        uint? ICommTapEvent.TuerkomponenteComponentId => null;
      }

      public sealed partial class RVnTransactGlobalViral : ICommTapEvent {
        uint? ICommTapEvent.IdentmediumLanbeNex => IdMedium;

        /// <summary>
        /// This message carries no component id, so it always reports null.
        /// </summary>
        uint? ICommTapEvent.TuerkomponenteComponentId => null;
      }
    }
  }

  public sealed partial class ZkzEvents {
    /// <summary>
    /// The message set in the payload oneof; null when none is set.
    /// </summary>
    public global::Google.Protobuf.IMessage Payload => payload_ as global::Google.Protobuf.IMessage;

    public static partial class Types {

      public sealed partial class AccessSystem {
        uint? ICommZkzEvent.IdentmediumLanbeNex => AccessMediumUid;

        uint? ICommZkzEvent.DoorNumber => DoorNumber;
      }

      public sealed partial class AccessAuthorized {
        uint? ICommZkzEvent.IdentmediumLanbeNex => AccessMediumUid;

        uint? ICommZkzEvent.DoorNumber => DoorNumber;
      }

      public sealed partial class AccessMonitoring {
        uint? ICommZkzEvent.IdentmediumLanbeNex => AccessMediumUid;

        uint? ICommZkzEvent.DoorNumber => DoorNumber;

        /// <summary>
        /// These flags are fields of the TAP message only; on a ZKZ event they always read false.
        /// </summary>
        bool IAccessMonitoring.ControlUnitErrorDeleted => false;
        bool IAccessMonitoring.ControlUnitErrorSet => false;
        bool IAccessMonitoring.DoorFunction1RelayOff => false;
        bool IAccessMonitoring.DoorFunction1RelayOn => false;
        bool IAccessMonitoring.DoorFunction2RelayOff => false;
        bool IAccessMonitoring.DoorFunction2RelayOn => false;
        bool IAccessMonitoring.DoorFunction3RelayOff => false;
        bool IAccessMonitoring.DoorFunction3RelayOn => false;
        bool IAccessMonitoring.DoorFunction4RelayOff => false;
        bool IAccessMonitoring.DoorFunction4RelayOn => false;
        bool IAccessMonitoring.EmaAlarmOff => false;
        bool IAccessMonitoring.EmaAlarmOn => false;
        bool IAccessMonitoring.PinTerminalErrorDeleted => false;
        bool IAccessMonitoring.PinTerminalErrorSet => false;
      }
    }
  }
}
