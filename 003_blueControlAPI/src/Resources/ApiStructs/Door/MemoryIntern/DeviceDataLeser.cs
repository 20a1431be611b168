using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System.Collections.Immutable;

#pragma warning disable CS1591
namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern
{
    /// <summary>
    /// Contains structs based on: X:/x - bibliothek/bcontrol.lib.memory/NFM/BCONTROL_MEMORY/InternalDefinition/DeviceDataLeser.nfm
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class DeviceDataLeser
    {
        internal static class HardwareInfos
        {
            public const ushort _StartOffset = 0;
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.bcMemoryAccessFertigungsAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.bcMemoryAccessFertigungsAnlageW];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.bcMemoryAccessRohlingAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.bcMemoryAccessRohlingAnlageW];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.bcMemoryAccessKundenAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.bcMemoryAccessKundenAnlageW];
            public const ushort ElectronicsInfos = 0;
            public const ushort ElectronicsInfos_Length = 32;
            public const ushort Reserved = 32;
            public const ushort Reserved_Length = 132;
            public const ushort _EndOffset = 164;
            public const ushort _Length = 164; // _EndOffset - _StartOffset
            public static blueControlAPI.Resources.ApiStructs.Door.Types.Array32 GetElectronicsInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
            {
                return blueControlAPI.Resources.ApiStructs.Door.Types.Array32.FromSpan(data.Slice(0 - dataStartsAt, 32));
            }

            public static blueControlAPI.Resources.ApiStructs.Door.Types.Array132 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
            {
                return blueControlAPI.Resources.ApiStructs.Door.Types.Array132.FromSpan(data.Slice(32 - dataStartsAt, 132));
            }
        }

        internal static class ActuatorConfig
        {
            public const ushort _StartOffset = 164;
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.bcMemoryAccessFertigungsAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.bcMemoryAccessFertigungsAnlageW];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.bcMemoryAccessRohlingAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.bcMemoryAccessRohlingAnlageW];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.bcMemoryAccessKundenAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.bcMemoryAccessKundenAnlageW];
            /// <summary>
            /// Relay1 pre-switching.  Relay 1 is switched on at power on if this flag is set.    
            /// 0x00: normally dearenergized (off) 
            /// 0x01: normally magnetized (on)
            /// </summary>
            public const ushort Relay1DefinitionDefaultstate = 164;
            public const ushort Relay1DefinitionDefaultstate_Length = 1;
            /// <summary>
            /// Relay2 pre-switching.  Relay 2 is switched on at power on if this flag is set.    
            /// 0x00: normally dearenergized (off) 
            /// 0x01: normally magnetized (on)
            /// </summary>
            public const ushort Relay2DefinitionDefaultstate = 165;
            public const ushort Relay2DefinitionDefaultstate_Length = 1;
            public const ushort Reserved = 166;
            public const ushort Reserved_Length = 40;
            public const ushort _EndOffset = 206;
            public const ushort _Length = 42; // _EndOffset - _StartOffset
            public static byte GetRelay1DefinitionDefaultstateFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164)
            {
                return StructHelper.ReadAsLittleEndian<byte>(data.Slice(164 - dataStartsAt, 1));
            }

            public static byte GetRelay2DefinitionDefaultstateFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164)
            {
                return StructHelper.ReadAsLittleEndian<byte>(data.Slice(165 - dataStartsAt, 1));
            }

            public static blueControlAPI.Resources.ApiStructs.Door.Types.Array40 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164)
            {
                return blueControlAPI.Resources.ApiStructs.Door.Types.Array40.FromSpan(data.Slice(166 - dataStartsAt, 40));
            }
        }

        internal static class SignalConfig
        {
            public const ushort _StartOffset = 206;
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.bcMemoryAccessFertigungsAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.bcMemoryAccessFertigungsAnlageW];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.bcMemoryAccessRohlingAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.bcMemoryAccessRohlingAnlageW];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.bcMemoryAccessKundenAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.bcMemoryAccessKundenAnlageW];
            /// <summary>
            /// 0: LED is of generic type easy 1: LED is addressable
            /// </summary>
            public const ushort LedLocation = 206;
            public const ushort LedLocation_Length = 1;
            public const ushort Reserved = 207;
            public const ushort Reserved_Length = 15;
            public const ushort _EndOffset = 222;
            public const ushort _Length = 16; // _EndOffset - _StartOffset
            public static byte GetLedLocationFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            {
                return StructHelper.ReadAsLittleEndian<byte>(data.Slice(206 - dataStartsAt, 1));
            }

            public static blueControlAPI.Resources.ApiStructs.Door.Types.Array15 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            {
                return blueControlAPI.Resources.ApiStructs.Door.Types.Array15.FromSpan(data.Slice(207 - dataStartsAt, 15));
            }
        }

        internal static class RFConfig
        {
            public const ushort _StartOffset = 222;
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.bcMemoryAccessFertigungsAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.bcMemoryAccessFertigungsAnlageW];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.bcMemoryAccessRohlingAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.bcMemoryAccessRohlingAnlageW];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.bcMemoryAccessKundenAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.bcMemoryAccessKundenAnlageW];
            public const ushort Reserved = 251;
            public const ushort Reserved_Length = 17;
            public const ushort _EndOffset = 268;
            public const ushort _Length = 46; // _EndOffset - _StartOffset
            public static blueControlAPI.Resources.ApiStructs.Door.Types.Array17 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 222)
            {
                return blueControlAPI.Resources.ApiStructs.Door.Types.Array17.FromSpan(data.Slice(251 - dataStartsAt, 17));
            }

            internal static class Mfrc630Config
            {
                public const ushort _StartOffset = 222;
                /// <summary>
                /// Overwrites the Default Mode register for 106kBitpers UID communication
                /// </summary>
                public const ushort OverwriteDefaultRegisterValues106kBitpers = 222;
                public const ushort OverwriteDefaultRegisterValues106kBitpers_Length = 1;
                /// <summary>
                /// Overwrites the Default Driver Mode register for 106kBitpers UID communication
                /// </summary>
                public const ushort DrvModeRegister106 = 223;
                public const ushort DrvModeRegister106_Length = 1;
                /// <summary>
                /// Overwrites the Default TxAmpRegister register for 106kBitpers UID communication
                /// </summary>
                public const ushort TxAmpRegister106 = 224;
                public const ushort TxAmpRegister106_Length = 1;
                /// <summary>
                /// Overwrites the Default TxCon register for 106kBitpers UID communication
                /// </summary>
                public const ushort TxConRegister106 = 225;
                public const ushort TxConRegister106_Length = 1;
                /// <summary>
                /// Overwrites the Default Tx I register for 106kBitpers UID communication
                /// </summary>
                public const ushort TxIRegister106 = 226;
                public const ushort TxIRegister106_Length = 1;
                /// <summary>
                /// Overwrites the Default Tx Crc Preset register for 106kBitpers UID communication
                /// </summary>
                public const ushort TxCrcPresetRegister106 = 227;
                public const ushort TxCrcPresetRegister106_Length = 1;
                /// <summary>
                /// Overwrites the Default Rx Crc Preset register for 106kBitpers UID communication
                /// </summary>
                public const ushort RxCrcPresetRegister106 = 228;
                public const ushort RxCrcPresetRegister106_Length = 1;
                /// <summary>
                /// Overwrites the Default Tx Data Num register for 106kBitpers UID communication
                /// </summary>
                public const ushort TxDataNumRegister106 = 229;
                public const ushort TxDataNumRegister106_Length = 1;
                /// <summary>
                /// Overwrites the Default Tx Data Module Width register for 106kBitpers UID communication
                /// </summary>
                public const ushort TxDataModWidthRegister106 = 230;
                public const ushort TxDataModWidthRegister106_Length = 1;
                /// <summary>
                /// Overwrites the Default Tx Symbol Burst Length register for 106kBitpers UID communication
                /// </summary>
                public const ushort TxSym10BurstLenRegister106 = 231;
                public const ushort TxSym10BurstLenRegister106_Length = 1;
                /// <summary>
                /// Overwrites the Default Tx Wait Ctrl register for 106kBitpers UID communication
                /// </summary>
                public const ushort TxWaitCtrlRegister106 = 232;
                public const ushort TxWaitCtrlRegister106_Length = 1;
                /// <summary>
                /// Overwrites the Default Frame Con register for 106kBitpers UID communication
                /// </summary>
                public const ushort FrameConRegister106 = 233;
                public const ushort FrameConRegister106_Length = 1;
                /// <summary>
                /// Overwrites the Default Rx Ctrl register for 106kBitpers UID communication
                /// </summary>
                public const ushort RxCtrlRegister106 = 234;
                public const ushort RxCtrlRegister106_Length = 1;
                /// <summary>
                /// Overwrites the Default Rx Threshold register for 106kBitpers UID communication
                /// </summary>
                public const ushort RxThresholdRegister106 = 235;
                public const ushort RxThresholdRegister106_Length = 1;
                /// <summary>
                /// Overwrites the Default RCV register for 106kBitpers UID communication
                /// </summary>
                public const ushort RcvRegister106 = 236;
                public const ushort RcvRegister106_Length = 1;
                /// <summary>
                /// Overwrites the Default Rx Ana register for 106kBitpers UID communication
                /// </summary>
                public const ushort RxAnaRegister106 = 237;
                public const ushort RxAnaRegister106_Length = 1;
                /// <summary>
                /// Overwrites the Default Sigout register for 106kBitpers UID communication
                /// </summary>
                public const ushort SigoutRegister = 238;
                public const ushort SigoutRegister_Length = 1;
                /// <summary>
                /// Overwrites the Default Enablea Aux rergister for 106kBitpers UID communication
                /// </summary>
                public const ushort EnableAux = 239;
                public const ushort EnableAux_Length = 1;
                /// <summary>
                /// Overwrites the Default Aux register for 106kBitpers UID communication
                /// </summary>
                public const ushort AuxRegister = 240;
                public const ushort AuxRegister_Length = 1;
                public const ushort Reserved = 241;
                public const ushort Reserved_Length = 10;
                public const ushort _EndOffset = 251;
                public const ushort _Length = 29; // _EndOffset - _StartOffset
                public static byte GetOverwriteDefaultRegisterValues106kBitpersFrom(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(222 - dataStartsAt, 1));
                }

                public static byte GetDrvModeRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(223 - dataStartsAt, 1));
                }

                public static byte GetTxAmpRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(224 - dataStartsAt, 1));
                }

                public static byte GetTxConRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(225 - dataStartsAt, 1));
                }

                public static byte GetTxIRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(226 - dataStartsAt, 1));
                }

                public static byte GetTxCrcPresetRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(227 - dataStartsAt, 1));
                }

                public static byte GetRxCrcPresetRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(228 - dataStartsAt, 1));
                }

                public static byte GetTxDataNumRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(229 - dataStartsAt, 1));
                }

                public static byte GetTxDataModWidthRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(230 - dataStartsAt, 1));
                }

                public static byte GetTxSym10BurstLenRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(231 - dataStartsAt, 1));
                }

                public static byte GetTxWaitCtrlRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(232 - dataStartsAt, 1));
                }

                public static byte GetFrameConRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(233 - dataStartsAt, 1));
                }

                public static byte GetRxCtrlRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(234 - dataStartsAt, 1));
                }

                public static byte GetRxThresholdRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(235 - dataStartsAt, 1));
                }

                public static byte GetRcvRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(236 - dataStartsAt, 1));
                }

                public static byte GetRxAnaRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(237 - dataStartsAt, 1));
                }

                public static byte GetSigoutRegisterFrom(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(238 - dataStartsAt, 1));
                }

                public static byte GetEnableAuxFrom(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(239 - dataStartsAt, 1));
                }

                public static byte GetAuxRegisterFrom(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return StructHelper.ReadAsLittleEndian<byte>(data.Slice(240 - dataStartsAt, 1));
                }

                public static blueControlAPI.Resources.ApiStructs.Door.Types.Array10 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 222)
                {
                    return blueControlAPI.Resources.ApiStructs.Door.Types.Array10.FromSpan(data.Slice(241 - dataStartsAt, 10));
                }
            }
        }

        internal static class PowerConfig
        {
            public const ushort _StartOffset = 268;
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.bcMemoryAccessFertigungsAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.bcMemoryAccessFertigungsAnlageW];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.bcMemoryAccessRohlingAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.bcMemoryAccessRohlingAnlageW];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.bcMemoryAccessKundenAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.bcMemoryAccessKundenAnlageW];
            /// <summary>
            /// Temperature in (°C) to go online setting overall devices brake mode to enter active brake unless external brake mode according is set.
            /// </summary>
            public const ushort setOvertemperatureInC = 268;
            public const ushort setOvertemperatureInC_Length = 1;
            /// <summary>
            /// Temperature in (°C) to go offline resetting overall devices brake mode to normal brake unless external brake mode according is set.
            /// </summary>
            public const ushort resetOvertemperatureInC = 269;
            public const ushort resetOvertemperatureInC_Length = 1;
            public const ushort Reserved = 270;
            public const ushort Reserved_Length = 30;
            public const ushort _EndOffset = 300;
            public const ushort _Length = 32; // _EndOffset - _StartOffset
            public static byte GetsetOvertemperatureInCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 268)
            {
                return StructHelper.ReadAsLittleEndian<byte>(data.Slice(268 - dataStartsAt, 1));
            }

            public static byte GetresetOvertemperatureInCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 268)
            {
                return StructHelper.ReadAsLittleEndian<byte>(data.Slice(269 - dataStartsAt, 1));
            }

            public static blueControlAPI.Resources.ApiStructs.Door.Types.Array30 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 268)
            {
                return blueControlAPI.Resources.ApiStructs.Door.Types.Array30.FromSpan(data.Slice(270 - dataStartsAt, 30));
            }
        }

        internal static class Reserved
        {
            public const ushort _StartOffset = 300;
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.bcMemoryAccessFertigungsAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.bcMemoryAccessFertigungsAnlageW];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.bcMemoryAccessRohlingAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.bcMemoryAccessRohlingAnlageW];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.bcMemoryAccessKundenAnlageR];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.bcMemoryAccessKundenAnlageW];
            public const ushort Reserved_ = 300;
            public const ushort Reserved__Length = 212;
            public const ushort _EndOffset = 512;
            public const ushort _Length = 212; // _EndOffset - _StartOffset
            public static blueControlAPI.Resources.ApiStructs.Door.Types.Array212 GetReserved_From(ReadOnlySpan<byte> data, int dataStartsAt = 300)
            {
                return blueControlAPI.Resources.ApiStructs.Door.Types.Array212.FromSpan(data.Slice(300 - dataStartsAt, 212));
            }
        }
    }
}
