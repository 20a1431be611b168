#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Bxp {

#region Messages
/// <summary>
///Describes the configuration of the physical buttons of the
///KG911/KG912/KG -Power900. With the activation the Sy380 is unlocked
///and the Door can be closed manual.
///</summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class SystemConfig : pb::IMessage<SystemConfig>
#if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
    , pb::IBufferMessage
#endif
{
  private static readonly pb::MessageParser<SystemConfig> _parser = new pb::MessageParser<SystemConfig>(() => new SystemConfig());
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  private int _hasBits0;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<SystemConfig> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::blueControlAPI.WhComm.Bxp.TeltetixBxpReflection.Descriptor.MessageTypes[15]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public SystemConfig() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public SystemConfig(SystemConfig other) : this() {
    _hasBits0 = other._hasBits0;
    activeFlag_ = other.activeFlag_;
    pinConfig_ = other.pinConfig_ != null ? other.pinConfig_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public SystemConfig Clone() {
    return new SystemConfig(this);
  }

  /// <summary>Field number for the "ActiveFlag" field.</summary>
  public const int ActiveFlagFieldNumber = 1;
  private readonly static global::blueControlAPI.WhComm.Bxp.SystemConfig.Types.EventNotActiveFlag ActiveFlagDefaultValue = global::blueControlAPI.WhComm.Bxp.SystemConfig.Types.EventNotActiveFlag.EreignisseAuslesenAnzeigen;

  private global::blueControlAPI.WhComm.Bxp.SystemConfig.Types.EventNotActiveFlag activeFlag_;
  /// <summary>
  ///Spezifies how the KG will handle Events if the EventFlag1 isn't active.
  ///0) Events will be read out and displayed.
  ///1) Events will be read out but not displayed. (noEvents==true)
  ///2) Reading out events will no longer be possible. i.e. (blocked==true)
  ///</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::blueControlAPI.WhComm.Bxp.SystemConfig.Types.EventNotActiveFlag ActiveFlag {
    get { if ((_hasBits0 & 1) != 0) { return activeFlag_; } else { return ActiveFlagDefaultValue; } }
    set {
      _hasBits0 |= 1;
      activeFlag_ = value;
    }
  }
  /// <summary>Gets whether the "ActiveFlag" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasActiveFlag {
    get { return (_hasBits0 & 1) != 0; }
  }
  /// <summary>Clears the value of the "ActiveFlag" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearActiveFlag() {
    _hasBits0 &= ~1;
  }

  /// <summary>Field number for the "pin_config" field.</summary>
  public const int PinConfigFieldNumber = 2;
  private global::blueControlAPI.WhComm.Bxp.SystemConfig.Types.PinConfig pinConfig_;
  /// <summary>
  ///PIN lock or unlock control
  ///</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::blueControlAPI.WhComm.Bxp.SystemConfig.Types.PinConfig PinConfig {
    get { return pinConfig_; }
    set {
      pinConfig_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as SystemConfig);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(SystemConfig other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (ActiveFlag != other.ActiveFlag) return false;
    if (!object.Equals(PinConfig, other.PinConfig)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (HasActiveFlag) hash ^= ActiveFlag.GetHashCode();
    if (pinConfig_ != null) hash ^= PinConfig.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (HasActiveFlag) {
      output.WriteRawTag(8);
      output.WriteEnum((int) ActiveFlag);
    }
    if (pinConfig_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(PinConfig);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (HasActiveFlag) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ActiveFlag);
    }
    if (pinConfig_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(PinConfig);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(SystemConfig other) {
    if (other == null) {
      return;
    }
    if (other.HasActiveFlag) {
      ActiveFlag = other.ActiveFlag;
    }
    if (other.pinConfig_ != null) {
      if (pinConfig_ == null) {
        PinConfig = new global::blueControlAPI.WhComm.Bxp.SystemConfig.Types.PinConfig();
      }
      PinConfig.MergeFrom(other.PinConfig);
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            ActiveFlag = (global::blueControlAPI.WhComm.Bxp.SystemConfig.Types.EventNotActiveFlag) input.ReadEnum();
            break;
          }
          case 18: {
            if (pinConfig_ == null) {
              PinConfig = new global::blueControlAPI.WhComm.Bxp.SystemConfig.Types.PinConfig();
            }
            input.ReadMessage(PinConfig);
            break;
          }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the SystemConfig message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static class Types {
    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed class PinConfig : pb::IMessage<PinConfig>
    #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
        , pb::IBufferMessage
    #endif
    {
      private static readonly pb::MessageParser<PinConfig> _parser = new pb::MessageParser<PinConfig>(() => new PinConfig());
      [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pb::MessageParser<PinConfig> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
        get { return global::blueControlAPI.WhComm.Bxp.SystemConfig.Descriptor.NestedTypes[0]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public PinConfig() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public PinConfig(PinConfig other) : this() {
        lockWithPin_ = other.lockWithPin_;
        pin_ = other.pin_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public PinConfig Clone() {
        return new PinConfig(this);
      }

      /// <summary>Field number for the "LockWithPin" field.</summary>
      public const int LockWithPinFieldNumber = 1;
      private bool lockWithPin_;
      /// <summary>
      ///Activation of the device with PIN, i.e. unlocked at closing time
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool LockWithPin {
        get { return lockWithPin_; }
        set {
          lockWithPin_ = value;
        }
      }

      /// <summary>Field number for the "Pin" field.</summary>
      public const int PinFieldNumber = 2;
      private string pin_ = "";
      /// <summary>
      ///The activation PIN with 4-6 digits
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public string Pin {
        get { return pin_; }
        set {
          pin_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override bool Equals(object other) {
        return Equals(other as PinConfig);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool Equals(PinConfig other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (LockWithPin != other.LockWithPin) return false;
        if (Pin != other.Pin) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override int GetHashCode() {
        int hash = 1;
        if (LockWithPin != false) hash ^= LockWithPin.GetHashCode();
        if (Pin.Length != 0) hash ^= Pin.GetHashCode();
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void WriteTo(pb::CodedOutputStream output) {
        output.WriteRawMessage(this);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        if (LockWithPin != false) {
          output.WriteRawTag(8);
          output.WriteBool(LockWithPin);
        }
        if (Pin.Length != 0) {
          output.WriteRawTag(18);
          output.WriteString(Pin);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public int CalculateSize() {
        int size = 0;
        if (LockWithPin != false) {
          size += 1 + 1;
        }
        if (Pin.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Pin);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(PinConfig other) {
        if (other == null) {
          return;
        }
        if (other.LockWithPin != false) {
          LockWithPin = other.LockWithPin;
        }
        if (other.Pin.Length != 0) {
          Pin = other.Pin;
        }
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 8: {
              LockWithPin = input.ReadBool();
              break;
            }
            case 18: {
              Pin = input.ReadString();
              break;
            }
          }
        }
      }

    }

    /// <summary>
    ///Enumeration of flagEventsNotActive
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public enum EventNotActiveFlag {
      /// <summary>
      ///If ActiveReadEvent == 0 then events will be read out and displayed
      ///</summary>
      [pbr::OriginalName("EREIGNISSE_AUSLESEN_ANZEIGEN")] EreignisseAuslesenAnzeigen = 0,
      /// <summary>
      ///If ActiveReadEvent == 1 then following events data will be read out but not displayed
      ///</summary>
      [pbr::OriginalName("EREIGNISSE_NUR_AUSLESEN")] EreignisseNurAuslesen = 1,
      /// <summary>
      ///If ActicaReadEvent == 2 then event data reading won't be possible
      ///</summary>
      [pbr::OriginalName("EREIGNISSE_GESPERRT")] EreignisseGesperrt = 2,
    }

  }
  #endregion

}

/// <summary>
///Request to update the SystemConfig of defined bxp device
///</summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class UpdateSystemConfigRequest : pb::IMessage<UpdateSystemConfigRequest>
#if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
    , pb::IBufferMessage
#endif
{
  private static readonly pb::MessageParser<UpdateSystemConfigRequest> _parser = new pb::MessageParser<UpdateSystemConfigRequest>(() => new UpdateSystemConfigRequest());
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<UpdateSystemConfigRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::blueControlAPI.WhComm.Bxp.TeltetixBxpReflection.Descriptor.MessageTypes[16]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public UpdateSystemConfigRequest() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public UpdateSystemConfigRequest(UpdateSystemConfigRequest other) : this() {
    bxpConnection_ = other.bxpConnection_ != null ? other.bxpConnection_.Clone() : null;
    systemNumber_ = other.systemNumber_;
    systemConfig_ = other.systemConfig_ != null ? other.systemConfig_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public UpdateSystemConfigRequest Clone() {
    return new UpdateSystemConfigRequest(this);
  }

  /// <summary>Field number for the "bxp_connection" field.</summary>
  public const int BxpConnectionFieldNumber = 1;
  private global::blueControlAPI.WhComm.Connection.BxpConnection bxpConnection_;
  /// <summary>
  ///Defines how to connect to the connected bxp_device
  ///</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::blueControlAPI.WhComm.Connection.BxpConnection BxpConnection {
    get { return bxpConnection_; }
    set {
      bxpConnection_ = value;
    }
  }

  /// <summary>Field number for the "SystemNumber" field.</summary>
  public const int SystemNumberFieldNumber = 2;
  private string systemNumber_ = "";
  /// <summary>
  ///Defines the number of the bxp device whose BXP Config is to be updated. 
  ///in the case of cgm interface: 
  ///00 - current activated system
  ///#### - number of the selected system
  ///in the case of usb interface
  ///0001 - kg911 system
  ///0002 - kg912 system
  ///0003 - kg pwr900 system
  ///</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string SystemNumber {
    get { return systemNumber_; }
    set {
      systemNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "system_config" field.</summary>
  public const int SystemConfigFieldNumber = 3;
  private global::blueControlAPI.WhComm.Bxp.SystemConfig systemConfig_;
  /// <summary>
  ///New system config to be pushed to the bxp device
  ///</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::blueControlAPI.WhComm.Bxp.SystemConfig SystemConfig {
    get { return systemConfig_; }
    set {
      systemConfig_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as UpdateSystemConfigRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(UpdateSystemConfigRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!object.Equals(BxpConnection, other.BxpConnection)) return false;
    if (SystemNumber != other.SystemNumber) return false;
    if (!object.Equals(SystemConfig, other.SystemConfig)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (bxpConnection_ != null) hash ^= BxpConnection.GetHashCode();
    if (SystemNumber.Length != 0) hash ^= SystemNumber.GetHashCode();
    if (systemConfig_ != null) hash ^= SystemConfig.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (bxpConnection_ != null) {
      output.WriteRawTag(10);
      output.WriteMessage(BxpConnection);
    }
    if (SystemNumber.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(SystemNumber);
    }
    if (systemConfig_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(SystemConfig);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (bxpConnection_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(BxpConnection);
    }
    if (SystemNumber.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(SystemNumber);
    }
    if (systemConfig_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(SystemConfig);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(UpdateSystemConfigRequest other) {
    if (other == null) {
      return;
    }
    if (other.bxpConnection_ != null) {
      if (bxpConnection_ == null) {
        BxpConnection = new global::blueControlAPI.WhComm.Connection.BxpConnection();
      }
      BxpConnection.MergeFrom(other.BxpConnection);
    }
    if (other.SystemNumber.Length != 0) {
      SystemNumber = other.SystemNumber;
    }
    if (other.systemConfig_ != null) {
      if (systemConfig_ == null) {
        SystemConfig = new global::blueControlAPI.WhComm.Bxp.SystemConfig();
      }
      SystemConfig.MergeFrom(other.SystemConfig);
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (bxpConnection_ == null) {
              BxpConnection = new global::blueControlAPI.WhComm.Connection.BxpConnection();
            }
            input.ReadMessage(BxpConnection);
            break;
          }
          case 18: {
            SystemNumber = input.ReadString();
            break;
          }
          case 26: {
            if (systemConfig_ == null) {
              SystemConfig = new global::blueControlAPI.WhComm.Bxp.SystemConfig();
            }
            input.ReadMessage(SystemConfig);
            break;
          }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
