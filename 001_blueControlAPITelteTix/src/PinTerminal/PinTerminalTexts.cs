/*
 * Holds 38 text values as string fields of one protobuf message and converts them to and from the
 * protobuf binary wire format. Every field except DoorSecondary (field 8) uses implicit presence:
 * an empty string counts as unset and is skipped when writing, sizing, hashing and merging.
 * DoorSecondary marks unset with a null backing value, so an empty value can still be sent.
 * Parsing runs through InternalMergeFrom and writing through InternalWriteTo, and CalculateSize
 * must predict exactly the bytes InternalWriteTo emits. Tags the parser does not match are kept in
 * _unknownFields and written back after the known fields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.PinTerminal {

  #region Messages
  /// <summary>
  /// The debugger shows an instance through ToString, which yields a JSON rendering of the set
  /// fields; nq drops the surrounding quotes from that string.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class PinTerminalTexts : pb::IMessage<PinTerminalTexts>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory makes a fresh, empty instance for each parse before input is
    /// merged into it, so fields absent from the input keep their defaults: empty strings, and
    /// DoorSecondary unset.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PinTerminalTexts> Parser { get; } = new pb::MessageParser<PinTerminalTexts>(() => new PinTerminalTexts());

    /// <summary>
    /// Holds fields whose tag the parser does not match, for instance a field number above 38, or
    /// field 1 sent as a varint (tag 8 instead of 10). It stays null until such a field is read.
    /// The methods below either check it for null or pass it to static UnknownFieldSet helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the schema of this message as entry 4 of the message types in the reflection class's
      // file descriptor; that position must match where this message is declared in the schema, or
      // reflection and JSON output would work from the wrong field list.
      get { return global::blueControlAPI.WhComm.PinTerminal.TeltetixPinterminalReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member, so code holding only an IMessage reaches the same static
      // descriptor.
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every implicit-presence field at its empty-string initializer and DoorSecondary unset
    /// (null), so a new instance serializes to zero bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PinTerminalTexts() {
    }

    /// <summary>
    /// Copy constructor used by Clone; strings are immutable, so sharing the references gives the
    /// copy values that cannot change under it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PinTerminalTexts(PinTerminalTexts other) : this() {
      // Assigns backing fields directly instead of going through the setters, which skips the null
      // checks and lets a null doorSecondary_ carry over as null.
      accessGranted_ = other.accessGranted_;
      accessDenied_ = other.accessDenied_;
      accessPartiallyGranted_ = other.accessPartiallyGranted_;
      booked_ = other.booked_;
      notBooked_ = other.notBooked_;
      identmedium_ = other.identmedium_;
      doorPrimary_ = other.doorPrimary_;
      // Copying the raw field rather than the property keeps an unset DoorSecondary unset in the
      // copy instead of turning it into a present empty string.
      doorSecondary_ = other.doorSecondary_;
      errorPin_ = other.errorPin_;
      errorAlarm_ = other.errorAlarm_;
      errorDefect_ = other.errorDefect_;
      errorBooking_ = other.errorBooking_;
      errorDisconnect_ = other.errorDisconnect_;
      errorDbDisconnect_ = other.errorDbDisconnect_;
      lockerHeadline_ = other.lockerHeadline_;
      menuSettings_ = other.menuSettings_;
      menuEma_ = other.menuEma_;
      menuDfg_ = other.menuDfg_;
      menuView_ = other.menuView_;
      menuOn_ = other.menuOn_;
      menuOff_ = other.menuOff_;
      menuBright_ = other.menuBright_;
      menuDark_ = other.menuDark_;
      notificationTimeout_ = other.notificationTimeout_;
      notificationPresentIdMedium_ = other.notificationPresentIdMedium_;
      notificationEmaActive_ = other.notificationEmaActive_;
      notificationEmaNotActive_ = other.notificationEmaNotActive_;
      notificationEmaActivationFailed_ = other.notificationEmaActivationFailed_;
      notificationDfgActive_ = other.notificationDfgActive_;
      notificationDfgNotActive_ = other.notificationDfgNotActive_;
      notificationDfgActiveUntil_ = other.notificationDfgActiveUntil_;
      autoOpen_ = other.autoOpen_;
      autoBlocked_ = other.autoBlocked_;
      noLockerOccupied_ = other.noLockerOccupied_;
      configurePin_ = other.configurePin_;
      nowEnterPin_ = other.nowEnterPin_;
      pinIncorrectLength_ = other.pinIncorrectLength_;
      lastDigitNoAlarmDigit_ = other.lastDigitNoAlarmDigit_;
      // The unknown-field set goes through UnknownFieldSet.Clone rather than being assigned by
      // reference, so the copy gets its own set.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PinTerminalTexts Clone() {
      // Returns a new instance built by the copy constructor; assigning through the clone's
      // setters does not change this instance, since each holds its own backing fields.
      return new PinTerminalTexts(this);
    }

    /// <summary>Field number for the "ACCESS_GRANTED" field.</summary>
    public const int AccessGrantedFieldNumber = 1;
    /// <summary>
    /// Backing value for field 1, starting as the empty string, which the wire format treats as
    /// unset. The same pattern of empty default, null-rejecting setter and skip-when-empty
    /// serialization holds for every field below except DoorSecondary.
    /// </summary>
    private string accessGranted_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AccessGranted {
      get { return accessGranted_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so the backing string is never null
        // and the Length checks in the later methods cannot fail; to clear the field, assign the
        // empty string.
        accessGranted_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ACCESS_DENIED" field.</summary>
    public const int AccessDeniedFieldNumber = 2;
    /// <summary>
    /// Field 2 is written with tag 18, that is (2 &lt;&lt; 3) | 2, where the low three bits 2 mark
    /// a length-delimited value.
    /// </summary>
    private string accessDenied_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AccessDenied {
      get { return accessDenied_; }
      set {
        accessDenied_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ACCESS_PARTIALLY_GRANTED" field.</summary>
    public const int AccessPartiallyGrantedFieldNumber = 3;
    private string accessPartiallyGranted_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AccessPartiallyGranted {
      get { return accessPartiallyGranted_; }
      set {
        accessPartiallyGranted_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "BOOKED" field.</summary>
    public const int BookedFieldNumber = 4;
    private string booked_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Booked {
      get { return booked_; }
      set {
        booked_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "NOT_BOOKED" field.</summary>
    public const int NotBookedFieldNumber = 5;
    private string notBooked_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string NotBooked {
      get { return notBooked_; }
      set {
        notBooked_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IDENTMEDIUM" field.</summary>
    public const int IdentmediumFieldNumber = 6;
    private string identmedium_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Identmedium {
      get { return identmedium_; }
      set {
        identmedium_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DOOR_PRIMARY" field.</summary>
    public const int DoorPrimaryFieldNumber = 7;
    /// <summary>
    /// Field 7 has tag 58 = (7 &lt;&lt; 3) | 2; like all fields up to 15, its tag fits in one byte.
    /// </summary>
    private string doorPrimary_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DoorPrimary {
      get { return doorPrimary_; }
      set {
        doorPrimary_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DOOR_SECONDARY" field.</summary>
    public const int DoorSecondaryFieldNumber = 8;
    /// <summary>
    /// Value the DoorSecondary getter returns while the field is unset.
    /// </summary>
    private readonly static string DoorSecondaryDefaultValue = "";

    /// <summary>
    /// Null means the field is absent; with no initializer, a new instance starts unset. This is
    /// the only field whose presence is tracked apart from its value.
    /// </summary>
    private string doorSecondary_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DoorSecondary {
      // Never returns null: an unset field reads as the empty string, so the getter alone cannot
      // tell unset from a present empty value; HasDoorSecondary can.
      get { return doorSecondary_ ?? DoorSecondaryDefaultValue; }
      set {
        // Any non-null value, including the empty string, marks the field present; a present empty
        // value is then written as the two bytes 66, 0, the tag followed by length zero.
        doorSecondary_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "DOOR_SECONDARY" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasDoorSecondary {
      // Presence test that GetHashCode, InternalWriteTo, CalculateSize and MergeFrom use for this
      // field in place of the Length checks applied to every other field.
      get { return doorSecondary_ != null; }
    }
    /// <summary>Clears the value of the "DOOR_SECONDARY" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearDoorSecondary() {
      // Resetting to null is the only way to make the field absent again, since the setter refuses
      // null.
      doorSecondary_ = null;
    }

    /// <summary>Field number for the "ERROR_PIN" field.</summary>
    public const int ErrorPinFieldNumber = 9;
    private string errorPin_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ErrorPin {
      get { return errorPin_; }
      set {
        errorPin_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ERROR_ALARM" field.</summary>
    public const int ErrorAlarmFieldNumber = 10;
    private string errorAlarm_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ErrorAlarm {
      get { return errorAlarm_; }
      set {
        errorAlarm_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ERROR_DEFECT" field.</summary>
    public const int ErrorDefectFieldNumber = 11;
    private string errorDefect_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ErrorDefect {
      get { return errorDefect_; }
      set {
        errorDefect_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ERROR_BOOKING" field.</summary>
    public const int ErrorBookingFieldNumber = 12;
    private string errorBooking_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ErrorBooking {
      get { return errorBooking_; }
      set {
        errorBooking_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ERROR_DISCONNECT" field.</summary>
    public const int ErrorDisconnectFieldNumber = 13;
    private string errorDisconnect_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ErrorDisconnect {
      get { return errorDisconnect_; }
      set {
        errorDisconnect_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ERROR_DB_DISCONNECT" field.</summary>
    public const int ErrorDbDisconnectFieldNumber = 14;
    private string errorDbDisconnect_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ErrorDbDisconnect {
      get { return errorDbDisconnect_; }
      set {
        errorDbDisconnect_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LOCKER_HEADLINE" field.</summary>
    public const int LockerHeadlineFieldNumber = 15;
    private string lockerHeadline_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LockerHeadline {
      get { return lockerHeadline_; }
      set {
        lockerHeadline_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MENU_SETTINGS" field.</summary>
    public const int MenuSettingsFieldNumber = 16;
    /// <summary>
    /// Field 16 is the first whose tag, 130, exceeds 127, so from here on each tag takes two varint
    /// bytes on the wire and counts as 2 in CalculateSize.
    /// </summary>
    private string menuSettings_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MenuSettings {
      get { return menuSettings_; }
      set {
        menuSettings_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MENU_EMA" field.</summary>
    public const int MenuEmaFieldNumber = 17;
    private string menuEma_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MenuEma {
      get { return menuEma_; }
      set {
        menuEma_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MENU_DFG" field.</summary>
    public const int MenuDfgFieldNumber = 18;
    private string menuDfg_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MenuDfg {
      get { return menuDfg_; }
      set {
        menuDfg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MENU_VIEW" field.</summary>
    public const int MenuViewFieldNumber = 19;
    private string menuView_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MenuView {
      get { return menuView_; }
      set {
        menuView_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MENU_ON" field.</summary>
    public const int MenuOnFieldNumber = 20;
    private string menuOn_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MenuOn {
      get { return menuOn_; }
      set {
        menuOn_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MENU_OFF" field.</summary>
    public const int MenuOffFieldNumber = 21;
    private string menuOff_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MenuOff {
      get { return menuOff_; }
      set {
        menuOff_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MENU_BRIGHT" field.</summary>
    public const int MenuBrightFieldNumber = 22;
    private string menuBright_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MenuBright {
      get { return menuBright_; }
      set {
        menuBright_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MENU_DARK" field.</summary>
    public const int MenuDarkFieldNumber = 23;
    private string menuDark_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MenuDark {
      get { return menuDark_; }
      set {
        menuDark_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "NOTIFICATION_TIMEOUT" field.</summary>
    public const int NotificationTimeoutFieldNumber = 24;
    private string notificationTimeout_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string NotificationTimeout {
      get { return notificationTimeout_; }
      set {
        notificationTimeout_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "NOTIFICATION_PRESENT_ID_MEDIUM" field.</summary>
    public const int NotificationPresentIdMediumFieldNumber = 25;
    private string notificationPresentIdMedium_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string NotificationPresentIdMedium {
      get { return notificationPresentIdMedium_; }
      set {
        notificationPresentIdMedium_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "NOTIFICATION_EMA_ACTIVE" field.</summary>
    public const int NotificationEmaActiveFieldNumber = 26;
    private string notificationEmaActive_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string NotificationEmaActive {
      get { return notificationEmaActive_; }
      set {
        notificationEmaActive_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "NOTIFICATION_EMA_NOT_ACTIVE" field.</summary>
    public const int NotificationEmaNotActiveFieldNumber = 27;
    private string notificationEmaNotActive_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string NotificationEmaNotActive {
      get { return notificationEmaNotActive_; }
      set {
        notificationEmaNotActive_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "NOTIFICATION_EMA_ACTIVATION_FAILED" field.</summary>
    public const int NotificationEmaActivationFailedFieldNumber = 28;
    private string notificationEmaActivationFailed_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string NotificationEmaActivationFailed {
      get { return notificationEmaActivationFailed_; }
      set {
        notificationEmaActivationFailed_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "NOTIFICATION_DFG_ACTIVE" field.</summary>
    public const int NotificationDfgActiveFieldNumber = 29;
    private string notificationDfgActive_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string NotificationDfgActive {
      get { return notificationDfgActive_; }
      set {
        notificationDfgActive_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "NOTIFICATION_DFG_NOT_ACTIVE" field.</summary>
    public const int NotificationDfgNotActiveFieldNumber = 30;
    private string notificationDfgNotActive_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string NotificationDfgNotActive {
      get { return notificationDfgNotActive_; }
      set {
        notificationDfgNotActive_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "NOTIFICATION_DFG_ACTIVE_UNTIL" field.</summary>
    public const int NotificationDfgActiveUntilFieldNumber = 31;
    /// <summary>
    /// Field 31, tag 250, is the last tag whose second varint byte is 1; the next tag, 258, carries
    /// over into a second byte of 2.
    /// </summary>
    private string notificationDfgActiveUntil_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string NotificationDfgActiveUntil {
      get { return notificationDfgActiveUntil_; }
      set {
        notificationDfgActiveUntil_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "AUTO_OPEN" field.</summary>
    public const int AutoOpenFieldNumber = 32;
    /// <summary>
    /// Field 32, tag 258 = (32 &lt;&lt; 3) | 2, is the first written as the byte pair 130, 2.
    /// </summary>
    private string autoOpen_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AutoOpen {
      get { return autoOpen_; }
      set {
        autoOpen_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "AUTO_BLOCKED" field.</summary>
    public const int AutoBlockedFieldNumber = 33;
    private string autoBlocked_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AutoBlocked {
      get { return autoBlocked_; }
      set {
        autoBlocked_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "NO_LOCKER_OCCUPIED" field.</summary>
    public const int NoLockerOccupiedFieldNumber = 34;
    private string noLockerOccupied_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string NoLockerOccupied {
      get { return noLockerOccupied_; }
      set {
        noLockerOccupied_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "CONFIGURE_PIN" field.</summary>
    public const int ConfigurePinFieldNumber = 35;
    private string configurePin_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ConfigurePin {
      get { return configurePin_; }
      set {
        configurePin_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "NOW_ENTER_PIN" field.</summary>
    public const int NowEnterPinFieldNumber = 36;
    private string nowEnterPin_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string NowEnterPin {
      get { return nowEnterPin_; }
      set {
        nowEnterPin_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "PIN_INCORRECT_LENGTH" field.</summary>
    public const int PinIncorrectLengthFieldNumber = 37;
    private string pinIncorrectLength_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PinIncorrectLength {
      get { return pinIncorrectLength_; }
      set {
        pinIncorrectLength_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LAST_DIGIT_NO_ALARM_DIGIT" field.</summary>
    public const int LastDigitNoAlarmDigitFieldNumber = 38;
    /// <summary>
    /// Field 38 has the highest field number; its tag 306 = (38 &lt;&lt; 3) | 2 is the largest case
    /// the parser matches.
    /// </summary>
    private string lastDigitNoAlarmDigit_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastDigitNoAlarmDigit {
      get { return lastDigitNoAlarmDigit_; }
      set {
        lastDigitNoAlarmDigit_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

      /// <summary>
      /// Casting with as turns any object that is not a PinTerminalTexts, including null, into
      /// null, which the typed overload answers with false.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PinTerminalTexts);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PinTerminalTexts other) {
      // A null argument never equals an instance.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance is equal without comparing fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String != compares character content by ordinal value, not by reference. Fields are
      // checked in field-number order, and the first difference returns false.
      if (AccessGranted != other.AccessGranted) return false;
      if (AccessDenied != other.AccessDenied) return false;
      if (AccessPartiallyGranted != other.AccessPartiallyGranted) return false;
      if (Booked != other.Booked) return false;
      if (NotBooked != other.NotBooked) return false;
      if (Identmedium != other.Identmedium) return false;
      if (DoorPrimary != other.DoorPrimary) return false;
      if (DoorSecondary != other.DoorSecondary) return false;
      if (ErrorPin != other.ErrorPin) return false;
      if (ErrorAlarm != other.ErrorAlarm) return false;
      if (ErrorDefect != other.ErrorDefect) return false;
      if (ErrorBooking != other.ErrorBooking) return false;
      if (ErrorDisconnect != other.ErrorDisconnect) return false;
      if (ErrorDbDisconnect != other.ErrorDbDisconnect) return false;
      if (LockerHeadline != other.LockerHeadline) return false;
      if (MenuSettings != other.MenuSettings) return false;
      if (MenuEma != other.MenuEma) return false;
      if (MenuDfg != other.MenuDfg) return false;
      if (MenuView != other.MenuView) return false;
      if (MenuOn != other.MenuOn) return false;
      if (MenuOff != other.MenuOff) return false;
      if (MenuBright != other.MenuBright) return false;
      if (MenuDark != other.MenuDark) return false;
      if (NotificationTimeout != other.NotificationTimeout) return false;
      if (NotificationPresentIdMedium != other.NotificationPresentIdMedium) return false;
      if (NotificationEmaActive != other.NotificationEmaActive) return false;
      if (NotificationEmaNotActive != other.NotificationEmaNotActive) return false;
      if (NotificationEmaActivationFailed != other.NotificationEmaActivationFailed) return false;
      if (NotificationDfgActive != other.NotificationDfgActive) return false;
      if (NotificationDfgNotActive != other.NotificationDfgNotActive) return false;
      if (NotificationDfgActiveUntil != other.NotificationDfgActiveUntil) return false;
      if (AutoOpen != other.AutoOpen) return false;
      if (AutoBlocked != other.AutoBlocked) return false;
      if (NoLockerOccupied != other.NoLockerOccupied) return false;
      if (ConfigurePin != other.ConfigurePin) return false;
      if (NowEnterPin != other.NowEnterPin) return false;
      if (PinIncorrectLength != other.PinIncorrectLength) return false;
      if (LastDigitNoAlarmDigit != other.LastDigitNoAlarmDigit) return false;
      // The static object.Equals returns true when both sets are null and false when only one is;
      // otherwise the sets' own Equals compares them, so matching known fields with different
      // unknown fields still count as unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each non-empty field, skipping empty ones so that
      // equal messages, where empty matches empty, hash alike. XOR ignores order, so two messages
      // that differ only by one pair of values swapped between two fields hash the same; Equals
      // still tells them apart.
      int hash = 1;
      if (AccessGranted.Length != 0) hash ^= AccessGranted.GetHashCode();
      if (AccessDenied.Length != 0) hash ^= AccessDenied.GetHashCode();
      if (AccessPartiallyGranted.Length != 0) hash ^= AccessPartiallyGranted.GetHashCode();
      if (Booked.Length != 0) hash ^= Booked.GetHashCode();
      if (NotBooked.Length != 0) hash ^= NotBooked.GetHashCode();
      if (Identmedium.Length != 0) hash ^= Identmedium.GetHashCode();
      if (DoorPrimary.Length != 0) hash ^= DoorPrimary.GetHashCode();
      // DoorSecondary contributes whenever it is present, even when empty, which follows the same
      // presence rule used for writing.
      if (HasDoorSecondary) hash ^= DoorSecondary.GetHashCode();
      if (ErrorPin.Length != 0) hash ^= ErrorPin.GetHashCode();
      if (ErrorAlarm.Length != 0) hash ^= ErrorAlarm.GetHashCode();
      if (ErrorDefect.Length != 0) hash ^= ErrorDefect.GetHashCode();
      if (ErrorBooking.Length != 0) hash ^= ErrorBooking.GetHashCode();
      if (ErrorDisconnect.Length != 0) hash ^= ErrorDisconnect.GetHashCode();
      if (ErrorDbDisconnect.Length != 0) hash ^= ErrorDbDisconnect.GetHashCode();
      if (LockerHeadline.Length != 0) hash ^= LockerHeadline.GetHashCode();
      if (MenuSettings.Length != 0) hash ^= MenuSettings.GetHashCode();
      if (MenuEma.Length != 0) hash ^= MenuEma.GetHashCode();
      if (MenuDfg.Length != 0) hash ^= MenuDfg.GetHashCode();
      if (MenuView.Length != 0) hash ^= MenuView.GetHashCode();
      if (MenuOn.Length != 0) hash ^= MenuOn.GetHashCode();
      if (MenuOff.Length != 0) hash ^= MenuOff.GetHashCode();
      if (MenuBright.Length != 0) hash ^= MenuBright.GetHashCode();
      if (MenuDark.Length != 0) hash ^= MenuDark.GetHashCode();
      if (NotificationTimeout.Length != 0) hash ^= NotificationTimeout.GetHashCode();
      if (NotificationPresentIdMedium.Length != 0) hash ^= NotificationPresentIdMedium.GetHashCode();
      if (NotificationEmaActive.Length != 0) hash ^= NotificationEmaActive.GetHashCode();
      if (NotificationEmaNotActive.Length != 0) hash ^= NotificationEmaNotActive.GetHashCode();
      if (NotificationEmaActivationFailed.Length != 0) hash ^= NotificationEmaActivationFailed.GetHashCode();
      if (NotificationDfgActive.Length != 0) hash ^= NotificationDfgActive.GetHashCode();
      if (NotificationDfgNotActive.Length != 0) hash ^= NotificationDfgNotActive.GetHashCode();
      if (NotificationDfgActiveUntil.Length != 0) hash ^= NotificationDfgActiveUntil.GetHashCode();
      if (AutoOpen.Length != 0) hash ^= AutoOpen.GetHashCode();
      if (AutoBlocked.Length != 0) hash ^= AutoBlocked.GetHashCode();
      if (NoLockerOccupied.Length != 0) hash ^= NoLockerOccupied.GetHashCode();
      if (ConfigurePin.Length != 0) hash ^= ConfigurePin.GetHashCode();
      if (NowEnterPin.Length != 0) hash ^= NowEnterPin.GetHashCode();
      if (PinIncorrectLength.Length != 0) hash ^= PinIncorrectLength.GetHashCode();
      if (LastDigitNoAlarmDigit.Length != 0) hash ^= LastDigitNoAlarmDigit.GetHashCode();
      // Unknown fields only affect the hash once some have been parsed or merged in.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      // The result depends only on non-empty fields, a present DoorSecondary and any unknown
      // fields, the same state that CalculateSize and InternalWriteTo look at.
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Returns a JSON rendering of the message for diagnostics; the debugger display on the class
      // relies on this.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the stream to WriteRawMessage, which reaches InternalWriteTo through the
      // IBufferMessage interface.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each field is written as a tag followed by a length-prefixed UTF-8 string, and only when
      // non-empty. Tag 10 = (1 << 3) | 2 means field 1 with wire type 2 (length-delimited). Fields
      // go out in field-number order.
      if (AccessGranted.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(AccessGranted);
      }
      if (AccessDenied.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(AccessDenied);
      }
      if (AccessPartiallyGranted.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(AccessPartiallyGranted);
      }
      if (Booked.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Booked);
      }
      if (NotBooked.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(NotBooked);
      }
      if (Identmedium.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Identmedium);
      }
      if (DoorPrimary.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(DoorPrimary);
      }
      // Presence, not length, decides here: a present empty DoorSecondary is still written.
      if (HasDoorSecondary) {
        output.WriteRawTag(66);
        output.WriteString(DoorSecondary);
      }
      if (ErrorPin.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(ErrorPin);
      }
      if (ErrorAlarm.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(ErrorAlarm);
      }
      if (ErrorDefect.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(ErrorDefect);
      }
      if (ErrorBooking.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(ErrorBooking);
      }
      if (ErrorDisconnect.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(ErrorDisconnect);
      }
      if (ErrorDbDisconnect.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(ErrorDbDisconnect);
      }
      if (LockerHeadline.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(LockerHeadline);
      }
      if (MenuSettings.Length != 0) {
        // Field 16 has tag 130, which as a varint is 0x82 then 0x01: the low seven bits (2) with
        // the continuation bit set, then 130 >> 7 = 1. For every tag from 128 to 255 the first
        // byte equals the tag itself, hence the pairs 130, 1 through 250, 1.
        output.WriteRawTag(130, 1);
        output.WriteString(MenuSettings);
      }
      if (MenuEma.Length != 0) {
        output.WriteRawTag(138, 1);
        output.WriteString(MenuEma);
      }
      if (MenuDfg.Length != 0) {
        output.WriteRawTag(146, 1);
        output.WriteString(MenuDfg);
      }
      if (MenuView.Length != 0) {
        output.WriteRawTag(154, 1);
        output.WriteString(MenuView);
      }
      if (MenuOn.Length != 0) {
        output.WriteRawTag(162, 1);
        output.WriteString(MenuOn);
      }
      if (MenuOff.Length != 0) {
        output.WriteRawTag(170, 1);
        output.WriteString(MenuOff);
      }
      if (MenuBright.Length != 0) {
        output.WriteRawTag(178, 1);
        output.WriteString(MenuBright);
      }
      if (MenuDark.Length != 0) {
        output.WriteRawTag(186, 1);
        output.WriteString(MenuDark);
      }
      if (NotificationTimeout.Length != 0) {
        output.WriteRawTag(194, 1);
        output.WriteString(NotificationTimeout);
      }
      if (NotificationPresentIdMedium.Length != 0) {
        output.WriteRawTag(202, 1);
        output.WriteString(NotificationPresentIdMedium);
      }
      if (NotificationEmaActive.Length != 0) {
        output.WriteRawTag(210, 1);
        output.WriteString(NotificationEmaActive);
      }
      if (NotificationEmaNotActive.Length != 0) {
        output.WriteRawTag(218, 1);
        output.WriteString(NotificationEmaNotActive);
      }
      if (NotificationEmaActivationFailed.Length != 0) {
        output.WriteRawTag(226, 1);
        output.WriteString(NotificationEmaActivationFailed);
      }
      if (NotificationDfgActive.Length != 0) {
        output.WriteRawTag(234, 1);
        output.WriteString(NotificationDfgActive);
      }
      if (NotificationDfgNotActive.Length != 0) {
        output.WriteRawTag(242, 1);
        output.WriteString(NotificationDfgNotActive);
      }
      if (NotificationDfgActiveUntil.Length != 0) {
        output.WriteRawTag(250, 1);
        output.WriteString(NotificationDfgActiveUntil);
      }
      if (AutoOpen.Length != 0) {
        // Tag 258 encodes as 0x82, 0x02: the low seven bits (2) plus the continuation bit, then
        // 258 >> 7 = 2. Fields 32 to 38 all share the second byte 2; for field 38, 306 - 256 = 50,
        // and 50 | 128 = 178.
        output.WriteRawTag(130, 2);
        output.WriteString(AutoOpen);
      }
      if (AutoBlocked.Length != 0) {
        output.WriteRawTag(138, 2);
        output.WriteString(AutoBlocked);
      }
      if (NoLockerOccupied.Length != 0) {
        output.WriteRawTag(146, 2);
        output.WriteString(NoLockerOccupied);
      }
      if (ConfigurePin.Length != 0) {
        output.WriteRawTag(154, 2);
        output.WriteString(ConfigurePin);
      }
      if (NowEnterPin.Length != 0) {
        output.WriteRawTag(162, 2);
        output.WriteString(NowEnterPin);
      }
      if (PinIncorrectLength.Length != 0) {
        output.WriteRawTag(170, 2);
        output.WriteString(PinIncorrectLength);
      }
      if (LastDigitNoAlarmDigit.Length != 0) {
        output.WriteRawTag(178, 2);
        output.WriteString(LastDigitNoAlarmDigit);
      }
      // Unknown fields are written after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must equal the byte count InternalWriteTo produces for the same state, since it is used to
      // size the output; each condition below matches the condition used when writing.
      int size = 0;
      if (AccessGranted.Length != 0) {
        // One byte for tags 10 to 122 (fields 1 to 15), plus ComputeStringSize, which counts the
        // varint length prefix and the UTF-8 bytes. Example: AccessGranted = "OK" adds 1 + (1 + 2)
        // = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AccessGranted);
      }
      if (AccessDenied.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AccessDenied);
      }
      if (AccessPartiallyGranted.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AccessPartiallyGranted);
      }
      if (Booked.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Booked);
      }
      if (NotBooked.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(NotBooked);
      }
      if (Identmedium.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Identmedium);
      }
      if (DoorPrimary.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DoorPrimary);
      }
      if (HasDoorSecondary) {
        // Counted whenever present, so an empty DoorSecondary adds 1 + 1 = 2 bytes, matching the
        // tag and zero length that are written.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DoorSecondary);
      }
      if (ErrorPin.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorPin);
      }
      if (ErrorAlarm.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorAlarm);
      }
      if (ErrorDefect.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorDefect);
      }
      if (ErrorBooking.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorBooking);
      }
      if (ErrorDisconnect.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorDisconnect);
      }
      if (ErrorDbDisconnect.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorDbDisconnect);
      }
      if (LockerHeadline.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LockerHeadline);
      }
      if (MenuSettings.Length != 0) {
        // Two tag bytes for fields 16 to 38, whose tags 130 to 306 lie between 128 and 16383 and
        // so need two varint bytes.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MenuSettings);
      }
      if (MenuEma.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MenuEma);
      }
      if (MenuDfg.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MenuDfg);
      }
      if (MenuView.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MenuView);
      }
      if (MenuOn.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MenuOn);
      }
      if (MenuOff.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MenuOff);
      }
      if (MenuBright.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MenuBright);
      }
      if (MenuDark.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MenuDark);
      }
      if (NotificationTimeout.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(NotificationTimeout);
      }
      if (NotificationPresentIdMedium.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(NotificationPresentIdMedium);
      }
      if (NotificationEmaActive.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(NotificationEmaActive);
      }
      if (NotificationEmaNotActive.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(NotificationEmaNotActive);
      }
      if (NotificationEmaActivationFailed.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(NotificationEmaActivationFailed);
      }
      if (NotificationDfgActive.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(NotificationDfgActive);
      }
      if (NotificationDfgNotActive.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(NotificationDfgNotActive);
      }
      if (NotificationDfgActiveUntil.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(NotificationDfgActiveUntil);
      }
      if (AutoOpen.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(AutoOpen);
      }
      if (AutoBlocked.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(AutoBlocked);
      }
      if (NoLockerOccupied.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(NoLockerOccupied);
      }
      if (ConfigurePin.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ConfigurePin);
      }
      if (NowEnterPin.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(NowEnterPin);
      }
      if (PinIncorrectLength.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(PinIncorrectLength);
      }
      if (LastDigitNoAlarmDigit.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(LastDigitNoAlarmDigit);
      }
      if (_unknownFields != null) {
        // Adds the size of the kept unknown fields, which InternalWriteTo appends at the end.
        size += _unknownFields.CalculateSize();
      }
      // Example: a message with only AccessGranted = "OK" and MenuSettings = "OK" totals 4 + (2 +
      // 1 + 2) = 9 bytes.
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PinTerminalTexts other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Copies only non-empty values, so the source overrides this message field by field, but an
      // empty value in the source can never clear a value here.
      if (other.AccessGranted.Length != 0) {
        AccessGranted = other.AccessGranted;
      }
      if (other.AccessDenied.Length != 0) {
        AccessDenied = other.AccessDenied;
      }
      if (other.AccessPartiallyGranted.Length != 0) {
        AccessPartiallyGranted = other.AccessPartiallyGranted;
      }
      if (other.Booked.Length != 0) {
        Booked = other.Booked;
      }
      if (other.NotBooked.Length != 0) {
        NotBooked = other.NotBooked;
      }
      if (other.Identmedium.Length != 0) {
        Identmedium = other.Identmedium;
      }
      if (other.DoorPrimary.Length != 0) {
        DoorPrimary = other.DoorPrimary;
      }
      // Copied whenever present in the source, even if empty, so this is the one field a merge can
      // set to the empty string.
      if (other.HasDoorSecondary) {
        DoorSecondary = other.DoorSecondary;
      }
      if (other.ErrorPin.Length != 0) {
        ErrorPin = other.ErrorPin;
      }
      if (other.ErrorAlarm.Length != 0) {
        ErrorAlarm = other.ErrorAlarm;
      }
      if (other.ErrorDefect.Length != 0) {
        ErrorDefect = other.ErrorDefect;
      }
      if (other.ErrorBooking.Length != 0) {
        ErrorBooking = other.ErrorBooking;
      }
      if (other.ErrorDisconnect.Length != 0) {
        ErrorDisconnect = other.ErrorDisconnect;
      }
      if (other.ErrorDbDisconnect.Length != 0) {
        ErrorDbDisconnect = other.ErrorDbDisconnect;
      }
      if (other.LockerHeadline.Length != 0) {
        LockerHeadline = other.LockerHeadline;
      }
      if (other.MenuSettings.Length != 0) {
        MenuSettings = other.MenuSettings;
      }
      if (other.MenuEma.Length != 0) {
        MenuEma = other.MenuEma;
      }
      if (other.MenuDfg.Length != 0) {
        MenuDfg = other.MenuDfg;
      }
      if (other.MenuView.Length != 0) {
        MenuView = other.MenuView;
      }
      if (other.MenuOn.Length != 0) {
        MenuOn = other.MenuOn;
      }
      if (other.MenuOff.Length != 0) {
        MenuOff = other.MenuOff;
      }
      if (other.MenuBright.Length != 0) {
        MenuBright = other.MenuBright;
      }
      if (other.MenuDark.Length != 0) {
        MenuDark = other.MenuDark;
      }
      if (other.NotificationTimeout.Length != 0) {
        NotificationTimeout = other.NotificationTimeout;
      }
      if (other.NotificationPresentIdMedium.Length != 0) {
        NotificationPresentIdMedium = other.NotificationPresentIdMedium;
      }
      if (other.NotificationEmaActive.Length != 0) {
        NotificationEmaActive = other.NotificationEmaActive;
      }
      if (other.NotificationEmaNotActive.Length != 0) {
        NotificationEmaNotActive = other.NotificationEmaNotActive;
      }
      if (other.NotificationEmaActivationFailed.Length != 0) {
        NotificationEmaActivationFailed = other.NotificationEmaActivationFailed;
      }
      if (other.NotificationDfgActive.Length != 0) {
        NotificationDfgActive = other.NotificationDfgActive;
      }
      if (other.NotificationDfgNotActive.Length != 0) {
        NotificationDfgNotActive = other.NotificationDfgNotActive;
      }
      if (other.NotificationDfgActiveUntil.Length != 0) {
        NotificationDfgActiveUntil = other.NotificationDfgActiveUntil;
      }
      if (other.AutoOpen.Length != 0) {
        AutoOpen = other.AutoOpen;
      }
      if (other.AutoBlocked.Length != 0) {
        AutoBlocked = other.AutoBlocked;
      }
      if (other.NoLockerOccupied.Length != 0) {
        NoLockerOccupied = other.NoLockerOccupied;
      }
      if (other.ConfigurePin.Length != 0) {
        ConfigurePin = other.ConfigurePin;
      }
      if (other.NowEnterPin.Length != 0) {
        NowEnterPin = other.NowEnterPin;
      }
      if (other.PinIncorrectLength.Length != 0) {
        PinIncorrectLength = other.PinIncorrectLength;
      }
      if (other.LastDigitNoAlarmDigit.Length != 0) {
        LastDigitNoAlarmDigit = other.LastDigitNoAlarmDigit;
      }
      // Combines the unknown fields of both messages into the set this message keeps.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads through ReadRawMessage, which drives InternalMergeFrom; fields already set here keep
      // their values unless the input carries them again.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads tags until ReadTag yields 0, which marks the end of the input or of the current
      // length limit.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag hold the wire type, and 4 is the end-group marker; no field of
      // this message is a group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      // Cases match the whole tag, not just the field number, so a known field number arriving
      // with another wire type falls to default and is kept as an unknown field rather than read
      // as a string.
      switch(tag) {
          default:
            // Stores the field, whatever its wire type, in the unknown set, and keeps the set that
            // MergeFieldFrom returns.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Each string field is assigned through its setter, so a field repeated in the input
          // keeps the last value read; an empty string on the wire leaves the field empty, the
          // same as if it were absent.
          case 10: {
            AccessGranted = input.ReadString();
            break;
          }
          case 18: {
            AccessDenied = input.ReadString();
            break;
          }
          case 26: {
            AccessPartiallyGranted = input.ReadString();
            break;
          }
          case 34: {
            Booked = input.ReadString();
            break;
          }
          case 42: {
            NotBooked = input.ReadString();
            break;
          }
          case 50: {
            Identmedium = input.ReadString();
            break;
          }
          case 58: {
            DoorPrimary = input.ReadString();
            break;
          }
          // Assigning any value read, even an empty one, marks DoorSecondary present.
          case 66: {
            DoorSecondary = input.ReadString();
            break;
          }
          case 74: {
            ErrorPin = input.ReadString();
            break;
          }
          case 82: {
            ErrorAlarm = input.ReadString();
            break;
          }
          case 90: {
            ErrorDefect = input.ReadString();
            break;
          }
          case 98: {
            ErrorBooking = input.ReadString();
            break;
          }
          case 106: {
            ErrorDisconnect = input.ReadString();
            break;
          }
          case 114: {
            ErrorDbDisconnect = input.ReadString();
            break;
          }
          case 122: {
            LockerHeadline = input.ReadString();
            break;
          }
          // 130 is the decoded value of the two-byte tag 0x82, 0x01 for field 16; ReadTag returns
          // the whole varint value, so cases above 127 use it directly.
          case 130: {
            MenuSettings = input.ReadString();
            break;
          }
          case 138: {
            MenuEma = input.ReadString();
            break;
          }
          case 146: {
            MenuDfg = input.ReadString();
            break;
          }
          case 154: {
            MenuView = input.ReadString();
            break;
          }
          case 162: {
            MenuOn = input.ReadString();
            break;
          }
          case 170: {
            MenuOff = input.ReadString();
            break;
          }
          case 178: {
            MenuBright = input.ReadString();
            break;
          }
          case 186: {
            MenuDark = input.ReadString();
            break;
          }
          case 194: {
            NotificationTimeout = input.ReadString();
            break;
          }
          case 202: {
            NotificationPresentIdMedium = input.ReadString();
            break;
          }
          case 210: {
            NotificationEmaActive = input.ReadString();
            break;
          }
          case 218: {
            NotificationEmaNotActive = input.ReadString();
            break;
          }
          case 226: {
            NotificationEmaActivationFailed = input.ReadString();
            break;
          }
          case 234: {
            NotificationDfgActive = input.ReadString();
            break;
          }
          case 242: {
            NotificationDfgNotActive = input.ReadString();
            break;
          }
          case 250: {
            NotificationDfgActiveUntil = input.ReadString();
            break;
          }
          // 258 = (32 << 3) | 2, which arrives on the wire as the bytes 130, 2.
          case 258: {
            AutoOpen = input.ReadString();
            break;
          }
          case 266: {
            AutoBlocked = input.ReadString();
            break;
          }
          case 274: {
            NoLockerOccupied = input.ReadString();
            break;
          }
          case 282: {
            ConfigurePin = input.ReadString();
            break;
          }
          case 290: {
            NowEnterPin = input.ReadString();
            break;
          }
          case 298: {
            PinIncorrectLength = input.ReadString();
            break;
          }
          // Highest known tag, 306 = (38 << 3) | 2; any tag not matched by a case goes to the
          // default branch.
          case 306: {
            LastDigitNoAlarmDigit = input.ReadString();
            break;
          }
        }
      }
    }
  }

  #endregion
}

#endregion Designer generated code
