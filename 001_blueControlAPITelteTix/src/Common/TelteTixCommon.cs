#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace blueControlAPI.WhComm.Common {

  /// <summary>
  /// Possible actuator configurations
  /// </summary>
  public enum ActuatorConfiguration {
    /// <summary>
    /// The door is closed in the normal state
    /// </summary>
    [pbr::OriginalName("ACTUATOR_CONFIGURATION_NORMALLY_OPEN")] NormallyOpen = 0,
    /// <summary>
    /// The door is open in the normal state
    /// </summary>
    [pbr::OriginalName("ACTUATOR_CONFIGURATION_NORMALLY_CLOSED")] NormallyClosed = 1,
  }

  /// <summary>
  /// Design of the component
  /// </summary>
  public enum Design {
    /// <summary>
    /// Design not specified
    /// </summary>
    [pbr::OriginalName("DESIGN_UNDEFINIERT")] Undefiniert = 0,
    /// <summary>
    /// Cylinder
    /// </summary>
    [pbr::OriginalName("DESIGN_ZYLINDER")] Zylinder = 1,
    /// <summary>
    /// Double-knob cylinder
    /// </summary>
    [pbr::OriginalName("DESIGN_DOPPELKNAUFZYLINDER")] Doppelknaufzylinder = 2,
    /// <summary>
    /// Padlock
    /// </summary>
    [pbr::OriginalName("DESIGN_VORHAENGESCHLOSS")] Vorhaengeschloss = 3,
    /// <summary>
    /// Furniture lock
    /// </summary>
    [pbr::OriginalName("DESIGN_MOEBELSCHLOSS")] Moebelschloss = 4,
    /// <summary>
    /// Fitting
    /// </summary>
    [pbr::OriginalName("DESIGN_BESCHLAG")] Beschlag = 5,
    /// <summary>
    /// Offline reader
    /// </summary>
    [pbr::OriginalName("DESIGN_OFFLINELESER")] Offlineleser = 6,
    /// <summary>
    /// Online reader
    /// </summary>
    [pbr::OriginalName("DESIGN_ONLINELESER")] Onlineleser = 7,
    /// <summary>
    /// Door manager
    /// </summary>
    [pbr::OriginalName("DESIGN_TUERMANAGER")] Tuermanager = 8,
    /// <summary>
    /// Offline reader with memory function
    /// </summary>
    [pbr::OriginalName("DESIGN_AUFBUCHLESER")] Aufbuchleser = 9,
    /// <summary>
    /// Access control device
    /// </summary>
    [pbr::OriginalName("DESIGN_ZKZ")] Zkz = 10,
    /// <summary>
    /// Access control device IO module
    /// </summary>
    [pbr::OriginalName("DESIGN_ZKZIOMODUL")] Zkziomodul = 11,
    /// <summary>
    /// Touch terminal (display)
    /// </summary>
    [pbr::OriginalName("DESIGN_TOUCHTERMINAL")] Touchterminal = 12,
  }

  /// <summary>
  /// Possible hardware types
  /// </summary>
  public enum HardwareType {
    /// <summary>
    /// HARDWARE_TYPE_Zyl01
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_Zyl01")] Zyl01 = 0,
    /// <summary>
    /// HARDWARE_TYPE_Zyl21
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_Zyl21")] Zyl21 = 1,
    /// <summary>
    /// HARDWARE_TYPE_EtbIm
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_EtbIm")] EtbIm = 2,
    /// <summary>
    /// HARDWARE_TYPE_OfflineLeser
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_OfflineLeser")] OfflineLeser = 3,
    /// <summary>
    /// HARDWARE_TYPE_Be6x
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_Be6x")] Be6X = 4,
    /// <summary>
    /// HARDWARE_TYPE_Be80
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_Be80")] Be80 = 5,
    /// <summary>
    /// HARDWARE_TYPE_EtbIr
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_EtbIr")] EtbIr = 6,
    /// <summary>
    /// HARDWARE_TYPE_Steuereinheit
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_Steuereinheit")] Steuereinheit = 9,
    [pbr::OriginalName("HARDWARE_TYPE_Steuereinheit", PreferredAlias = false)] ControlUnit = 9,
    /// <summary>
    /// HARDWARE_TYPE_TT35
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_TT35")] Tt35 = 10,
    /// <summary>
    /// HARDWARE_TYPE_EtbMotoreinheit
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_EtbMotoreinheit")] EtbMotoreinheit = 11,
    [pbr::OriginalName("HARDWARE_TYPE_EtbMotoreinheit", PreferredAlias = false)] MotorUnit = 11,
    /// <summary>
    /// HARDWARE_TYPE_OfflineLeserSr
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_OfflineLeserSr")] OfflineLeserSr = 12,
    /// <summary>
    /// HARDWARE_TYPE_ZKZ
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_ZKZ")] Zkz = 64,
    /// <summary>
    /// HARDWARE_TYPE_TAP
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_TAP")] Tap = 65,
    /// <summary>
    /// HARDWARE_TYPE_OnlineLeser
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_OnlineLeser")] OnlineLeser = 66,
    /// <summary>
    /// HARDWARE_TYPE_TapSr
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_TapSr")] TapSr = 67,
    /// <summary>
    /// HARDWARE_TYPE_OnlineLeserSr
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_OnlineLeserSr")] OnlineLeserSr = 68,
    /// <summary>
    /// HARDWARE_TYPE_ProgAdapterV0V1
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_ProgAdapterV0V1")] ProgAdapterV0V1 = 128,
    /// <summary>
    /// HARDWARE_TYPE_BxpRfFrontend
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_BxpRfFrontend")] BxpRfFrontend = 129,
    /// <summary>
    /// HARDWARE_TYPE_BxpLinuxTx28
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_BxpLinuxTx28")] BxpLinuxTx28 = 130,
    /// <summary>
    /// HARDWARE_TYPE_ProgAdapterV3V4
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_ProgAdapterV3V4")] ProgAdapterV3V4 = 131,
    /// <summary>
    /// HARDWARE_TYPE_BxpLinuxTxmp
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_BxpLinuxTxmp")] BxpLinuxTxmp = 132,
    /// <summary>
    /// HARDWARE_TYPE_BxpLinuxTxmpYocto5
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_BxpLinuxTxmpYocto5")] BxpLinuxTxmpYocto5 = 133,
    /// <summary>
    /// HARDWARE_TYPE_BEA
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_BEA")] Bea = 144,
    /// <summary>
    /// HARDWARE_TYPE_BsBxpLinuxTx28
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_BsBxpLinuxTx28")] BsBxpLinuxTx28 = 224,
    /// <summary>
    /// HARDWARE_TYPE_BsBxpLinuxTxmp
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_BsBxpLinuxTxmp")] BsBxpLinuxTxmp = 225,
    /// <summary>
    /// HARDWARE_TYPE_BsBxpLinuxTxmpYocto5
    /// </summary>
    [pbr::OriginalName("HARDWARE_TYPE_BsBxpLinuxTxmpYocto5")] BsBxpLinuxTxmpYocto5 = 226,
    [pbr::OriginalName("HARDWARE_TYPE_M8")] M8 = 227,
    [pbr::OriginalName("HARDWARE_TYPE_M3M4")] M3M4 = 228,
    [pbr::OriginalName("HARDWARE_TYPE_M3M4V2")] M3M4V2 = 229,
  }

  /// <summary>
  /// Battery status according to NF2 specification
  /// </summary>
  public enum BatteryStatus {
    /// <summary>
    /// State without restrictions (code 0000)
    /// </summary>
    [pbr::OriginalName("BATTERY_STATUS_OK")] Ok = 0,
    /// <summary>
    /// Time needs to be updated - cannot open using the key (code 1000)
    /// </summary>
    [pbr::OriginalName("BATTERY_STATUS_TIME_INVALID")] TimeInvalid = 1,
    [pbr::OriginalName("BATTERY_STATUS_TIME_INVALID", PreferredAlias = false)] BatteryStatusClockTimeInvalid = 1,
    /// <summary>
    /// State only with battery management inactive (code 2000)
    /// </summary>
    [pbr::OriginalName("BATTERY_STATUS_BATTERY_MANAGEMENT_INACTIVE")] BatteryManagementInactive = 2,
  }

  /// <summary>
  /// Battery status according to VdS specification
  /// </summary>
  public enum BatteryStatusVn {
    /// <summary>
    /// State without restrictions
    /// </summary>
    [pbr::OriginalName("BATTERY_STATUS_VN_OK")] Ok = 0,
    /// <summary>
    /// Cylinder is in the passive state, e.g. too long a period of time has elapsed or due to too high/too low temperatures; (if present) summary error message for detailed information
    /// </summary>
    [pbr::OriginalName("BATTERY_STATUS_VN_CYLINDER_PASSIVE")] CylinderPassive = 1,
    /// <summary>
    /// Capacity status could not be determined
    /// </summary>
    [pbr::OriginalName("BATTERY_STATUS_VN_CAPACITY_COULD_NOT_BE_DETERMINED")] CapacityCouldNotBeDetermined = 2,
    [pbr::OriginalName("BATTERY_STATUS_VN_CAPACITY_COULD_NOT_BE_DETERMINED", PreferredAlias = false)] BatteryCapacityNotDetermined = 2,
    [pbr::OriginalName("BATTERY_STATUS_VN_FULL_CHARGED_NEW_BATTERY")] FullChargedNewBattery = 3,
  }

  /// <summary>
  /// Transponder design defines the application and the permissions
  /// </summary>
  public enum TransponderDesign {
    /// <summary>
    /// Undefined
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_DESIGN_UNDEFINED")] Undefined = 0,
    /// <summary>
    /// User key
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_DESIGN_NUTZERSCHLUESSEL")] Nutzerschluessel = 1,
    /// <summary>
    /// Card
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_DESIGN_KARTE")] Karte = 2,
    /// <summary>
    /// Pendant
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_DESIGN_ANHAENGER")] Anhaenger = 3,
    /// <summary>
    /// Programming card
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_DESIGN_PROGRAMMIERKARTE")] Programmierkarte = 4,
    /// <summary>
    /// Backup card
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_DESIGN_SICHERUNGSKARTE")] Sicherungskarte = 5,
    /// <summary>
    /// Activation card
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_DESIGN_AKTIVIERUNGSKARTE")] Aktivierungskarte = 6,
    /// <summary>
    /// Hotel card
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_DESIGN_HOTELKARTE")] Hotelkarte = 7,
    /// <summary>
    /// HSE combi-key
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_DESIGN_HSEKOMBISCHLUESSEL")] Hsekombischluessel = 8,
    /// <summary>
    /// Active key
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_DESIGN_AKTIVERSCHLUESSEL")] Aktiverschluessel = 9,
    /// <summary>
    /// Bracelet
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_DESIGN_ARMBAND")] Armband = 10,
    /// <summary>
    /// Programming adapter
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_DESIGN_PROGRAMMIERADAPTER")] Programmieradapter = 11,
    /// <summary>
    /// Control key
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_DESIGN_KONTROLLSCHLUESSEL")] Kontrollschluessel = 12,
    /// <summary>
    /// Third-party identification medium
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_DESIGN_FREMDIDENTMEDIUM")] Fremdidentmedium = 13,
    /// <summary>
    /// Digital identification medium
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_DESIGN_DIGITALESIDENTMEDIUM")] Digitalesidentmedium = 14,
  }

  /// <summary>
  /// AktorMatrixBerechtigung
  /// </summary>
  public enum AktorMatrixBerechtigung {
    /// <summary>
    /// Not authorised
    /// </summary>
    [pbr::OriginalName("AKTOR_MATRIX_BERECHTIGUNG_NichtBerechtigt")] NichtBerechtigt = 0,
    [pbr::OriginalName("AKTOR_MATRIX_BERECHTIGUNG_NichtBerechtigt", PreferredAlias = false)] KeineBerechtigung = 0,
    /// <summary>
    /// Authorised with reference to time profile group 1
    /// </summary>
    [pbr::OriginalName("AKTOR_MATRIX_BERECHTIGUNG_BerechtigtZp1Ref")] BerechtigtZp1Ref = 1,
    [pbr::OriginalName("AKTOR_MATRIX_BERECHTIGUNG_BerechtigtZp1Ref", PreferredAlias = false)] Zeitprofil1 = 1,
    /// <summary>
    /// Authorised with reference to time profile group 2
    /// </summary>
    [pbr::OriginalName("AKTOR_MATRIX_BERECHTIGUNG_BerechtigtZp2Ref")] BerechtigtZp2Ref = 2,
    [pbr::OriginalName("AKTOR_MATRIX_BERECHTIGUNG_BerechtigtZp2Ref", PreferredAlias = false)] Zeitprofil2 = 2,
    /// <summary>
    /// Authorised with reference to time profile group 3
    /// </summary>
    [pbr::OriginalName("AKTOR_MATRIX_BERECHTIGUNG_BerechtigtZp3Ref")] BerechtigtZp3Ref = 3,
    [pbr::OriginalName("AKTOR_MATRIX_BERECHTIGUNG_BerechtigtZp3Ref", PreferredAlias = false)] Zeitprofil3 = 3,
  }

  /// <summary>
  /// Component type (device type)
  /// </summary>
  public enum ComponentType {
    /// <summary>
    /// Undefined
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_UNDEFINED")] Undefined = 0,
    /// <summary>
    /// BE00
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE00")] Be00 = 1000,
    /// <summary>
    /// BE01
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE01")] Be01 = 1010,
    /// <summary>
    /// BE02
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE02")] Be02 = 1020,
    /// <summary>
    /// BE04
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE04")] Be04 = 1040,
    /// <summary>
    /// BE04MK
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE04MK")] Be04Mk = 1041,
    /// <summary>
    /// BE05
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE05")] Be05 = 1050,
    /// <summary>
    /// BE11
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE11")] Be11 = 1110,
    /// <summary>
    /// BE12
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE12")] Be12 = 1120,
    /// <summary>
    /// BE14
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE14")] Be14 = 1140,
    /// <summary>
    /// BE14MK
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE14MK")] Be14Mk = 1141,
    /// <summary>
    /// BE15
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE15")] Be15 = 1150,
    /// <summary>
    /// BE21
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE21")] Be21 = 1210,
    /// <summary>
    /// BE22
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE22")] Be22 = 1220,
    /// <summary>
    /// BE2115
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE2115")] Be2115 = 1230,
    /// <summary>
    /// BE61
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE61")] Be61 = 1610,
    /// <summary>
    /// BE62
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE62")] Be62 = 1620,
    /// <summary>
    /// BE65
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE65")] Be65 = 1650,
    /// <summary>
    /// BE85
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE85")] Be85 = 1850,
    /// <summary>
    /// BEOFTI
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BEOFTI")] Beofti = 2000,
    /// <summary>
    /// BEOFTE
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BEOFTE")] Beofte = 2001,
    /// <summary>
    /// BEOFTISD
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BEOFTISD")] Beoftisd = 2002,
    /// <summary>
    /// BEOFTESD
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BEOFTESD")] Beoftesd = 2003,
    /// <summary>
    /// BEOFTISR
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BEOFTISR")] Beoftisr = 2004,
    /// <summary>
    /// BEOFTESR
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BEOFTESR")] Beoftesr = 2005,
    /// <summary>
    /// BEDM
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BEDM")] Bedm = 3000,
    /// <summary>
    /// BEDR
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BEDR")] Bedr = 3100,
    /// <summary>
    /// BEDS
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BEDS")] Beds = 3200,
    /// <summary>
    /// BEDRFS
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BEDRFS")] Bedrfs = 3300,
    /// <summary>
    /// BE80M41
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE80M41")] Be80M41 = 4000,
    /// <summary>
    /// BE80M42
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BE80M42")] Be80M42 = 4100,
    /// <summary>
    /// BETATI
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BETATI")] Betati = 6000,
    /// <summary>
    /// BETATE
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BETATE")] Betate = 6001,
    /// <summary>
    /// BEONZK
    /// </summary>
    [pbr::OriginalName("COMPONENT_TYPE_BEONZK")] Beonzk = 6100,
  }

  /// <summary>
  /// Transponder type
  /// </summary>
  public enum TransponderType {
    /// <summary>
    /// EV2 8k memory
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_TYPE_EV2_8K")] Ev28K = 0,
    /// <summary>
    /// EV2 16k memory
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_TYPE_EV2_16K")] Ev216K = 1,
    /// <summary>
    /// EV2 32k memory
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_TYPE_EV2_32K")] Ev232K = 2,
    /// <summary>
    /// EV3 8k memory
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_TYPE_EV3_8K")] Ev38K = 3,
    /// <summary>
    /// EV3 16k memory
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_TYPE_EV3_16K")] Ev316K = 4,
    /// <summary>
    /// EV3 32k memory
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_TYPE_EV3_32K")] Ev332K = 5,
    /// <summary>
    /// Unknown
    /// </summary>
    [pbr::OriginalName("TRANSPONDER_TYPE_UNKNOWN")] Unknown = 255,
  }

}

#endregion Designer generated code
