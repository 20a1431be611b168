using System;
using System.Collections.Immutable;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern;

#nullable enable
#pragma warning disable CS8618
#pragma warning disable CS8632
#pragma warning disable CS8625

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static partial class AppData
{
    internal static class ManufacturingDataOtp
    {

        public const ushort _StartOffset = 0;

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL15_SELFCONTAINED);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL15_SELFCONTAINED);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL15_SELFCONTAINED, AccessLevel.AL05_TOOLDEV);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL15_SELFCONTAINED, AccessLevel.AL05_TOOLDEV);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL05_TOOLDEV, AccessLevel.AL04_POLIZEI, AccessLevel.AL03_SERVICETOOL, AccessLevel.AL02_OEM_BASIC, AccessLevel.AL01_AUTOMOTIVE, AccessLevel.AL00_OPEN, AccessLevel.AL08_CUSTOM_5, AccessLevel.AL09_CUSTOM_6, AccessLevel.AL13_CUSTOM_7, AccessLevel.AL14_CUSTOM_8, AccessLevel.AL11_FACTORY);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL05_TOOLDEV, AccessLevel.AL04_POLIZEI, AccessLevel.AL03_SERVICETOOL, AccessLevel.AL02_OEM_BASIC, AccessLevel.AL01_AUTOMOTIVE, AccessLevel.AL00_OPEN, AccessLevel.AL08_CUSTOM_5, AccessLevel.AL09_CUSTOM_6, AccessLevel.AL13_CUSTOM_7, AccessLevel.AL14_CUSTOM_8, AccessLevel.AL11_FACTORY);

        /// <summary>
        ///  Motherboard serial 
        /// 
        /// serial size: u8[32]
        /// 
        /// </summary>
        public const ushort WHSeriennummer = 0;
        public const ushort WHSeriennummer_Length = 32;

        /// <summary>
        ///  hardware iteration 
        /// 
        ///  0 ... PROTOTYPE
        ///  1 ... PILOT
        ///  2 ... SERIES
        /// 
        /// size: u8; type: enum
        /// </summary>
        public const ushort HWIteration = 32;
        public const ushort HWIteration_Length = 1;

        /// <summary>
        ///  reserved 
        /// 
        /// size: u8[7]
        /// 
        /// </summary>
        public const ushort HWIterationReserve = 33;
        public const ushort HWIterationReserve_Length = 7;

        /// <summary>
        ///  Gangabweichung 
        /// 
        /// size: i16
        /// 
        /// </summary>
        public const ushort Gangabweichung = 40;
        public const ushort Gangabweichung_Length = 2;

        /// <summary>
        ///  reserve 
        /// 
        /// size: u8[6]
        /// 
        /// </summary>
        public const ushort GangabweichungReserve = 42;
        public const ushort GangabweichungReserve_Length = 6;

        /// <summary>
        ///  factory or service 
        /// 
        ///  1 ... service only
        ///  2 ... service and factory
        /// 
        /// size: u8; type: enum
        /// </summary>
        public const ushort ServiceComponent = 48;
        public const ushort ServiceComponent_Length = 1;

        /// <summary>
        ///  reserved 
        /// 
        /// size: u8[15]
        /// 
        /// </summary>
        public const ushort Reserved = 49;
        public const ushort Reserved_Length = 15;

        public const ushort _EndOffset = 64;

        public const ushort _Length = 64;


        // fixed type
        public static Array32 GetWHSeriennummerFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return Array32.FromSpan(data.Slice(WHSeriennummer - dataStartsAt, WHSeriennummer_Length));
        }

        // enum or primitive type
        public static byte GetHWIterationFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(HWIteration - dataStartsAt, HWIteration_Length), true);
        }

        // fixed type
        public static Array7 GetHWIterationReserveFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return Array7.FromSpan(data.Slice(HWIterationReserve - dataStartsAt, HWIterationReserve_Length));
        }

        // enum or primitive type
        public static short GetGangabweichungFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<short>(data.Slice(Gangabweichung - dataStartsAt, Gangabweichung_Length), false);
        }

        // fixed type
        public static Array6 GetGangabweichungReserveFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return Array6.FromSpan(data.Slice(GangabweichungReserve - dataStartsAt, GangabweichungReserve_Length));
        }

        // enum or primitive type
        public static byte GetServiceComponentFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(ServiceComponent - dataStartsAt, ServiceComponent_Length), true);
        }

        // fixed type
        public static Array15 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return Array15.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
        }


    }

    internal static class ManufacturingData
    {

        public const ushort _StartOffset = 64;

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL15_SELFCONTAINED);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL15_SELFCONTAINED);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL15_SELFCONTAINED, AccessLevel.AL05_TOOLDEV);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL15_SELFCONTAINED, AccessLevel.AL05_TOOLDEV);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL05_TOOLDEV, AccessLevel.AL04_POLIZEI, AccessLevel.AL03_SERVICETOOL, AccessLevel.AL02_OEM_BASIC, AccessLevel.AL01_AUTOMOTIVE, AccessLevel.AL00_OPEN, AccessLevel.AL08_CUSTOM_5, AccessLevel.AL09_CUSTOM_6, AccessLevel.AL13_CUSTOM_7, AccessLevel.AL14_CUSTOM_8, AccessLevel.AL11_FACTORY);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL05_TOOLDEV, AccessLevel.AL04_POLIZEI, AccessLevel.AL03_SERVICETOOL, AccessLevel.AL02_OEM_BASIC, AccessLevel.AL01_AUTOMOTIVE, AccessLevel.AL00_OPEN, AccessLevel.AL08_CUSTOM_5, AccessLevel.AL09_CUSTOM_6, AccessLevel.AL13_CUSTOM_7, AccessLevel.AL14_CUSTOM_8, AccessLevel.AL11_FACTORY);

        /// <summary>
        ///  reserved 
        /// 
        /// size: u8[292]
        /// 
        /// </summary>
        public const ushort Reserved1 = 64;
        public const ushort Reserved1_Length = 292;

        /// <summary>
        ///  Name of the lock 
        /// 
        /// size: u8[64]
        /// 
        /// </summary>
        public const ushort ProductName = 356;
        public const ushort ProductName_Length = 64;

        /// <summary>
        ///  Design class 
        /// 
        /// 0 ... SL2 / CEN1
        /// 1 ... S
        /// 2 ... M
        /// 3 ... X
        /// 4 ... Y
        /// 
        /// size: u8; type: enum
        /// </summary>
        public const ushort Design = 420;
        public const ushort Design_Length = 1;

        /// <summary>
        ///  VDS Info 
        /// 
        ///  0 ... none
        ///  1 ... DIN EN1300
        ///  2 ... VDS
        /// 
        /// size: u8; type: enum
        /// </summary>
        public const ushort VdsInfo = 421;
        public const ushort VdsInfo_Length = 1;

        /// <summary>
        ///  Ex-Info 
        /// 
        ///  0 ... non EX
        ///  1 ... EX Certified
        /// 
        /// size: u8; type: enum
        /// </summary>
        public const ushort ExplosionProtectionInfo = 422;
        public const ushort ExplosionProtectionInfo_Length = 1;

        /// <summary>
        ///  ID 
        /// 
        /// size: u32
        /// 
        /// </summary>
        public const ushort LANBENEX = 423;
        public const ushort LANBENEX_Length = 4;

        /// <summary>
        ///  This enum defines all product types in development or serial production 
        /// 
        /// size: u16; type: enum
        /// </summary>
        public const ushort DoorComponentType = 427;
        public const ushort DoorComponentType_Length = 2;

        /// <summary>
        ///  reserved 
        /// 
        /// size: u8[4]
        /// 
        /// </summary>
        public const ushort Reserved2 = 429;
        public const ushort Reserved2_Length = 4;

        /// <summary>
        ///  UTC time stamp of the time when the active FW variant boots for the last time before the current boot 
        /// 
        /// size: u8[12]
        /// 
        /// </summary>
        public const ushort Psw1TimeUtc = 433;
        public const ushort Psw1TimeUtc_Length = 12;

        /// <summary>
        ///  Three digit firmware version number describing the FW variant with which the board booted for the last time before the last power-up 
        /// 
        /// size: u8[3]
        /// 
        /// </summary>
        public const ushort Psw1Vers = 445;
        public const ushort Psw1Vers_Length = 3;

        /// <summary>
        ///  application specific identifier 
        /// 
        /// size: u8[7]
        /// 
        /// </summary>
        public const ushort AdditionalIdentifier = 448;
        public const ushort AdditionalIdentifier_Length = 7;

        /// <summary>
        ///  reserved 
        /// 
        /// size: u8[54]
        /// 
        /// </summary>
        public const ushort Reserved3 = 455;
        public const ushort Reserved3_Length = 54;

        public const ushort _EndOffset = 509;

        public const ushort _Length = 445;


        // fixed type
        public static Array292 GetReserved1From(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return Array292.FromSpan(data.Slice(Reserved1 - dataStartsAt, Reserved1_Length));
        }

        // fixed type
        public static Array64 GetProductNameFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return Array64.FromSpan(data.Slice(ProductName - dataStartsAt, ProductName_Length));
        }

        // enum or primitive type
        public static byte GetDesignFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(Design - dataStartsAt, Design_Length), true);
        }

        // enum or primitive type
        public static byte GetVdsInfoFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(VdsInfo - dataStartsAt, VdsInfo_Length), true);
        }

        // enum or primitive type
        public static byte GetExplosionProtectionInfoFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(ExplosionProtectionInfo - dataStartsAt, ExplosionProtectionInfo_Length), true);
        }

        // enum or primitive type
        public static uint GetLANBENEXFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<uint>(data.Slice(LANBENEX - dataStartsAt, LANBENEX_Length), true);
        }

        // enum or primitive type
        public static ushort GetDoorComponentTypeFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<ushort>(data.Slice(DoorComponentType - dataStartsAt, DoorComponentType_Length), true);
        }

        // fixed type
        public static Array4 GetReserved2From(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return Array4.FromSpan(data.Slice(Reserved2 - dataStartsAt, Reserved2_Length));
        }

        // fixed type
        public static Array12 GetPsw1TimeUtcFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return Array12.FromSpan(data.Slice(Psw1TimeUtc - dataStartsAt, Psw1TimeUtc_Length));
        }

        // fixed type
        public static Array3 GetPsw1VersFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return Array3.FromSpan(data.Slice(Psw1Vers - dataStartsAt, Psw1Vers_Length));
        }

        // fixed type
        public static Array7 GetAdditionalIdentifierFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return Array7.FromSpan(data.Slice(AdditionalIdentifier - dataStartsAt, AdditionalIdentifier_Length));
        }

        // fixed type
        public static Array54 GetReserved3From(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return Array54.FromSpan(data.Slice(Reserved3 - dataStartsAt, Reserved3_Length));
        }


    }

    internal static class AppConfig
    {

        public const ushort _StartOffset = 509;

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL15_SELFCONTAINED);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL15_SELFCONTAINED);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL15_SELFCONTAINED, AccessLevel.AL05_TOOLDEV);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL15_SELFCONTAINED, AccessLevel.AL05_TOOLDEV);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL05_TOOLDEV, AccessLevel.AL04_POLIZEI, AccessLevel.AL03_SERVICETOOL, AccessLevel.AL02_OEM_BASIC, AccessLevel.AL01_AUTOMOTIVE, AccessLevel.AL00_OPEN, AccessLevel.AL08_CUSTOM_5, AccessLevel.AL09_CUSTOM_6, AccessLevel.AL13_CUSTOM_7, AccessLevel.AL14_CUSTOM_8, AccessLevel.AL11_FACTORY);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL05_TOOLDEV, AccessLevel.AL04_POLIZEI, AccessLevel.AL03_SERVICETOOL, AccessLevel.AL02_OEM_BASIC, AccessLevel.AL01_AUTOMOTIVE, AccessLevel.AL00_OPEN, AccessLevel.AL08_CUSTOM_5, AccessLevel.AL09_CUSTOM_6, AccessLevel.AL13_CUSTOM_7, AccessLevel.AL14_CUSTOM_8, AccessLevel.AL11_FACTORY);

        /// <summary>
        ///  NumberOfActuators 
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort NumberOfActuators = 509;
        public const ushort NumberOfActuators_Length = 1;

        /// <summary>
        ///  false ... do not use acoustic signaling on actuators 
        ///  true  ... use acoustic signaling on actuators
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort AcousticSignaling = 510;
        public const ushort AcousticSignaling_Length = 1;

        /// <summary>
        ///  false ... do not use optical signaling on actuators 
        ///  true  ... use optical signaling on actuators 
        ///  note: optical signaling is always deactivated during battery test
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort OpticalSignaling = 511;
        public const ushort OpticalSignaling_Length = 1;

        /// <summary>
        ///  false ... do not use control unit 
        ///  true  ... use control unit
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort ControlUnitUsage = 512;
        public const ushort ControlUnitUsage_Length = 1;

        /// <summary>
        ///  false ... do not use   
        ///  true  ... use 
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort PINTerminalUsage = 513;
        public const ushort PINTerminalUsage_Length = 1;

        /// <summary>
        ///  false ... emergency opening is not activated   
        ///  true  ... emergency opening is activated
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort EmaAttached = 514;
        public const ushort EmaAttached_Length = 1;

        /// <summary>
        ///  false ... do not use
        ///  true  ... use
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort RelayBoxesUsage = 515;
        public const ushort RelayBoxesUsage_Length = 1;

        /// <summary>
        ///  false ... do not use
        ///  true  ... use
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort PermanentUnlocking = 516;
        public const ushort PermanentUnlocking_Length = 1;

        /// <summary>
        ///  0 ... off
        ///  1 ... on
        /// 
        /// size: u8; type: enum
        /// </summary>
        public const ushort PresenceAuthorisation = 517;
        public const ushort PresenceAuthorisation_Length = 1;

        /// <summary>
        ///  false ... do not use   
        ///  true  ... use 
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort FreeChoiceOfLocker = 518;
        public const ushort FreeChoiceOfLocker_Length = 1;

        /// <summary>
        ///  false ... not available   
        ///  true  ... available 
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort DoorStateDetection = 519;
        public const ushort DoorStateDetection_Length = 1;

        /// <summary>
        ///  false ... not available   
        ///  true  ... available 
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort WirelessNetworking = 520;
        public const ushort WirelessNetworking_Length = 1;

        /// <summary>
        ///  false ... not available   
        ///  true  ... available 
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort BatteryManagement = 521;
        public const ushort BatteryManagement_Length = 1;

        /// <summary>
        ///  false ... not available   
        ///  true  ... available 
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort PassiveCylinder = 522;
        public const ushort PassiveCylinder_Length = 1;

        /// <summary>
        ///  reserve 1,  default: unset
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort Reserve1 = 523;
        public const ushort Reserve1_Length = 1;

        /// <summary>
        ///  reserved 
        /// 
        /// size: u8[62]
        /// 
        /// </summary>
        public const ushort Reserved = 524;
        public const ushort Reserved_Length = 62;

        public const ushort _EndOffset = 586;

        public const ushort _Length = 77;


        // enum or primitive type
        public static byte GetNumberOfActuatorsFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(NumberOfActuators - dataStartsAt, NumberOfActuators_Length), true);
        }

        // enum or primitive type
        public static byte GetAcousticSignalingFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(AcousticSignaling - dataStartsAt, AcousticSignaling_Length), true);
        }

        // enum or primitive type
        public static byte GetOpticalSignalingFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(OpticalSignaling - dataStartsAt, OpticalSignaling_Length), true);
        }

        // enum or primitive type
        public static byte GetControlUnitUsageFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(ControlUnitUsage - dataStartsAt, ControlUnitUsage_Length), true);
        }

        // enum or primitive type
        public static byte GetPINTerminalUsageFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(PINTerminalUsage - dataStartsAt, PINTerminalUsage_Length), true);
        }

        // enum or primitive type
        public static byte GetEmaAttachedFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(EmaAttached - dataStartsAt, EmaAttached_Length), true);
        }

        // enum or primitive type
        public static byte GetRelayBoxesUsageFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(RelayBoxesUsage - dataStartsAt, RelayBoxesUsage_Length), true);
        }

        // enum or primitive type
        public static byte GetPermanentUnlockingFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(PermanentUnlocking - dataStartsAt, PermanentUnlocking_Length), true);
        }

        // enum or primitive type
        public static byte GetPresenceAuthorisationFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(PresenceAuthorisation - dataStartsAt, PresenceAuthorisation_Length), true);
        }

        // enum or primitive type
        public static byte GetFreeChoiceOfLockerFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(FreeChoiceOfLocker - dataStartsAt, FreeChoiceOfLocker_Length), true);
        }

        // enum or primitive type
        public static byte GetDoorStateDetectionFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(DoorStateDetection - dataStartsAt, DoorStateDetection_Length), true);
        }

        // enum or primitive type
        public static byte GetWirelessNetworkingFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(WirelessNetworking - dataStartsAt, WirelessNetworking_Length), true);
        }

        // enum or primitive type
        public static byte GetBatteryManagementFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(BatteryManagement - dataStartsAt, BatteryManagement_Length), true);
        }

        // enum or primitive type
        public static byte GetPassiveCylinderFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(PassiveCylinder - dataStartsAt, PassiveCylinder_Length), true);
        }

        // enum or primitive type
        public static byte GetReserve1From(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(Reserve1 - dataStartsAt, Reserve1_Length), true);
        }

        // fixed type
        public static Array62 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return Array62.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
        }


    }

    internal static partial class AppFunctionConfig
    {

        public const ushort _StartOffset = 586;

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL15_SELFCONTAINED);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL15_SELFCONTAINED);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL15_SELFCONTAINED, AccessLevel.AL05_TOOLDEV);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL15_SELFCONTAINED, AccessLevel.AL05_TOOLDEV);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL05_TOOLDEV, AccessLevel.AL04_POLIZEI, AccessLevel.AL03_SERVICETOOL, AccessLevel.AL02_OEM_BASIC, AccessLevel.AL01_AUTOMOTIVE, AccessLevel.AL00_OPEN, AccessLevel.AL08_CUSTOM_5, AccessLevel.AL09_CUSTOM_6, AccessLevel.AL13_CUSTOM_7, AccessLevel.AL14_CUSTOM_8, AccessLevel.AL11_FACTORY);

        public  static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW =  ImmutableHashSet.Create<AccessLevel>(AccessLevel.AL05_TOOLDEV, AccessLevel.AL04_POLIZEI, AccessLevel.AL03_SERVICETOOL, AccessLevel.AL02_OEM_BASIC, AccessLevel.AL01_AUTOMOTIVE, AccessLevel.AL00_OPEN, AccessLevel.AL08_CUSTOM_5, AccessLevel.AL09_CUSTOM_6, AccessLevel.AL13_CUSTOM_7, AccessLevel.AL14_CUSTOM_8, AccessLevel.AL11_FACTORY);

        /// <summary>
        ///  If set, no time validity is checked for programming keys.
        ///    
        ///    false ... check validity 
        ///    true  ... ignore validity
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort IgnoreValidUntil = 586;
        public const ushort IgnoreValidUntil_Length = 1;

        /// <summary>
        ///  If set, no version control is done for access, regardless of the actual configuration.
        ///    
        ///    false ... automatic version control 
        ///    true  ... disable version control
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort SupportAccessWithVersionControl = 587;
        public const ushort SupportAccessWithVersionControl_Length = 1;

        /// <summary>
        ///  Depends on configuration time unit
        /// 
        /// size: u16
        /// 
        /// </summary>
        public const ushort UnlockTime1 = 588;
        public const ushort UnlockTime1_Length = 2;

        /// <summary>
        ///  If set, the programming key defines how long the actuators are to be supplied with voltage when a key to unlock the part is presented. When unset the parameter unlockTime is used.
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort UseKeyUnlockTime = 590;
        public const ushort UseKeyUnlockTime_Length = 1;

        /// <summary>
        ///  If set, automated tests are activated.
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort AutomatedTestsPossible = 591;
        public const ushort AutomatedTestsPossible_Length = 1;

        /// <summary>
        ///  Internal flag for advanced switch case decision. (AC05690)
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort Reserve2 = 592;
        public const ushort Reserve2_Length = 1;

        /// <summary>
        ///  0: no output, 1..n: nr in text list or 255 for no text
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort ShowNoteText = 593;
        public const ushort ShowNoteText_Length = 1;

        /// <summary>
        ///  time sync setting, in minutes
        /// 
        /// size: i16
        /// 
        /// </summary>
        public const ushort TimeZoneOffset = 642;
        public const ushort TimeZoneOffset_Length = 2;

        /// <summary>
        ///  seconds
        /// 
        /// size: u32
        /// 
        /// </summary>
        public const ushort SetTimeActivationTimeout = 644;
        public const ushort SetTimeActivationTimeout_Length = 4;

        /// <summary>
        ///  0...setTime and activationTime are updated automatically after PA-PWR-ON
        ///  1...setTime and activationTime are not updated automatically
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort DeactivateTemporarySetTimeInPoweradapterMode = 684;
        public const ushort DeactivateTemporarySetTimeInPoweradapterMode_Length = 1;

        /// <summary>
        ///  comm-event-frequency during the analog actuator test, in ms
        /// 
        /// size: u16
        /// 
        /// </summary>
        public const ushort BatteryTestTkEventFrequency = 685;
        public const ushort BatteryTestTkEventFrequency_Length = 2;

        /// <summary>
        ///  Dead time in milliseconds that the ECU remains in an invalid state if a key is not authorized to unlock the part.
        /// 
        /// size: u16
        /// 
        /// </summary>
        public const ushort KeyNotAuthorizedDeadTimeInMs = 711;
        public const ushort KeyNotAuthorizedDeadTimeInMs_Length = 2;

        /// <summary>
        ///  0...A communication error leads to unlocking
        ///  1...A communication error does not lead to unlocking
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort NoUnlockOnTkEventErrorAtPoweradapter = 713;
        public const ushort NoUnlockOnTkEventErrorAtPoweradapter_Length = 1;

        /// <summary>
        ///  Depends on configuration time unit
        /// 
        /// size: u16
        /// 
        /// </summary>
        public const ushort UnlockTime2 = 714;
        public const ushort UnlockTime2_Length = 2;

        /// <summary>
        ///  time deviation 
        /// 
        ///  unit: seconds
        /// 
        /// size: i16
        /// 
        /// </summary>
        public const ushort Gangabweichung2 = 716;
        public const ushort Gangabweichung2_Length = 2;

        /// <summary>
        ///  The number indicates how often the 
        ///  ISO 14443 A/B-4 protocol should be performed.
        ///  As long as the number of errors is smaller than  
        ///  the value of this variable, the ISO 14443 A/B-4
        ///  protocol is performed again.
        ///  This is only an additional safety feature which
        ///  cannot move the lock from closed to open. If the
        ///  value is set to zero, an error cannot influence the
        ///  test result.
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort Iso14443P4MaxRetryCount = 718;
        public const ushort Iso14443P4MaxRetryCount_Length = 1;

        /// <summary>
        ///  Reserve, initialized with 0
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort Reserve3 = 719;
        public const ushort Reserve3_Length = 1;

        /// <summary>
        ///  0...OTA Connector battery status is checked for programming
        ///  1...OTA Connector battery status is not checked for programming
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort DeactivateBatteryStatusCheckForProgramming = 720;
        public const ushort DeactivateBatteryStatusCheckForProgramming_Length = 1;

        /// <summary>
        ///  0...the serial interface is active
        ///  1...the serial interface is deactivated
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort DeactivateSerialInterface = 721;
        public const ushort DeactivateSerialInterface_Length = 1;

        /// <summary>
        ///  Reserve, initialized with 0
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort Reserve4 = 722;
        public const ushort Reserve4_Length = 1;

        /// <summary>
        ///  Reserve, initialized with 0
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort Reserve5 = 723;
        public const ushort Reserve5_Length = 1;

        /// <summary>
        ///  0...Firmware update authorization when the 
        ///  change authorization command is set to a
        ///  higher access level than AL15 (service)
        /// 
        ///  1...Firmware update authorization when the
        ///  change authorization command is set to a
        ///  higher access level than AL15 (service) is
        ///  not allowed; the firmware update authorization
        ///  in flash is set to AL15 if a higher level
        ///  is configured
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort FwUpdateAuthorizationWithAccessLevelServiceNotAllowed = 724;
        public const ushort FwUpdateAuthorizationWithAccessLevelServiceNotAllowed_Length = 1;

        /// <summary>
        ///  0...Firmware update to an older version 
        ///  than the currently existing one
        ///  leads to an error
        /// 
        ///  1...Firmware update to an older version 
        ///  than the currently existing one
        ///  is allowed
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort FwUpdateToOlderVersionAllowed = 725;
        public const ushort FwUpdateToOlderVersionAllowed_Length = 1;

        /// <summary>
        ///  0...Poweradapter mode invalidates key validity 
        ///  times (access is not allowed)
        /// 
        ///  1...Poweradapter mode validates key validity
        ///  times (access is allowed)
        /// 
        /// size: u8
        /// 
        /// </summary>
        public const ushort PowerAdapterInvalidTimeIgnoreValidity = 726;
        public const ushort PowerAdapterInvalidTimeIgnoreValidity_Length = 1;

        /// <summary>
        ///  Reserved 
        /// 
        /// size: u8[55]
        /// 
        /// </summary>
        public const ushort Reserved = 762;
        public const ushort Reserved_Length = 55;

        public const ushort _EndOffset = 817;

        public const ushort _Length = 231;


        // enum or primitive type
        public static byte GetIgnoreValidUntilFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(IgnoreValidUntil - dataStartsAt, IgnoreValidUntil_Length), true);
        }

        // enum or primitive type
        public static byte GetSupportAccessWithVersionControlFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(SupportAccessWithVersionControl - dataStartsAt, SupportAccessWithVersionControl_Length), true);
        }

        // enum or primitive type
        public static ushort GetUnlockTime1From(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<ushort>(data.Slice(UnlockTime1 - dataStartsAt, UnlockTime1_Length), true);
        }

        // enum or primitive type
        public static byte GetUseKeyUnlockTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(UseKeyUnlockTime - dataStartsAt, UseKeyUnlockTime_Length), true);
        }

        // enum or primitive type
        public static byte GetAutomatedTestsPossibleFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(AutomatedTestsPossible - dataStartsAt, AutomatedTestsPossible_Length), true);
        }

        // enum or primitive type
        public static byte GetReserve2From(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(Reserve2 - dataStartsAt, Reserve2_Length), true);
        }

        // enum or primitive type
        public static byte GetShowNoteTextFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(ShowNoteText - dataStartsAt, ShowNoteText_Length), true);
        }

        // enum or primitive type
        public static short GetTimeZoneOffsetFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<short>(data.Slice(TimeZoneOffset - dataStartsAt, TimeZoneOffset_Length), false);
        }

        // enum or primitive type
        public static uint GetSetTimeActivationTimeoutFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<uint>(data.Slice(SetTimeActivationTimeout - dataStartsAt, SetTimeActivationTimeout_Length), true);
        }

        // enum or primitive type
        public static byte GetDeactivateTemporarySetTimeInPoweradapterModeFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(DeactivateTemporarySetTimeInPoweradapterMode - dataStartsAt, DeactivateTemporarySetTimeInPoweradapterMode_Length), true);
        }

        // enum or primitive type
        public static ushort GetBatteryTestTkEventFrequencyFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<ushort>(data.Slice(BatteryTestTkEventFrequency - dataStartsAt, BatteryTestTkEventFrequency_Length), true);
        }

        // enum or primitive type
        public static ushort GetKeyNotAuthorizedDeadTimeInMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<ushort>(data.Slice(KeyNotAuthorizedDeadTimeInMs - dataStartsAt, KeyNotAuthorizedDeadTimeInMs_Length), true);
        }

        // enum or primitive type
        public static byte GetNoUnlockOnTkEventErrorAtPoweradapterFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(NoUnlockOnTkEventErrorAtPoweradapter - dataStartsAt, NoUnlockOnTkEventErrorAtPoweradapter_Length), true);
        }

        // enum or primitive type
        public static ushort GetUnlockTime2From(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<ushort>(data.Slice(UnlockTime2 - dataStartsAt, UnlockTime2_Length), true);
        }

        // enum or primitive type
        public static short GetGangabweichung2From(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<short>(data.Slice(Gangabweichung2 - dataStartsAt, Gangabweichung2_Length), false);
        }

        // enum or primitive type
        public static byte GetIso14443P4MaxRetryCountFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(Iso14443P4MaxRetryCount - dataStartsAt, Iso14443P4MaxRetryCount_Length), true);
        }

        // enum or primitive type
        public static byte GetReserve3From(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(Reserve3 - dataStartsAt, Reserve3_Length), true);
        }

        // enum or primitive type
        public static byte GetDeactivateBatteryStatusCheckForProgrammingFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(DeactivateBatteryStatusCheckForProgramming - dataStartsAt, DeactivateBatteryStatusCheckForProgramming_Length), true);
        }

        // enum or primitive type
        public static byte GetDeactivateSerialInterfaceFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(DeactivateSerialInterface - dataStartsAt, DeactivateSerialInterface_Length), true);
        }

        // enum or primitive type
        public static byte GetReserve4From(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(Reserve4 - dataStartsAt, Reserve4_Length), true);
        }

        // enum or primitive type
        public static byte GetReserve5From(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(Reserve5 - dataStartsAt, Reserve5_Length), true);
        }

        // enum or primitive type
        public static byte GetFwUpdateAuthorizationWithAccessLevelServiceNotAllowedFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(FwUpdateAuthorizationWithAccessLevelServiceNotAllowed - dataStartsAt, FwUpdateAuthorizationWithAccessLevelServiceNotAllowed_Length), true);
        }

        // enum or primitive type
        public static byte GetFwUpdateToOlderVersionAllowedFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(FwUpdateToOlderVersionAllowed - dataStartsAt, FwUpdateToOlderVersionAllowed_Length), true);
        }

        // enum or primitive type
        public static byte GetPowerAdapterInvalidTimeIgnoreValidityFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice(PowerAdapterInvalidTimeIgnoreValidity - dataStartsAt, PowerAdapterInvalidTimeIgnoreValidity_Length), true);
        }

        // fixed type
        public static Array55 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        {
            return Array55.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
        }

        internal static partial class PermanentUnlockingConfig
        {

            public const ushort _StartOffset = 594;

            /// <summary>
            ///  0x01==auto unlock after defined time  , 0x02==auto unlock after defined time; ; 0x03==descending triple point, 0x04==ascending triple point 
            /// 
            /// size: u8
            /// 
            /// </summary>
            public const ushort Configuration = 594;
            public const ushort Configuration_Length = 1;

            /// <summary>
            ///  Depends on configuration time unit
            /// 
            /// size: u16
            /// 
            /// </summary>
            public const ushort ControlTime = 595;
            public const ushort ControlTime_Length = 2;

            /// <summary>
            ///  Number of the time pattern with relative switch off time only. 
            /// 
            ///  0 .. automatic lock switch off due to the end of the time pattern ;
            ///  1 .. n .. automatic lock switch off due to the defined relative time,
            /// 
            /// size: u8
            /// 
            /// </summary>
            public const ushort TimeProfile = 597;
            public const ushort TimeProfile_Length = 1;

            /// <summary>
            ///  time in time unit
            /// 
            /// size: u16
            /// 
            /// </summary>
            public const ushort RelativeSwitchOffTime = 598;
            public const ushort RelativeSwitchOffTime_Length = 2;

            /// <summary>
            ///  absence time in min 
            /// 
            /// size: u8
            /// 
            /// </summary>
            public const ushort TransponderAbsenceTime = 600;
            public const ushort TransponderAbsenceTime_Length = 1;

            /// <summary>
            ///  follow up time in min
            /// 
            /// size: u8
            /// 
            /// </summary>
            public const ushort FollowUpTime = 601;
            public const ushort FollowUpTime_Length = 1;

            /// <summary>
            ///  Interval signaling lock switched on in permanent unlocking mode
            /// 
            /// size: u8
            /// 
            /// </summary>
            public const ushort SignalingInterval = 602;
            public const ushort SignalingInterval_Length = 1;

            /// <summary>
            ///  0=don't use 1=use
            /// 
            /// size: u8
            /// 
            /// </summary>
            public const ushort UseDfgCalendar = 603;
            public const ushort UseDfgCalendar_Length = 1;

            /// <summary>
            ///  reserved
            /// 
            /// size: u8[22]
            /// 
            /// </summary>
            public const ushort Reserved = 604;
            public const ushort Reserved_Length = 22;

            public const ushort _EndOffset = 626;

            public const ushort _Length = 32;


            // enum or primitive type
            public static byte GetConfigurationFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            {
                return StructHelper.ReadAsLittleEndian<byte>(data.Slice(Configuration - dataStartsAt, Configuration_Length), true);
            }

            // enum or primitive type
            public static ushort GetControlTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            {
                return StructHelper.ReadAsLittleEndian<ushort>(data.Slice(ControlTime - dataStartsAt, ControlTime_Length), true);
            }

            // enum or primitive type
            public static byte GetTimeProfileFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            {
                return StructHelper.ReadAsLittleEndian<byte>(data.Slice(TimeProfile - dataStartsAt, TimeProfile_Length), true);
            }

            // enum or primitive type
            public static ushort GetRelativeSwitchOffTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            {
                return StructHelper.ReadAsLittleEndian<ushort>(data.Slice(RelativeSwitchOffTime - dataStartsAt, RelativeSwitchOffTime_Length), true);
            }

            // enum or primitive type
            public static byte GetTransponderAbsenceTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            {
                return StructHelper.ReadAsLittleEndian<byte>(data.Slice(TransponderAbsenceTime - dataStartsAt, TransponderAbsenceTime_Length), true);
            }

            // enum or primitive type
            public static byte GetFollowUpTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            {
                return StructHelper.ReadAsLittleEndian<byte>(data.Slice(FollowUpTime - dataStartsAt, FollowUpTime_Length), true);
            }

            // enum or primitive type
            public static byte GetSignalingIntervalFrom(ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            {
                return StructHelper.ReadAsLittleEndian<byte>(data.Slice(SignalingInterval - dataStartsAt, SignalingInterval_Length), true);
            }

        }


    }


}
