/*
 * Defines the Einzelschliessung protobuf message and its nested Header, Daten and Daten.Funktion
 * messages, each keeping its fields in private members behind plain get/set properties. Bytes come
 * in through Parser or MergeFrom(CodedInputStream), which hand off to InternalMergeFrom. That loop
 * reads tags, routes each known field to its member (creating nested messages the first time they
 * appear and merging into them) and keeps unrecognised fields in _unknownFields. Output goes
 * through WriteTo and InternalWriteTo, which write only non-default fields in ascending field
 * order; CalculateSize must count exactly those bytes. Clone, Equals, GetHashCode and
 * MergeFrom(other) all walk the same field list, so a new field must be added to each of them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Common {
  #region Messages

  /// <summary>
  ///  Einzelschliessung
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class Einzelschliessung : pb::IMessage<Einzelschliessung>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser is shared by every caller; its factory starts each parse from an empty instance,
    /// with both nested messages null.
    /// </summary>
    private static readonly pb::MessageParser<Einzelschliessung> _parser = new pb::MessageParser<Einzelschliessung>(() => new Einzelschliessung());
    /// <summary>
    /// Holds fields whose tags the switch in InternalMergeFrom does not recognise, so they are
    /// written back out unchanged after the known fields. It stays null until the first such field
    /// arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;

    /// <summary>
    /// Null means the field is absent; a non-null but empty Header still counts as present, and
    /// InternalWriteTo writes it.
    /// </summary>
    private global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Header header_;

    /// <summary>Field number for the "daten" field.</summary>
    public const int DatenFieldNumber = 2;

    /// <summary>
    /// Null means absent, the same as header_; it is only allocated on demand by MergeFrom or
    /// InternalMergeFrom, or set through the Daten property.
    /// </summary>
    private global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Daten daten_;

    public static pb::MessageParser<Einzelschliessung> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor
    {
      // Looks up this message's descriptor by position (index 5) in the message types that
      // TeltetixCommonReflection exposes. The index has to match this message's place there, or
      // reflection and JSON formatting will describe the wrong type.
      get { return global::blueControlAPI.WhComm.Common.TeltetixCommonReflection.Descriptor.MessageTypes[5]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor
    {
      get { return Descriptor; }
    }

    #region Constructors

    public Einzelschliessung()
    {
    }

    /// <summary>
    /// Copy constructor behind Clone. The nested messages and the unknown-field set are cloned
    /// rather than shared, so changes to the copy do not reach the original.
    /// </summary>
    public Einzelschliessung(Einzelschliessung other) : this()
    {
      // The null checks keep an absent field absent in the copy instead of turning it into an
      // empty message.
      header_ = other.header_ != null ? other.header_.Clone() : null;
      daten_ = other.daten_ != null ? other.daten_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Einzelschliessung Clone()
    {
      return new Einzelschliessung(this);
    }

    #endregion

    #region Properties

    public global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Header Header
    {
      get { return header_; }
      // The setter does no null check: assigning null removes the header, so it is neither written
      // nor compared.
      set
      {
        header_ = value;
      }
    }

    public global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Daten Daten
    {
      get { return daten_; }
      set
      {
        daten_ = value;
      }
    }

    #endregion

    #region Methods

    public override bool Equals(object other)
    {
      return Equals(other as Einzelschliessung);
    }

    /// <summary>
    /// Two messages are equal when they hold the same nested values and the same unknown fields.
    /// Reference identity short-circuits to true, and null is never equal.
    /// </summary>
    public bool Equals(Einzelschliessung other)
    {
      if (ReferenceEquals(other, null))
      {
        return false;
      }

      if (ReferenceEquals(other, this))
      {
        return true;
      }
      // object.Equals treats two nulls as equal but null and an empty Header as different, which
      // matches the wire, where an empty Header is still written as present.
      if (!object.Equals(Header, other.Header)) return false;
      if (!object.Equals(Daten, other.Daten)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// XORs the hash of each present part into a seed of 1. Absent parts are skipped, so they
    /// contribute nothing, which keeps equal messages hashing alike.
    /// </summary>
    public override int GetHashCode()
    {
      int __h = 1;
      if (header_ != null) __h ^= Header.GetHashCode();
      if (daten_ != null) __h ^= Daten.GetHashCode();
      if (_unknownFields != null) {
        __h ^= _unknownFields.GetHashCode();
      }
      return __h;
    }

    public override string ToString()
    {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Goes through WriteRawMessage, which ends up in InternalWriteTo below; the two paths write
    /// identical bytes.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output)
    {
      output.WriteRawMessage(this);
    }
    /// <summary>
    /// Fields are written in field-number order, and unknown fields come last. A tag byte is (field
    /// number &lt;&lt; 3) | wire type.
    /// </summary>
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
    {
      if (header_ != null) {
        // 10 = field 1 << 3 | 2, meaning field 1 is length-delimited. WriteMessage then writes the
        // Header's size followed by its bytes.
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (daten_ != null) {
        // 18 = field 2 << 3 | 2, the length-delimited Daten.
        output.WriteRawTag(18);
        output.WriteMessage(Daten);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Must agree byte for byte with InternalWriteTo. Example: a Header holding only Id = 5
    /// measures 2 bytes, ComputeMessageSize adds its 1-byte length prefix to give 3, and the tag
    /// byte brings the entry to 4.
    /// </summary>
    public int CalculateSize()
    {
      int size = 0;
      if (header_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (daten_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Daten);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Merge rules: a null argument is ignored, absent fields in other leave this message
    /// untouched, and present nested messages are merged field by field rather than replaced.
    /// Afterwards this message holds its own instances, not other's.
    /// </summary>
    public void MergeFrom(Einzelschliessung other)
    {
      if (other == null)
      {
        return;
      }
      if (other.header_ != null) {
        // Allocates an empty target before merging, so that the merge copies values into it
        // instead of aliasing other.Header.
        if (header_ == null) {
          Header = new global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Header();
        }
        Header.MergeFrom(other.Header);
      }
      if (other.daten_ != null) {
        if (daten_ == null) {
          Daten = new global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Daten();
        }
        Daten.MergeFrom(other.Daten);
      }
      // Appends other's unknown fields to this message's own set; any existing ones are kept.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input)
    {
      input.ReadRawMessage(this);
    }
    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of the input or of the enclosing
    /// length-limited message. Each recognised field is applied in the order it arrives.
    /// </summary>
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
      // The low three bits of a tag are the wire type, and 4 marks the end of a group. Returning
      // here hands control back to the caller that opened the group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not listed below, including a known field number sent with a different wire
            // type, is stored whole in _unknownFields rather than being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Reusing an existing Header means that a field 1 appearing twice in the input merges
            // into one Header instead of the second replacing the first.
            if (header_ == null) {
              Header = new global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Header();
            }
            input.ReadMessage(Header);
            break;
          }
          case 18: {
            if (daten_ == null) {
              Daten = new global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Daten();
            }
            input.ReadMessage(Daten);
            break;
          }
        }
      }
    }
    #endregion
    #region Nested types
    /// <summary>Container for nested types declared in the Einzelschliessung message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Header carries a uint Id and an IdType that says which kind of id it is. ComponentId (0)
      /// is the default, and in proto3 style a default value is never written.
      /// </summary>
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed class Header : pb::IMessage<Header>
          , pb::IBufferMessage
      {
        /// <summary>
        /// Shared parser for Header, used in the same way as the outer _parser.
        /// </summary>
        private static readonly pb::MessageParser<Header> _parser = new pb::MessageParser<Header>(() => new Header());
        private pb::UnknownFieldSet _unknownFields;

        /// <summary>Field number for the "ID" field.</summary>
        public const int IdFieldNumber = 1;

        /// <summary>
        /// 0 is the unset value: it is not serialised, not hashed and not copied by MergeFrom.
        /// </summary>
        private uint id_;

        /// <summary>Field number for the "ID_TYPE" field.</summary>
        public const int IdTypeFieldNumber = 2;

        /// <summary>
        /// Starts as ComponentId, the enum's zero value, so a fresh Header and one parsed from
        /// bytes with no field 2 agree.
        /// </summary>
        private global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Header.Types.IdType idType_ = global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Header.Types.IdType.ComponentId;

        public static pb::MessageParser<Header> Parser { get { return _parser; } }

        public static pbr::MessageDescriptor Descriptor
        {
          // Header is the first nested type of Einzelschliessung, so it is index 0 in the parent
          // descriptor's NestedTypes.
          get { return global::blueControlAPI.WhComm.Common.Einzelschliessung.Descriptor.NestedTypes[0]; }
        }

        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
          get { return Descriptor; }
        }

        #region Constructors

        public Header()
        {
        }

        /// <summary>
        /// Both fields are value types, so plain assignment copies them; only the unknown-field set
        /// needs a Clone.
        /// </summary>
        public Header(Header other) : this()
        {
          id_ = other.id_;
          idType_ = other.idType_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        public Header Clone()
        {
          return new Header(this);
        }

        #endregion
        #region Properties

        public uint Id
        {
          get { return id_; }
          set
          {
            id_ = value;
          }
        }

        public global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Header.Types.IdType IdType
        {
          get { return idType_; }
          set
          {
            idType_ = value;
          }
        }

        #endregion
        #region Methods
        public override bool Equals(object other)
        {
          return Equals(other as Header);
        }

        /// <summary>
        /// Compares Id and IdType by value, then the unknown fields. There is no nested message
        /// here.
        /// </summary>
        public bool Equals(Header other)
        {
          if (ReferenceEquals(other, null))
          {
            return false;
          }

          if (ReferenceEquals(other, this))
          {
            return true;
          }
          if (Id != other.Id) return false;
          if (IdType != other.IdType) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Defaults are skipped just as in InternalWriteTo. Example: Id 0 with ComponentId leaves
        /// __h at 1 when there are no unknown fields.
        /// </summary>
        public override int GetHashCode()
        {
          int __h = 1;
          if (Id != 0) __h ^= Id.GetHashCode();
          if (IdType != global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Header.Types.IdType.ComponentId) __h ^= IdType.GetHashCode();
          if (_unknownFields != null) {
            __h ^= _unknownFields.GetHashCode();
          }
          return __h;
        }

        public override string ToString()
        {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(pb::CodedOutputStream output)
        {
          output.WriteRawMessage(this);
        }
        /// <summary>
        /// 8 = field 1 &lt;&lt; 3 | 0, a varint. 16 = field 2 &lt;&lt; 3 | 0, and the enum is sent
        /// as its int value.
        /// </summary>
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
          if (Id != 0) {
            output.WriteRawTag(8);
            output.WriteUInt32(Id);
          }
          // ComponentId is the zero value, so a Header set to ComponentId writes no byte for field
          // 2, and a reader gets ComponentId back by default.
          if (IdType != global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Header.Types.IdType.ComponentId) {
            output.WriteRawTag(16);
            output.WriteEnum((int) IdType);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        /// <summary>
        /// One tag byte plus the varint length of each value. Example: Id 300 needs 2 varint bytes
        /// and so counts 3; an IdType of ActuatorId counts 1 + 1.
        /// </summary>
        public int CalculateSize()
        {
          int size = 0;
          if (Id != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
          }
          if (IdType != global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Header.Types.IdType.ComponentId) {
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) IdType);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        /// <summary>
        /// Because defaults in other are skipped, merging can never set Id back to 0 or IdType back
        /// to ComponentId; to do that, assign the property directly.
        /// </summary>
        public void MergeFrom(Header other)
        {
          if (other == null)
          {
            return;
          }
          if (other.Id != 0) {
            Id = other.Id;
          }
          if (other.IdType != global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Header.Types.IdType.ComponentId) {
            IdType = other.IdType;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(pb::CodedInputStream input)
        {
          input.ReadRawMessage(this);
        }
        /// <summary>
        /// Same tag loop as the outer message. Here the known cases are two varints, and everything
        /// else goes to _unknownFields.
        /// </summary>
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
          uint tag;
          while ((tag = input.ReadTag()) != 0)
          {
          if ((tag & 7) == 4) {
            // Abort on any end group tag.
            return;
          }
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                Id = input.ReadUInt32();
                break;
              }
              case 16: {
                // Casting to the enum keeps any int read, even one outside the two named members.
                // That value is non-zero, so it is written back out as it came.
                IdType = (global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Header.Types.IdType) input.ReadEnum();
                break;
              }
            }
          }
        }
        #endregion
        #region Nested types
        /// <summary>Container for nested types declared in the Header message type.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static class Types {
          /// <summary>
          /// The OriginalName attributes carry the names that reflection and the JSON formatter use
          /// for each member.
          /// </summary>
          public enum IdType {
            [pbr::OriginalName("COMPONENT_ID")] ComponentId = 0,
            [pbr::OriginalName("ACTUATOR_ID")] ActuatorId = 1,
          }

        }
        #endregion

      }

      /// <summary>
      /// Daten holds the body: a Funktion flag set, an optional ValidFrom/ValidTo pair of protobuf
      /// Timestamps, and two uint values, TimeprofileRef and Version, where 0 means unset.
      /// </summary>
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed class Daten : pb::IMessage<Daten>
          , pb::IBufferMessage
      {
        /// <summary>
        /// Shared parser for Daten, used in the same way as the outer _parser.
        /// </summary>
        private static readonly pb::MessageParser<Daten> _parser = new pb::MessageParser<Daten>(() => new Daten());
        private pb::UnknownFieldSet _unknownFields;

        /// <summary>Field number for the "Funktion" field.</summary>
        public const int FunktionFieldNumber = 1;

        /// <summary>
        /// Null means absent. When present, the flags are compared and hashed through the Funktion
        /// message as a whole.
        /// </summary>
        private global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Daten.Types.Funktion funktion_;

        /// <summary>Field number for the "validFrom" field.</summary>
        public const int ValidFromFieldNumber = 2;

        /// <summary>
        /// A well-known protobuf Timestamp; null means no start time was sent, which is different
        /// from a Timestamp holding zero.
        /// </summary>
        private global::Google.Protobuf.WellKnownTypes.Timestamp validFrom_;

        /// <summary>Field number for the "validTo" field.</summary>
        public const int ValidToFieldNumber = 3;

        /// <summary>
        /// Null means no end time was sent; ValidFrom and ValidTo are independent, and neither is
        /// checked against the other here.
        /// </summary>
        private global::Google.Protobuf.WellKnownTypes.Timestamp validTo_;

        /// <summary>Field number for the "timeprofileRef" field.</summary>
        public const int TimeprofileRefFieldNumber = 4;

        /// <summary>
        /// 0 is the unset value and is never written. Any other uint is passed through unchecked.
        /// </summary>
        private uint timeprofileRef_;

        /// <summary>Field number for the "version" field.</summary>
        public const int VersionFieldNumber = 5;

        /// <summary>
        /// Same treatment as timeprofileRef_: 0 is neither written, hashed nor merged.
        /// </summary>
        private uint version_;

        public static pb::MessageParser<Daten> Parser { get { return _parser; } }

        public static pbr::MessageDescriptor Descriptor
        {
          // Daten is the second nested type of Einzelschliessung, hence index 1.
          get { return global::blueControlAPI.WhComm.Common.Einzelschliessung.Descriptor.NestedTypes[1]; }
        }

        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
          get { return Descriptor; }
        }

        #region Constructors

        public Daten()
        {
        }

        /// <summary>
        /// The three message fields are cloned when present, and the two uints are copied by value.
        /// Afterwards, editing a Timestamp in the copy leaves the original alone.
        /// </summary>
        public Daten(Daten other) : this()
        {
          funktion_ = other.funktion_ != null ? other.funktion_.Clone() : null;
          validFrom_ = other.validFrom_ != null ? other.validFrom_.Clone() : null;
          validTo_ = other.validTo_ != null ? other.validTo_.Clone() : null;
          timeprofileRef_ = other.timeprofileRef_;
          version_ = other.version_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        public Daten Clone()
        {
          return new Daten(this);
        }

        #endregion

        #region Properties

        public global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Daten.Types.Funktion Funktion
        {
          get { return funktion_; }
          set
          {
            funktion_ = value;
          }
        }

        public global::Google.Protobuf.WellKnownTypes.Timestamp ValidFrom
        {
          get { return validFrom_; }
          set
          {
            validFrom_ = value;
          }
        }

        public global::Google.Protobuf.WellKnownTypes.Timestamp ValidTo
        {
          get { return validTo_; }
          set
          {
            validTo_ = value;
          }
        }

        public uint TimeprofileRef
        {
          get { return timeprofileRef_; }
          set
          {
            timeprofileRef_ = value;
          }
        }

        public uint Version
        {
          get { return version_; }
          set
          {
            version_ = value;
          }
        }

        #endregion

        #region Methods

        public override bool Equals(object other)
        {
          return Equals(other as Daten);
        }

        /// <summary>
        /// Checks each field in declaration order and stops at the first difference. The Timestamps
        /// are compared through their own Equals.
        /// </summary>
        public bool Equals(Daten other)
        {
          if (ReferenceEquals(other, null))
          {
            return false;
          }

          if (ReferenceEquals(other, this))
          {
            return true;
          }
          if (!object.Equals(Funktion, other.Funktion)) return false;
          if (!object.Equals(ValidFrom, other.ValidFrom)) return false;
          if (!object.Equals(ValidTo, other.ValidTo)) return false;
          if (TimeprofileRef != other.TimeprofileRef) return false;
          if (Version != other.Version) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Each message field is hashed only when it is present, and each uint only when it is
        /// non-zero, mirroring the write rules.
        /// </summary>
        public override int GetHashCode()
        {
          int __h = 1;
          if (funktion_ != null) __h ^= Funktion.GetHashCode();
          if (validFrom_ != null) __h ^= ValidFrom.GetHashCode();
          if (validTo_ != null) __h ^= ValidTo.GetHashCode();
          if (TimeprofileRef != 0) __h ^= TimeprofileRef.GetHashCode();
          if (Version != 0) __h ^= Version.GetHashCode();
          if (_unknownFields != null) {
            __h ^= _unknownFields.GetHashCode();
          }
          return __h;
        }

        public override string ToString()
        {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(pb::CodedOutputStream output)
        {
          output.WriteRawMessage(this);
        }
        /// <summary>
        /// Tags 10, 18 and 26 are fields 1–3 as length-delimited messages; 32 and 40 are fields 4
        /// and 5 as varints.
        /// </summary>
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
          if (funktion_ != null) {
            output.WriteRawTag(10);
            output.WriteMessage(Funktion);
          }
          if (validFrom_ != null) {
            output.WriteRawTag(18);
            output.WriteMessage(ValidFrom);
          }
          if (validTo_ != null) {
            output.WriteRawTag(26);
            output.WriteMessage(ValidTo);
          }
          // TimeprofileRef and Version are only written when non-zero, so a Daten whose members
          // are all unset serialises to no bytes at all.
          if (TimeprofileRef != 0) {
            output.WriteRawTag(32);
            output.WriteUInt32(TimeprofileRef);
          }
          if (Version != 0) {
            output.WriteRawTag(40);
            output.WriteUInt32(Version);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        /// <summary>
        /// Example: Version 1 alone gives 1 + 1 = 2. An empty Funktion gives 1 tag byte + 1 length
        /// byte + 0 body bytes = 2, and is still counted because it is present.
        /// </summary>
        public int CalculateSize()
        {
          int size = 0;
          if (funktion_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Funktion);
          }
          if (validFrom_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ValidFrom);
          }
          if (validTo_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ValidTo);
          }
          if (TimeprofileRef != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TimeprofileRef);
          }
          if (Version != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Version);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        /// <summary>
        /// Message fields are merged into this message's own instances; the uints overwrite only
        /// when other's value is non-zero. Example: merging Version 0 over Version 3 leaves 3.
        /// </summary>
        public void MergeFrom(Daten other)
        {
          if (other == null)
          {
            return;
          }
          if (other.funktion_ != null) {
            if (funktion_ == null) {
              Funktion = new global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Daten.Types.Funktion();
            }
            Funktion.MergeFrom(other.Funktion);
          }
          if (other.validFrom_ != null) {
            // Timestamp.MergeFrom copies only the non-zero parts of other's timestamp. A present
            // value in other is therefore combined with the existing one, not swapped in whole.
            if (validFrom_ == null) {
              ValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            ValidFrom.MergeFrom(other.ValidFrom);
          }
          if (other.validTo_ != null) {
            if (validTo_ == null) {
              ValidTo = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            ValidTo.MergeFrom(other.ValidTo);
          }
          if (other.TimeprofileRef != 0) {
            TimeprofileRef = other.TimeprofileRef;
          }
          if (other.Version != 0) {
            Version = other.Version;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(pb::CodedInputStream input)
        {
          input.ReadRawMessage(this);
        }
        /// <summary>
        /// Reads fields 1–5 by tag; any other tag, or a known field number with an unexpected wire
        /// type, lands in _unknownFields.
        /// </summary>
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
          uint tag;
          while ((tag = input.ReadTag()) != 0)
          {
          if ((tag & 7) == 4) {
            // Abort on any end group tag.
            return;
          }
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 10: {
                if (funktion_ == null) {
                  Funktion = new global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Daten.Types.Funktion();
                }
                input.ReadMessage(Funktion);
                break;
              }
              case 18: {
                // When ValidFrom appears more than once, the later occurrences merge into the same
                // Timestamp.
                if (validFrom_ == null) {
                  ValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                }
                input.ReadMessage(ValidFrom);
                break;
              }
              case 26: {
                if (validTo_ == null) {
                  ValidTo = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                }
                input.ReadMessage(ValidTo);
                break;
              }
              case 32: {
                // A later field 4 overwrites an earlier one, so the last value read wins.
                TimeprofileRef = input.ReadUInt32();
                break;
              }
              case 40: {
                Version = input.ReadUInt32();
                break;
              }
            }
          }
        }
        #endregion
        #region Nested types
        /// <summary>Container for nested types declared in the Daten message type.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static class Types {
          /// <summary>
          /// Funktion packs three bools, flag_ArtDerEinzelschliessung, flag_HotelAnwendung and
          /// flag_DFGConfiguration, as fields 1–3. false is the default and is never written.
          /// </summary>
          [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
          public sealed class Funktion : pb::IMessage<Funktion>
              , pb::IBufferMessage
          {
            /// <summary>
            /// Shared parser for Funktion, used in the same way as the outer _parser.
            /// </summary>
            private static readonly pb::MessageParser<Funktion> _parser = new pb::MessageParser<Funktion>(() => new Funktion());
            private pb::UnknownFieldSet _unknownFields;

            /// <summary>Field number for the "flag_ArtDerEinzelschliessung" field.</summary>
            public const int FlagArtDerEinzelschliessungFieldNumber = 1;

            private bool flagArtDerEinzelschliessung_;

            /// <summary>Field number for the "flag_HotelAnwendung" field.</summary>
            public const int FlagHotelAnwendungFieldNumber = 2;

            private bool flagHotelAnwendung_;

            /// <summary>Field number for the "flag_DFGConfiguration" field.</summary>
            public const int FlagDfgConfigurationFieldNumber = 3;

            private bool flagDfgConfiguration_;

            public static pb::MessageParser<Funktion> Parser { get { return _parser; } }

            public static pbr::MessageDescriptor Descriptor
            {
              // Funktion is the only nested type declared in Daten, so it is index 0 of Daten's
              // NestedTypes.
              get { return global::blueControlAPI.WhComm.Common.Einzelschliessung.Types.Daten.Descriptor.NestedTypes[0]; }
            }

            pbr::MessageDescriptor pb::IMessage.Descriptor
            {
              get { return Descriptor; }
            }

            #region Constructors

            public Funktion()
            {
            }

            /// <summary>
            /// All three flags are plain bools and are copied by value; only the unknown-field set
            /// is cloned.
            /// </summary>
            public Funktion(Funktion other) : this()
            {
              flagArtDerEinzelschliessung_ = other.flagArtDerEinzelschliessung_;
              flagHotelAnwendung_ = other.flagHotelAnwendung_;
              flagDfgConfiguration_ = other.flagDfgConfiguration_;
              _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
            }

            public Funktion Clone()
            {
              return new Funktion(this);
            }

            #endregion
            #region Properties

            public bool FlagArtDerEinzelschliessung
            {
              get { return flagArtDerEinzelschliessung_; }
              set
              {
                flagArtDerEinzelschliessung_ = value;
              }
            }

            public bool FlagHotelAnwendung
            {
              get { return flagHotelAnwendung_; }
              set
              {
                flagHotelAnwendung_ = value;
              }
            }

            public bool FlagDfgConfiguration
            {
              get { return flagDfgConfiguration_; }
              set
              {
                flagDfgConfiguration_ = value;
              }
            }

            #endregion
            #region Methods
            public override bool Equals(object other)
            {
              return Equals(other as Funktion);
            }

            /// <summary>
            /// Compares the three flags in field order, then the unknown fields.
            /// </summary>
            public bool Equals(Funktion other)
            {
              if (ReferenceEquals(other, null))
              {
                return false;
              }

              if (ReferenceEquals(other, this))
              {
                return true;
              }
              if (FlagArtDerEinzelschliessung != other.FlagArtDerEinzelschliessung) return false;
              if (FlagHotelAnwendung != other.FlagHotelAnwendung) return false;
              if (FlagDfgConfiguration != other.FlagDfgConfiguration) return false;
              return Equals(_unknownFields, other._unknownFields);
            }

            /// <summary>
            /// A true flag XORs in true.GetHashCode(), which is 1. Example: with only
            /// FlagHotelAnwendung set and no unknown fields, __h goes from 1 to 0.
            /// </summary>
            public override int GetHashCode()
            {
              int __h = 1;
              if (FlagArtDerEinzelschliessung != false) __h ^= FlagArtDerEinzelschliessung.GetHashCode();
              if (FlagHotelAnwendung != false) __h ^= FlagHotelAnwendung.GetHashCode();
              if (FlagDfgConfiguration != false) __h ^= FlagDfgConfiguration.GetHashCode();
              if (_unknownFields != null) {
                __h ^= _unknownFields.GetHashCode();
              }
              return __h;
            }

            public override string ToString()
            {
              return pb::JsonFormatter.ToDiagnosticString(this);
            }

            public void WriteTo(pb::CodedOutputStream output)
            {
              output.WriteRawMessage(this);
            }
            /// <summary>
            /// 8, 16 and 24 are fields 1, 2 and 3 as varints. Only true is written, always as a
            /// single byte.
            /// </summary>
            void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
            {
              if (FlagArtDerEinzelschliessung != false) {
                output.WriteRawTag(8);
                output.WriteBool(FlagArtDerEinzelschliessung);
              }
              if (FlagHotelAnwendung != false) {
                output.WriteRawTag(16);
                output.WriteBool(FlagHotelAnwendung);
              }
              if (FlagDfgConfiguration != false) {
                output.WriteRawTag(24);
                output.WriteBool(FlagDfgConfiguration);
              }
              if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
              }
            }

            /// <summary>
            /// A true bool always takes one tag byte and one value byte, so each set flag adds
            /// exactly 2. Example: two flags set and no unknown fields give 4.
            /// </summary>
            public int CalculateSize()
            {
              int size = 0;
              if (FlagArtDerEinzelschliessung != false) {
                size += 1 + 1;
              }
              if (FlagHotelAnwendung != false) {
                size += 1 + 1;
              }
              if (FlagDfgConfiguration != false) {
                size += 1 + 1;
              }
              if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
              }
              return size;
            }

            /// <summary>
            /// Only true flags are copied, so a merge can switch a flag on but never off; to clear
            /// a flag, set the property to false directly.
            /// </summary>
            public void MergeFrom(Funktion other)
            {
              if (other == null)
              {
                return;
              }
              if (other.FlagArtDerEinzelschliessung != false) {
                FlagArtDerEinzelschliessung = other.FlagArtDerEinzelschliessung;
              }
              if (other.FlagHotelAnwendung != false) {
                FlagHotelAnwendung = other.FlagHotelAnwendung;
              }
              if (other.FlagDfgConfiguration != false) {
                FlagDfgConfiguration = other.FlagDfgConfiguration;
              }
              _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
            }

            public void MergeFrom(pb::CodedInputStream input)
            {
              input.ReadRawMessage(this);
            }
            /// <summary>
            /// Each bool case takes whatever ReadBool returns, so an explicit false on the wire
            /// clears a flag during parsing, which MergeFrom(Funktion) cannot do.
            /// </summary>
            void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
            {
              uint tag;
              while ((tag = input.ReadTag()) != 0)
              {
              if ((tag & 7) == 4) {
                // Abort on any end group tag.
                return;
              }
              switch(tag) {
                  default:
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                  case 8: {
                    FlagArtDerEinzelschliessung = input.ReadBool();
                    break;
                  }
                  case 16: {
                    FlagHotelAnwendung = input.ReadBool();
                    break;
                  }
                  case 24: {
                    FlagDfgConfiguration = input.ReadBool();
                    break;
                  }
                }
              }
            }
            #endregion

          }

        }
        #endregion

      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
