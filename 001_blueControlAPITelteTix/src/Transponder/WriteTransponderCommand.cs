/*
 * Holds one transponder write command as a Protocol Buffers message of fifteen numbered fields:
 * flags, an id, strings and several nested messages from the Transponder and Common namespaces.
 * Callers fill the properties, then WriteTo and CalculateSize turn the set fields into bytes in
 * ascending field-number order. Parser, MergeFrom(CodedInputStream) and InternalMergeFrom rebuild
 * an instance from those bytes, and the other MergeFrom overlays one instance onto another.
 * Presence is tracked three ways: default values mean absent for most fields, a null reference
 * marks an absent nested message or Hinweistext, and bit 0 of _hasBits0 marks AufbuchungsId. Tags
 * the switch does not know are kept in _unknownFields and written back out, so they survive a read
 * and write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using blueControlAPI.WhComm.Common;
namespace blueControlAPI.WhComm.Transponder
{
#region Messages
/// <summary>
/// Transponder Write Commands
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class WriteTransponderCommand : pb::IMessage<WriteTransponderCommand>, pb::IBufferMessage
{
   /// <summary>
   /// Shared parser whose factory makes an empty instance for each parse, which is then filled by
   /// MergeFrom(CodedInputStream).
   /// </summary>
   private static readonly pb::MessageParser<WriteTransponderCommand> _parser = new pb::MessageParser<WriteTransponderCommand>(() => new WriteTransponderCommand());
   /// <summary>
   /// Holds fields read from the wire whose tags are not handled below; stays null until one
   /// arrives.
   /// </summary>
   private pb::UnknownFieldSet _unknownFields;
   /// <summary>
   /// Presence bits for scalar fields with explicit presence; only bit 0 is used, for
   /// AufbuchungsId, so a stored 0 can be told apart from an unset value.
   /// </summary>
   private int _hasBits0;

   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public static pb::MessageParser<WriteTransponderCommand> Parser { get { return _parser; } }

   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public static pbr::MessageDescriptor Descriptor
   {
      // Looks up this message's descriptor by its index in the file descriptor's message list; the
      // index must match this type's position there.
      get { return TeltetixTransponderReflection.Descriptor.MessageTypes[34]; }
   }

   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   pbr::MessageDescriptor pb::IMessage.Descriptor
   {
      get { return Descriptor; }
   }

   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public WriteTransponderCommand()
   {
   }

   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public WriteTransponderCommand(WriteTransponderCommand other): this()
   {
      // Copies the presence bits with the values, so HasAufbuchungsId on the copy matches the
      // source.
      _hasBits0 = other._hasBits0;
      initializeNewTransponder_ = other.initializeNewTransponder_;
      // Nested messages are cloned rather than shared, so changing a sub-message of the copy
      // leaves the source untouched; a null stays null, so absence carries over.
      identifyData_ = other.identifyData_ != null ? other.identifyData_.Clone() : null;
      identmediumId_ = other.identmediumId_;
      zusatzkennung_ = other.zusatzkennung_;
      f2Header_ = other.f2Header_ != null ? other.f2Header_.Clone() : null;
      sperrflag_ = other.sperrflag_;
      hinweistext_ = other.hinweistext_;
      accessMatrix_ = other.accessMatrix_ != null ? other.accessMatrix_.Clone() : null;
      einzelschliessungen_ = other.einzelschliessungen_ != null ? other.einzelschliessungen_.Clone() : null;
      gruppenschliessungen_ = other.gruppenschliessungen_ != null ? other.gruppenschliessungen_.Clone() : null;
      zeitprofile_ = other.zeitprofile_ != null ? other.zeitprofile_.Clone() : null;
      localVnCommands_ = other.localVnCommands_ != null ? other.localVnCommands_.Clone() : null;
      viralVnCommands_ = other.viralVnCommands_ != null ? other.viralVnCommands_.Clone() : null;
      aufbuchungsId_ = other.aufbuchungsId_;
      preserveFreieSchrankwahlInformationen_ = other.preserveFreieSchrankwahlInformationen_;
       // Unknown fields are cloned too, so a copy serializes the same bytes as its source.
       _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
   }

   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public WriteTransponderCommand Clone()
   {
      // Deep copy through the copy constructor above.
      return new WriteTransponderCommand(this);
   }

   /// <summary>Field number for the "initializeNewTransponder" field.</summary>
   public const int InitializeNewTransponderFieldNumber = 1;
   /// <summary>
   /// Plain bool with no presence tracking: false counts as not set and is never written to the
   /// wire.
   /// </summary>
   private bool initializeNewTransponder_;
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public bool InitializeNewTransponder
   {
      get { return initializeNewTransponder_; }
      set
      {
         initializeNewTransponder_ = value;
      }
   }

   /// <summary>Field number for the "identifyData" field.</summary>
   public const int IdentifyDataFieldNumber = 2;
   /// <summary>
   /// Null means the sub-message is absent; WriteTo, CalculateSize and GetHashCode test this field
   /// directly and not the property.
   /// </summary>
   private blueControlAPI.WhComm.Transponder.TransponderIdentifyData identifyData_;
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public blueControlAPI.WhComm.Transponder.TransponderIdentifyData IdentifyData
   {
      get { return identifyData_; }
      set
      {
         identifyData_ = value;
      }
   }

   /// <summary>Field number for the "identmediumId" field.</summary>
   public const int IdentmediumIdFieldNumber = 3;
   private int identmediumId_;
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public int IdentmediumId
   {
      get { return identmediumId_; }
      set
      {
         identmediumId_ = value;
      }
   }

   /// <summary>Field number for the "zusatzkennung" field.</summary>
   public const int ZusatzkennungFieldNumber = 4;
   /// <summary>
   /// Starts non-null, so the Length checks in GetHashCode, InternalWriteTo, CalculateSize and
   /// MergeFrom work on a fresh instance.
   /// </summary>
   private string zusatzkennung_ = "";
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public string Zusatzkennung
   {
      get { return zusatzkennung_; }
      set
      {
         // Rejects null with an ArgumentNullException, which keeps the non-null rule that those
         // Length checks rely on.
         zusatzkennung_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
   }

   /// <summary>Field number for the "f2Header" field.</summary>
   public const int F2HeaderFieldNumber = 5;
   private blueControlAPI.WhComm.Transponder.File2Header f2Header_;
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public blueControlAPI.WhComm.Transponder.File2Header F2Header
   {
      get { return f2Header_; }
      set
      {
         f2Header_ = value;
      }
   }

   /// <summary>Field number for the "sperrflag" field.</summary>
   public const int SperrflagFieldNumber = 6;
   private bool sperrflag_;
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public bool Sperrflag
   {
      get { return sperrflag_; }
      set
      {
         sperrflag_ = value;
      }
   }

   /// <summary>Field number for the "hinweistext" field.</summary>
   public const int HinweistextFieldNumber = 7;
   private static readonly string HinweistextDefaultValue = "";

   /// <summary>
   /// Null here means the field is unset; setting any non-null string, the default value included,
   /// marks it present.
   /// </summary>
   private string hinweistext_;
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public string Hinweistext
   {
      // An unset field reads as the default value, so use HasHinweistext to tell unset from set.
      get { return hinweistext_ ?? HinweistextDefaultValue; }
      set
      {
         hinweistext_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
   }
   /// <summary>Gets whether the "hinweistext" field is set</summary>
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public bool HasHinweistext
   {
      get { return hinweistext_ != null; }
   }
   /// <summary>Clears the value of the "hinweistext" field</summary>
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public void ClearHinweistext()
   {
      // Returns the field to unset; after this the getter yields the default value and the field
      // is no longer written.
      hinweistext_ = null;
   }

   /// <summary>Field number for the "accessMatrix" field.</summary>
   public const int AccessMatrixFieldNumber = 8;
   private blueControlAPI.WhComm.Common.Berechtigungsmatrix accessMatrix_;
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public blueControlAPI.WhComm.Common.Berechtigungsmatrix AccessMatrix
   {
      get { return accessMatrix_; }
      set
      {
         accessMatrix_ = value;
      }
   }

   /// <summary>Field number for the "einzelschliessungen" field.</summary>
   public const int EinzelschliessungenFieldNumber = 9;
   private blueControlAPI.WhComm.Common.Einzelschliessungen einzelschliessungen_;
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public blueControlAPI.WhComm.Common.Einzelschliessungen Einzelschliessungen
   {
      get { return einzelschliessungen_; }
      set
      {
         einzelschliessungen_ = value;
      }
   }

   /// <summary>Field number for the "gruppenschliessungen" field.</summary>
   public const int GruppenschliessungenFieldNumber = 10;
   private blueControlAPI.WhComm.Common.Gruppenschliessungen gruppenschliessungen_;
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public blueControlAPI.WhComm.Common.Gruppenschliessungen Gruppenschliessungen
   {
      get { return gruppenschliessungen_; }
      set
      {
         gruppenschliessungen_ = value;
      }
   }

   /// <summary>Field number for the "zeitprofile" field.</summary>
   public const int ZeitprofileFieldNumber = 11;
   private blueControlAPI.WhComm.Common.Zeitprofile zeitprofile_;
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public blueControlAPI.WhComm.Common.Zeitprofile Zeitprofile
   {
      get { return zeitprofile_; }
      set
      {
         zeitprofile_ = value;
      }
   }

   /// <summary>Field number for the "localVnCommands" field.</summary>
   public const int LocalVnCommandsFieldNumber = 12;
   private blueControlAPI.WhComm.Common.LocalCVnTransactions localVnCommands_;
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public blueControlAPI.WhComm.Common.LocalCVnTransactions LocalVnCommands
   {
      get { return localVnCommands_; }
      set
      {
         localVnCommands_ = value;
      }
   }

   /// <summary>Field number for the "viralVnCommands" field.</summary>
   public const int ViralVnCommandsFieldNumber = 13;
   private blueControlAPI.WhComm.Common.ViralCVnTransactions viralVnCommands_;
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public blueControlAPI.WhComm.Common.ViralCVnTransactions ViralVnCommands
   {
      get { return viralVnCommands_; }
      set
      {
         viralVnCommands_ = value;
      }
   }

   /// <summary>Field number for the "aufbuchungsId" field.</summary>
   public const int AufbuchungsIdFieldNumber = 14;
   /// <summary>
   /// Value the AufbuchungsId getter returns while bit 0 of _hasBits0 is clear.
   /// </summary>
   private static readonly uint AufbuchungsIdDefaultValue = 0;

   private uint aufbuchungsId_;
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public uint AufbuchungsId
   {
      // Reads the stored value only while bit 0 is set; after ClearAufbuchungsId any leftover
      // value in aufbuchungsId_ is hidden.
      get { if ((_hasBits0 & 1) != 0) { return aufbuchungsId_; } else { return AufbuchungsIdDefaultValue; } }
      set
      {
         // The bit is set even for a value of 0, so AufbuchungsId = 0 is still written to the wire
         // and copied by MergeFrom.
         _hasBits0 |= 1;
         aufbuchungsId_ = value;
      }
   }
   /// <summary>Gets whether the "aufbuchungsId" field is set</summary>
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public bool HasAufbuchungsId
   {
      get { return (_hasBits0 & 1) != 0; }
   }
   /// <summary>Clears the value of the "aufbuchungsId" field</summary>
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public void ClearAufbuchungsId()
   {
      // Only the presence bit is cleared; the old number stays in aufbuchungsId_ but the getter
      // ignores it.
      _hasBits0 &= ~1;
   }

   /// <summary>Field number for the "preserveFreieSchrankwahlInformationen" field.</summary>
   public const int PreserveFreieSchrankwahlInformationenFieldNumber = 15;
   private bool preserveFreieSchrankwahlInformationen_;
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public bool PreserveFreieSchrankwahlInformationen
   {
      get { return preserveFreieSchrankwahlInformationen_; }
      set
      {
         preserveFreieSchrankwahlInformationen_ = value;
      }
   }

   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public override bool Equals(object other)
   {
      // A null or an object of another type makes the cast yield null, which the typed overload
      // answers with false.
      return Equals(other as WriteTransponderCommand);
   }

   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public bool Equals(WriteTransponderCommand other)
   {
      // Null is never equal; the same reference is always equal without checking any field.
      if (ReferenceEquals(other, null))
      {
         return false;
      }
      if (ReferenceEquals(other, this))
      {
         return true;
      }
      // Compares through the properties, so nested messages go through their own Equals via
      // object.Equals, which also treats two nulls as equal.
      if (InitializeNewTransponder != other.InitializeNewTransponder) return false;
      if (!object.Equals(IdentifyData, other.IdentifyData)) return false;
      if (IdentmediumId != other.IdentmediumId) return false;
      if (Zusatzkennung != other.Zusatzkennung) return false;
      if (!object.Equals(F2Header, other.F2Header)) return false;
      if (Sperrflag != other.Sperrflag) return false;
      if (Hinweistext != other.Hinweistext) return false;
      if (!object.Equals(AccessMatrix, other.AccessMatrix)) return false;
      if (!object.Equals(Einzelschliessungen, other.Einzelschliessungen)) return false;
      if (!object.Equals(Gruppenschliessungen, other.Gruppenschliessungen)) return false;
      if (!object.Equals(Zeitprofile, other.Zeitprofile)) return false;
      if (!object.Equals(LocalVnCommands, other.LocalVnCommands)) return false;
      if (!object.Equals(ViralVnCommands, other.ViralVnCommands)) return false;
      if (AufbuchungsId != other.AufbuchungsId) return false;
      if (PreserveFreieSchrankwahlInformationen != other.PreserveFreieSchrankwahlInformationen) return false;
      // Unknown fields take part in equality, so two instances that differ only in unrecognised
      // wire data are not equal.
      return Equals(_unknownFields, other._unknownFields);
   }

   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public override int GetHashCode()
   {
      // Starts at 1 and XORs in each field that is set, so two instances with the same set fields
      // give the same hash whatever order they were filled in.
      int hash = 1;
      // Default-valued scalars are skipped, matching the way they are left off the wire.
      if (InitializeNewTransponder != false) hash ^= InitializeNewTransponder.GetHashCode();
      if (identifyData_ != null) hash ^= IdentifyData.GetHashCode();
      if (IdentmediumId != 0) hash ^= IdentmediumId.GetHashCode();
      if (Zusatzkennung.Length != 0) hash ^= Zusatzkennung.GetHashCode();
      if (f2Header_ != null) hash ^= F2Header.GetHashCode();
      if (Sperrflag != false) hash ^= Sperrflag.GetHashCode();
      // Uses presence, so Hinweistext adds to the hash only while it is set.
      if (HasHinweistext) hash ^= Hinweistext.GetHashCode();
      if (accessMatrix_ != null) hash ^= AccessMatrix.GetHashCode();
      if (einzelschliessungen_ != null) hash ^= Einzelschliessungen.GetHashCode();
      if (gruppenschliessungen_ != null) hash ^= Gruppenschliessungen.GetHashCode();
      if (zeitprofile_ != null) hash ^= Zeitprofile.GetHashCode();
      if (localVnCommands_ != null) hash ^= LocalVnCommands.GetHashCode();
      if (viralVnCommands_ != null) hash ^= ViralVnCommands.GetHashCode();
      // Uses presence, so AufbuchungsId adds to the hash only while bit 0 is set.
      if (HasAufbuchungsId) hash ^= AufbuchungsId.GetHashCode();
      if (PreserveFreieSchrankwahlInformationen != false) hash ^= PreserveFreieSchrankwahlInformationen.GetHashCode();
      if (_unknownFields != null) {
         hash ^= _unknownFields.GetHashCode();
      }
      return hash;
   }

   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public override string ToString()
   {
      return pb::JsonFormatter.ToDiagnosticString(this);
   }

   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public void WriteTo(pb::CodedOutputStream output)
   {
      // Hands the stream to the buffer writer, which calls InternalWriteTo below.
      output.WriteRawMessage(this);
   }

   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each tag byte is the field number shifted left by three ORed with the wire type; for field 1
    // as a varint that gives 1 << 3 | 0 = 8.
    if (InitializeNewTransponder != false) {
      output.WriteRawTag(8);
      output.WriteBool(InitializeNewTransponder);
    }
    if (identifyData_ != null) {
      // Nested messages use wire type 2, length-delimited: 2 << 3 | 2 = 18, followed by the length
      // and the message bytes.
      output.WriteRawTag(18);
      output.WriteMessage(IdentifyData);
    }
    if (IdentmediumId != 0) {
      output.WriteRawTag(24);
      // A negative IdentmediumId is sign-extended on the wire and takes ten bytes.
      output.WriteInt32(IdentmediumId);
    }
    if (Zusatzkennung.Length != 0) {
      // Strings are length-delimited too: field 4 gives 4 << 3 | 2 = 34.
      output.WriteRawTag(34);
      output.WriteString(Zusatzkennung);
    }
    if (f2Header_ != null) {
      output.WriteRawTag(42);
      output.WriteMessage(F2Header);
    }
    if (Sperrflag != false) {
      output.WriteRawTag(48);
      output.WriteBool(Sperrflag);
    }
    // Written whenever the field is set, even when set to the default value, unlike Zusatzkennung,
    // which is written only when non-empty.
    if (HasHinweistext) {
      output.WriteRawTag(58);
      output.WriteString(Hinweistext);
    }
    if (accessMatrix_ != null) {
      output.WriteRawTag(66);
      output.WriteMessage(AccessMatrix);
    }
    if (einzelschliessungen_ != null) {
      output.WriteRawTag(74);
      output.WriteMessage(Einzelschliessungen);
    }
    if (gruppenschliessungen_ != null) {
      output.WriteRawTag(82);
      output.WriteMessage(Gruppenschliessungen);
    }
    if (zeitprofile_ != null) {
      output.WriteRawTag(90);
      output.WriteMessage(Zeitprofile);
    }
    if (localVnCommands_ != null) {
      output.WriteRawTag(98);
      output.WriteMessage(LocalVnCommands);
    }
    if (viralVnCommands_ != null) {
      output.WriteRawTag(106);
      output.WriteMessage(ViralVnCommands);
    }
    // Written whenever bit 0 is set, even for 0: tag 14 << 3 | 0 = 112.
    if (HasAufbuchungsId) {
      output.WriteRawTag(112);
      output.WriteUInt32(AufbuchungsId);
    }
    if (PreserveFreieSchrankwahlInformationen != false) {
      // Field 15 as a varint gives 15 << 3 = 120, still below 128, so every tag in this message
      // fits in the single byte CalculateSize counts.
      output.WriteRawTag(120);
      output.WriteBool(PreserveFreieSchrankwahlInformationen);
    }
    // Unknown fields go after every known field, so re-sent data keeps what was read in.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public int CalculateSize()
   {
      // Must count exactly what InternalWriteTo writes, field by field with the same conditions,
      // since the size is used to lay out the buffer and to prefix this message when it is nested.
      int size = 0;
      if (InitializeNewTransponder != false) {
        // One byte of tag plus one byte for the bool value, which is always 0 or 1 as a varint.
        size += 1 + 1;
      }
      if (identifyData_ != null) {
        // ComputeMessageSize counts the length prefix and the nested body; the extra 1 is the tag
        // byte.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(IdentifyData);
      }
      if (IdentmediumId != 0) {
        // For example IdentmediumId = 300 needs two varint bytes, so this adds 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(IdentmediumId);
      }
      if (Zusatzkennung.Length != 0) {
        // ComputeStringSize counts the UTF-8 bytes plus their length prefix; for example a
        // three-letter ASCII string adds 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Zusatzkennung);
      }
      if (f2Header_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(F2Header);
      }
      if (Sperrflag != false) {
        size += 1 + 1;
      }
      if (HasHinweistext) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Hinweistext);
      }
      if (accessMatrix_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AccessMatrix);
      }
      if (einzelschliessungen_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Einzelschliessungen);
      }
      if (gruppenschliessungen_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Gruppenschliessungen);
      }
      if (zeitprofile_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Zeitprofile);
      }
      if (localVnCommands_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LocalVnCommands);
      }
      if (viralVnCommands_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ViralVnCommands);
      }
      if (HasAufbuchungsId) {
        // For example AufbuchungsId = 0 with bit 0 set still adds 1 + 1 = 2, since a present zero
        // is written.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AufbuchungsId);
      }
      if (PreserveFreieSchrankwahlInformationen != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        // Unknown fields add their own full encoded size, tags included.
        size += _unknownFields.CalculateSize();
      }
      return size;
   }

   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public void MergeFrom(WriteTransponderCommand other)
   {
      // Merging from null leaves this instance unchanged.
      if (other == null)
      {
         return;
      }
      // Implicit-presence scalars only overwrite when the source holds a non-default value, so a
      // merge can never reset a field here to false, 0 or empty.
      if (other.InitializeNewTransponder != false) {
        InitializeNewTransponder = other.InitializeNewTransponder;
      }
      if (other.identifyData_ != null) {
        // An absent target sub-message is created empty first, then merged field by field, so
        // existing content in it is kept and overlaid, not replaced.
        if (identifyData_ == null) {
          IdentifyData = new global::blueControlAPI.WhComm.Transponder.TransponderIdentifyData();
        }
        IdentifyData.MergeFrom(other.IdentifyData);
      }
      if (other.IdentmediumId != 0) {
        IdentmediumId = other.IdentmediumId;
      }
      if (other.Zusatzkennung.Length != 0) {
        Zusatzkennung = other.Zusatzkennung;
      }
      if (other.f2Header_ != null) {
        if (f2Header_ == null) {
          F2Header = new global::blueControlAPI.WhComm.Transponder.File2Header();
        }
        F2Header.MergeFrom(other.F2Header);
      }
      if (other.Sperrflag != false) {
        Sperrflag = other.Sperrflag;
      }
      // Presence-tracked fields copy whenever set in the source, even when the value is the
      // default or zero.
      if (other.HasHinweistext) {
        Hinweistext = other.Hinweistext;
      }
      if (other.accessMatrix_ != null) {
        if (accessMatrix_ == null) {
          AccessMatrix = new global::blueControlAPI.WhComm.Common.Berechtigungsmatrix();
        }
        AccessMatrix.MergeFrom(other.AccessMatrix);
      }
      if (other.einzelschliessungen_ != null) {
        if (einzelschliessungen_ == null) {
          Einzelschliessungen = new global::blueControlAPI.WhComm.Common.Einzelschliessungen();
        }
        Einzelschliessungen.MergeFrom(other.Einzelschliessungen);
      }
      if (other.gruppenschliessungen_ != null) {
        if (gruppenschliessungen_ == null) {
          Gruppenschliessungen = new global::blueControlAPI.WhComm.Common.Gruppenschliessungen();
        }
        Gruppenschliessungen.MergeFrom(other.Gruppenschliessungen);
      }
      if (other.zeitprofile_ != null) {
        if (zeitprofile_ == null) {
          Zeitprofile = new global::blueControlAPI.WhComm.Common.Zeitprofile();
        }
        Zeitprofile.MergeFrom(other.Zeitprofile);
      }
      if (other.localVnCommands_ != null) {
        if (localVnCommands_ == null) {
          LocalVnCommands = new global::blueControlAPI.WhComm.Common.LocalCVnTransactions();
        }
        LocalVnCommands.MergeFrom(other.LocalVnCommands);
      }
      if (other.viralVnCommands_ != null) {
        if (viralVnCommands_ == null) {
          ViralVnCommands = new global::blueControlAPI.WhComm.Common.ViralCVnTransactions();
        }
        ViralVnCommands.MergeFrom(other.ViralVnCommands);
      }
      if (other.HasAufbuchungsId) {
        AufbuchungsId = other.AufbuchungsId;
      }
      if (other.PreserveFreieSchrankwahlInformationen != false) {
        PreserveFreieSchrankwahlInformationen = other.PreserveFreieSchrankwahlInformationen;
      }
      // Unknown fields of both instances are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
   }

   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
   public void MergeFrom(pb::CodedInputStream input)
   {
      // The stream hands off to the buffer parser, which calls InternalMergeFrom below.
      input.ReadRawMessage(this);
   }

   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    // Reads until ReadTag returns 0, which is how the end of the input or of the current
    // length-limited message shows.
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group; returning here hands control back to whatever opened that group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
        default:
          // Any tag not listed, including a known field number sent with a different wire type, is
          // stored in _unknownFields instead of failing.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // Scalars go through the setters, so a field that appears more than once keeps the last
          // value read.
          InitializeNewTransponder = input.ReadBool();
          break;
        }
        case 18: {
          // A repeated occurrence of a nested field merges into the instance already present
          // instead of replacing it, matching MergeFrom above.
          if (identifyData_ == null) {
            IdentifyData = new global::blueControlAPI.WhComm.Transponder.TransponderIdentifyData();
          }
          input.ReadMessage(IdentifyData);
          break;
        }
        case 24: {
          IdentmediumId = input.ReadInt32();
          break;
        }
        case 34: {
          // Through the setter, so a string read from input replaces any earlier value.
          Zusatzkennung = input.ReadString();
          break;
        }
        case 42: {
          if (f2Header_ == null) {
            F2Header = new global::blueControlAPI.WhComm.Transponder.File2Header();
          }
          input.ReadMessage(F2Header);
          break;
        }
        case 48: {
          Sperrflag = input.ReadBool();
          break;
        }
        case 58: {
          // Going through the setter marks Hinweistext present, even for an empty string on the
          // wire.
          Hinweistext = input.ReadString();
          break;
        }
        case 66: {
          if (accessMatrix_ == null) {
            AccessMatrix = new global::blueControlAPI.WhComm.Common.Berechtigungsmatrix();
          }
          input.ReadMessage(AccessMatrix);
          break;
        }
        case 74: {
          if (einzelschliessungen_ == null) {
            Einzelschliessungen = new global::blueControlAPI.WhComm.Common.Einzelschliessungen();
          }
          input.ReadMessage(Einzelschliessungen);
          break;
        }
        case 82: {
          if (gruppenschliessungen_ == null) {
            Gruppenschliessungen = new global::blueControlAPI.WhComm.Common.Gruppenschliessungen();
          }
          input.ReadMessage(Gruppenschliessungen);
          break;
        }
        case 90: {
          if (zeitprofile_ == null) {
            Zeitprofile = new global::blueControlAPI.WhComm.Common.Zeitprofile();
          }
          input.ReadMessage(Zeitprofile);
          break;
        }
        case 98: {
          if (localVnCommands_ == null) {
            LocalVnCommands = new global::blueControlAPI.WhComm.Common.LocalCVnTransactions();
          }
          input.ReadMessage(LocalVnCommands);
          break;
        }
        case 106: {
          if (viralVnCommands_ == null) {
            ViralVnCommands = new global::blueControlAPI.WhComm.Common.ViralCVnTransactions();
          }
          input.ReadMessage(ViralVnCommands);
          break;
        }
        case 112: {
          // Going through the setter sets bit 0, so a 0 read from the wire still counts as
          // present.
          AufbuchungsId = input.ReadUInt32();
          break;
        }
        case 120: {
          // Tag 120 is field 15 as a varint, the highest field number handled here.
          PreserveFreieSchrankwahlInformationen = input.ReadBool();
          break;
        }
      }
    }
  }
}
#endregion
}
#endregion
