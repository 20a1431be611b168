using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class HardwareBE6x
{
    public const byte Id = 0x84;
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class GetBatteryVoltages
    {
        public const byte Id = 0x1;
        public const ushort CmdCode = 0x8401;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.User, AccessLevel.Inst];
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                };
            }

            #region IApiDoorCmdData

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
            #endregion IApiDoorCmdData
        }
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 9;
            public required ushort BatteryIdleVoltagemV { get; init; }
            public required ushort BatteryVoltagewithactiveRFmV { get; init; }
            public required ushort BatteryVoltageatmaxMotorcurrentmV { get; init; }
            public required ushort maxMotorcurrentmA { get; init; }
            public required sbyte TemperaturC { get; init; }
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(BatteryIdleVoltagemV, span[..2]);
                StructHelper.WriteLittleEndian(BatteryVoltagewithactiveRFmV, span[2..4]);
                StructHelper.WriteLittleEndian(BatteryVoltageatmaxMotorcurrentmV, span[4..6]);
                StructHelper.WriteLittleEndian(maxMotorcurrentmA, span[6..8]);
                StructHelper.WriteLittleEndian(TemperaturC, span[8..9]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData
                {
                    BatteryIdleVoltagemV = StructHelper.ReadAsLittleEndian<ushort>(span[..2], true),
                    BatteryVoltagewithactiveRFmV = StructHelper.ReadAsLittleEndian<ushort>(span[2..4], true),
                    BatteryVoltageatmaxMotorcurrentmV = StructHelper.ReadAsLittleEndian<ushort>(span[4..6], true),
                    maxMotorcurrentmA = StructHelper.ReadAsLittleEndian<ushort>(span[6..8], true),
                    TemperaturC = StructHelper.ReadAsLittleEndian<sbyte>(span[8..9], false),
                };
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class RfTestVn
    {
        public const byte Id = 0x6;
        public const ushort CmdCode = 0x8406;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Dev];
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 2;
            public required ushort TestCounter { get; init; }
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(TestCounter, span[..2]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                    TestCounter = StructHelper.ReadAsLittleEndian<ushort>(span[..2], true),
                };
            }

            #region IApiDoorCmdData

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
            #endregion IApiDoorCmdData
        }
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData
                {
                };
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class RunService
    {
        public const byte Id = 0x10;
        public const ushort CmdCode = 0x8410;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.User, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 4;
            public required uint Wert { get; init; }
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(Wert, span[..4]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                    Wert = StructHelper.ReadAsLittleEndian<uint>(span[..4], true),
                };
            }

            #region IApiDoorCmdData

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
            #endregion IApiDoorCmdData
        }
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 4;
            public required uint Wert { get; init; }
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(Wert, span[..4]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData
                {
                    Wert = StructHelper.ReadAsLittleEndian<uint>(span[..4], true),
                };
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class SwitchTest
    {
        public const byte Id = 0x11;
        public const ushort CmdCode = 0x8411;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 12;
            public required Bool VRegOn { get; init; }
            public required Bool VLedOn { get; init; }
            public required Bool VRegSwNotOn { get; init; }
            public required Bool VActorNotOn { get; init; }
            public required Bool LedBlueOn { get; init; }
            public required Bool LedRedOn { get; init; }
            public required Bool LedGreenOn { get; init; }
            public required Bool BuzzerClk { get; init; }
            public required Bool BuzzerCpm1 { get; init; }
            public required Bool BuzzerCpm2 { get; init; }
            public required ushort TimeMs { get; init; }
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian((byte)VRegOn, span[..1]);
                StructHelper.WriteLittleEndian((byte)VLedOn, span[1..2]);
                StructHelper.WriteLittleEndian((byte)VRegSwNotOn, span[2..3]);
                StructHelper.WriteLittleEndian((byte)VActorNotOn, span[3..4]);
                StructHelper.WriteLittleEndian((byte)LedBlueOn, span[4..5]);
                StructHelper.WriteLittleEndian((byte)LedRedOn, span[5..6]);
                StructHelper.WriteLittleEndian((byte)LedGreenOn, span[6..7]);
                StructHelper.WriteLittleEndian((byte)BuzzerClk, span[7..8]);
                StructHelper.WriteLittleEndian((byte)BuzzerCpm1, span[8..9]);
                StructHelper.WriteLittleEndian((byte)BuzzerCpm2, span[9..10]);
                StructHelper.WriteLittleEndian(TimeMs, span[10..12]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                    VRegOn = (Bool)StructHelper.ReadAsLittleEndian<byte>(span[..1], true),
                    VLedOn = (Bool)StructHelper.ReadAsLittleEndian<byte>(span[1..2], true),
                    VRegSwNotOn = (Bool)StructHelper.ReadAsLittleEndian<byte>(span[2..3], true),
                    VActorNotOn = (Bool)StructHelper.ReadAsLittleEndian<byte>(span[3..4], true),
                    LedBlueOn = (Bool)StructHelper.ReadAsLittleEndian<byte>(span[4..5], true),
                    LedRedOn = (Bool)StructHelper.ReadAsLittleEndian<byte>(span[5..6], true),
                    LedGreenOn = (Bool)StructHelper.ReadAsLittleEndian<byte>(span[6..7], true),
                    BuzzerClk = (Bool)StructHelper.ReadAsLittleEndian<byte>(span[7..8], true),
                    BuzzerCpm1 = (Bool)StructHelper.ReadAsLittleEndian<byte>(span[8..9], true),
                    BuzzerCpm2 = (Bool)StructHelper.ReadAsLittleEndian<byte>(span[9..10], true),
                    TimeMs = StructHelper.ReadAsLittleEndian<ushort>(span[10..12], true),
                };
            }

            #region IApiDoorCmdData

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
            #endregion IApiDoorCmdData
        }
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 9;
            public required ushort BatterieVoltage { get; init; }
            public required ushort MCUVoltage { get; init; }
            public required ushort MotorCurrent { get; init; }
            public required short Temperature { get; init; }
            public required byte BatNotRemoved { get; init; }
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(BatterieVoltage, span[..2]);
                StructHelper.WriteLittleEndian(MCUVoltage, span[2..4]);
                StructHelper.WriteLittleEndian(MotorCurrent, span[4..6]);
                StructHelper.WriteLittleEndian(Temperature, span[6..8]);
                StructHelper.WriteLittleEndian(BatNotRemoved, span[8..9]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData
                {
                    BatterieVoltage = StructHelper.ReadAsLittleEndian<ushort>(span[..2], true),
                    MCUVoltage = StructHelper.ReadAsLittleEndian<ushort>(span[2..4], true),
                    MotorCurrent = StructHelper.ReadAsLittleEndian<ushort>(span[4..6], true),
                    Temperature = StructHelper.ReadAsLittleEndian<short>(span[6..8], false),
                    BatNotRemoved = StructHelper.ReadAsLittleEndian<byte>(span[8..9], true),
                };
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReaderTest
    {
        public const byte Id = 0x12;
        public const ushort CmdCode = 0x8412;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.User, AccessLevel.Inst];
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 4;
            public required Bool VRegOn { get; init; }
            public required Bool MfOn { get; init; }
            public required ushort TimeRfOnUs { get; init; }
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian((byte)VRegOn, span[..1]);
                StructHelper.WriteLittleEndian((byte)MfOn, span[1..2]);
                StructHelper.WriteLittleEndian(TimeRfOnUs, span[2..4]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                    VRegOn = (Bool)StructHelper.ReadAsLittleEndian<byte>(span[..1], true),
                    MfOn = (Bool)StructHelper.ReadAsLittleEndian<byte>(span[1..2], true),
                    TimeRfOnUs = StructHelper.ReadAsLittleEndian<ushort>(span[2..4], true),
                };
            }

            #region IApiDoorCmdData

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
            #endregion IApiDoorCmdData
        }
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 4;
            public required ushort LpcdAdValue { get; init; }
            public required byte MfcrValueQ { get; init; }
            public required byte MfcrValueI { get; init; }
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(LpcdAdValue, span[..2]);
                StructHelper.WriteLittleEndian(MfcrValueQ, span[2..3]);
                StructHelper.WriteLittleEndian(MfcrValueI, span[3..4]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData
                {
                    LpcdAdValue = StructHelper.ReadAsLittleEndian<ushort>(span[..2], true),
                    MfcrValueQ = StructHelper.ReadAsLittleEndian<byte>(span[2..3], true),
                    MfcrValueI = StructHelper.ReadAsLittleEndian<byte>(span[3..4], true),
                };
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ClkOutput
    {
        public const byte Id = 0x13;
        public const ushort CmdCode = 0x8413;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 3;
            public required byte TestPin { get; init; }
            public required byte Oscillator { get; init; }
            public required byte OscOn { get; init; }
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(TestPin, span[..1]);
                StructHelper.WriteLittleEndian(Oscillator, span[1..2]);
                StructHelper.WriteLittleEndian(OscOn, span[2..3]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                    TestPin = StructHelper.ReadAsLittleEndian<byte>(span[..1], true),
                    Oscillator = StructHelper.ReadAsLittleEndian<byte>(span[1..2], true),
                    OscOn = StructHelper.ReadAsLittleEndian<byte>(span[2..3], true),
                };
            }

            #region IApiDoorCmdData

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
            #endregion IApiDoorCmdData
        }
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData
                {
                };
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReaderOn
    {
        public const byte Id = 0x14;
        public const ushort CmdCode = 0x8414;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 5;
            public required byte VRegOn { get; init; }
            public required byte MfOn { get; init; }
            public required ushort TimeRfOnMs { get; init; }
            public required byte ClkToTestpin { get; init; }
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(VRegOn, span[..1]);
                StructHelper.WriteLittleEndian(MfOn, span[1..2]);
                StructHelper.WriteLittleEndian(TimeRfOnMs, span[2..4]);
                StructHelper.WriteLittleEndian(ClkToTestpin, span[4..5]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                    VRegOn = StructHelper.ReadAsLittleEndian<byte>(span[..1], true),
                    MfOn = StructHelper.ReadAsLittleEndian<byte>(span[1..2], true),
                    TimeRfOnMs = StructHelper.ReadAsLittleEndian<ushort>(span[2..4], true),
                    ClkToTestpin = StructHelper.ReadAsLittleEndian<byte>(span[4..5], true),
                };
            }

            #region IApiDoorCmdData

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
            #endregion IApiDoorCmdData
        }
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData
                {
                };
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class SelfTest
    {
        public const byte Id = 0x15;
        public const ushort CmdCode = 0x8415;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                };
            }

            #region IApiDoorCmdData

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
            #endregion IApiDoorCmdData
        }
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 16;
            public required ushort LpcdAdValueMfon { get; init; }
            public required byte MfcrValueQMfon { get; init; }
            public required byte MfcrValueIMfon { get; init; }
            public required ushort LpcdAdValue { get; init; }
            public required byte MfcrValueQ { get; init; }
            public required byte MfcrValueI { get; init; }
            public required ushort BatterieVoltage { get; init; }
            public required ushort MCUVoltage { get; init; }
            public required ushort MotorCurrent { get; init; }
            public required short Temperature { get; init; }
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(LpcdAdValueMfon, span[..2]);
                StructHelper.WriteLittleEndian(MfcrValueQMfon, span[2..3]);
                StructHelper.WriteLittleEndian(MfcrValueIMfon, span[3..4]);
                StructHelper.WriteLittleEndian(LpcdAdValue, span[4..6]);
                StructHelper.WriteLittleEndian(MfcrValueQ, span[6..7]);
                StructHelper.WriteLittleEndian(MfcrValueI, span[7..8]);
                StructHelper.WriteLittleEndian(BatterieVoltage, span[8..10]);
                StructHelper.WriteLittleEndian(MCUVoltage, span[10..12]);
                StructHelper.WriteLittleEndian(MotorCurrent, span[12..14]);
                StructHelper.WriteLittleEndian(Temperature, span[14..16]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData
                {
                    LpcdAdValueMfon = StructHelper.ReadAsLittleEndian<ushort>(span[..2], true),
                    MfcrValueQMfon = StructHelper.ReadAsLittleEndian<byte>(span[2..3], true),
                    MfcrValueIMfon = StructHelper.ReadAsLittleEndian<byte>(span[3..4], true),
                    LpcdAdValue = StructHelper.ReadAsLittleEndian<ushort>(span[4..6], true),
                    MfcrValueQ = StructHelper.ReadAsLittleEndian<byte>(span[6..7], true),
                    MfcrValueI = StructHelper.ReadAsLittleEndian<byte>(span[7..8], true),
                    BatterieVoltage = StructHelper.ReadAsLittleEndian<ushort>(span[8..10], true),
                    MCUVoltage = StructHelper.ReadAsLittleEndian<ushort>(span[10..12], true),
                    MotorCurrent = StructHelper.ReadAsLittleEndian<ushort>(span[12..14], true),
                    Temperature = StructHelper.ReadAsLittleEndian<short>(span[14..16], false),
                };
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReadLpcdValue
    {
        public const byte Id = 0x16;
        public const ushort CmdCode = 0x8416;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Dev];
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 4;
            public required uint Wert { get; init; }
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(Wert, span[..4]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                    Wert = StructHelper.ReadAsLittleEndian<uint>(span[..4], true),
                };
            }

            #region IApiDoorCmdData

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
            #endregion IApiDoorCmdData
        }
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 90;
            public required ushort LpcdAverageWithoutTransponder { get; init; }
            public required int MCUTemperature { get; init; }
            public required Array64 LpcdValueWithoutTransponder { get; init; }
            public required Array20 LpcdValueWithTransponder { get; init; }
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(LpcdAverageWithoutTransponder, span[..2]);
                StructHelper.WriteLittleEndian(MCUTemperature, span[2..6]);
                LpcdValueWithoutTransponder.ToSpan(span[6..70]);
                LpcdValueWithTransponder.ToSpan(span[70..90]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData
                {
                    LpcdAverageWithoutTransponder = StructHelper.ReadAsLittleEndian<ushort>(span[..2], true),
                    MCUTemperature = StructHelper.ReadAsLittleEndian<int>(span[2..6], false),
                    LpcdValueWithoutTransponder = Array64.FromSpan(span[6..70]),
                    LpcdValueWithTransponder = Array20.FromSpan(span[70..90]),
                };
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class BuzzerTest
    {
        public const byte Id = 0x17;
        public const ushort CmdCode = 0x8417;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 5;
            public required ushort Frequency { get; init; }
            public required byte Volume { get; init; }
            public required ushort TimeMs { get; init; }
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(Frequency, span[..2]);
                StructHelper.WriteLittleEndian(Volume, span[2..3]);
                StructHelper.WriteLittleEndian(TimeMs, span[3..5]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                    Frequency = StructHelper.ReadAsLittleEndian<ushort>(span[..2], true),
                    Volume = StructHelper.ReadAsLittleEndian<byte>(span[2..3], true),
                    TimeMs = StructHelper.ReadAsLittleEndian<ushort>(span[3..5], true),
                };
            }

            #region IApiDoorCmdData

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
            #endregion IApiDoorCmdData
        }
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData
                {
                };
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class Reset
    {
        public const byte Id = 0x18;
        public const ushort CmdCode = 0x8418;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                };
            }

            #region IApiDoorCmdData

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
            #endregion IApiDoorCmdData
        }
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData
                {
                };
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class GetActuatorFwVersion
    {
        public const byte Id = 0x19;
        public const ushort CmdCode = 0x8419;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                };
            }

            #region IApiDoorCmdData

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
            #endregion IApiDoorCmdData
        }
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 16;
            public required Array16 ActuatorFirmwareNumber { get; init; }
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                ActuatorFirmwareNumber.ToSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData
                {
                    ActuatorFirmwareNumber = Array16.FromSpan(span[..BinarySize]),
                };
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReadRtcRegister
    {
        public const byte Id = 0x1A;
        public const ushort CmdCode = 0x841A;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.User, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                };
            }

            #region IApiDoorCmdData

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
            #endregion IApiDoorCmdData
        }
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 52;
            public required uint Ctrl { get; init; }
            public required uint Precnt { get; init; }
            public required uint Cnt { get; init; }
            public required uint Combcnt { get; init; }
            public required uint Time { get; init; }
            public required uint Date { get; init; }
            public required uint IntFlags { get; init; }
            public required uint Ien { get; init; }
            public required uint Status { get; init; }
            public required uint Syncbusy { get; init; }
            public required uint Powerdown { get; init; }
            public required uint Lock { get; init; }
            public required uint Em4wuen { get; init; }
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(Ctrl, span[..4]);
                StructHelper.WriteLittleEndian(Precnt, span[4..8]);
                StructHelper.WriteLittleEndian(Cnt, span[8..12]);
                StructHelper.WriteLittleEndian(Combcnt, span[12..16]);
                StructHelper.WriteLittleEndian(Time, span[16..20]);
                StructHelper.WriteLittleEndian(Date, span[20..24]);
                StructHelper.WriteLittleEndian(IntFlags, span[24..28]);
                StructHelper.WriteLittleEndian(Ien, span[28..32]);
                StructHelper.WriteLittleEndian(Status, span[32..36]);
                StructHelper.WriteLittleEndian(Syncbusy, span[36..40]);
                StructHelper.WriteLittleEndian(Powerdown, span[40..44]);
                StructHelper.WriteLittleEndian(Lock, span[44..48]);
                StructHelper.WriteLittleEndian(Em4wuen, span[48..52]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData
                {
                    Ctrl = StructHelper.ReadAsLittleEndian<uint>(span[..4], true),
                    Precnt = StructHelper.ReadAsLittleEndian<uint>(span[4..8], true),
                    Cnt = StructHelper.ReadAsLittleEndian<uint>(span[8..12], true),
                    Combcnt = StructHelper.ReadAsLittleEndian<uint>(span[12..16], true),
                    Time = StructHelper.ReadAsLittleEndian<uint>(span[16..20], true),
                    Date = StructHelper.ReadAsLittleEndian<uint>(span[20..24], true),
                    IntFlags = StructHelper.ReadAsLittleEndian<uint>(span[24..28], true),
                    Ien = StructHelper.ReadAsLittleEndian<uint>(span[28..32], true),
                    Status = StructHelper.ReadAsLittleEndian<uint>(span[32..36], true),
                    Syncbusy = StructHelper.ReadAsLittleEndian<uint>(span[36..40], true),
                    Powerdown = StructHelper.ReadAsLittleEndian<uint>(span[40..44], true),
                    Lock = StructHelper.ReadAsLittleEndian<uint>(span[44..48], true),
                    Em4wuen = StructHelper.ReadAsLittleEndian<uint>(span[48..52], true),
                };
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class LockDebugAccess
    {
        public const byte Id = 0x1B;
        public const ushort CmdCode = 0x841B;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                };
            }

            #region IApiDoorCmdData

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
            #endregion IApiDoorCmdData
        }
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData
                {
                };
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReadDebugAccessLockStatus
    {
        public const byte Id = 0x1C;
        public const ushort CmdCode = 0x841C;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.User, AccessLevel.Inst, AccessLevel.FirmWrt, AccessLevel.FacTst, AccessLevel.Dev];
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                };
            }

            #region IApiDoorCmdData

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
            #endregion IApiDoorCmdData
        }
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 9;
            public required byte Status { get; init; }
            public required uint Dlw { get; init; }
            public required uint Alw { get; init; }
            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(Status, span[..1]);
                StructHelper.WriteLittleEndian(Dlw, span[1..5]);
                StructHelper.WriteLittleEndian(Alw, span[5..9]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var tmp = FromSpan(span[..BinarySize]);
                bytesRead = BinarySize;
                return tmp;
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData
                {
                    Status = StructHelper.ReadAsLittleEndian<byte>(span[..1], true),
                    Dlw = StructHelper.ReadAsLittleEndian<uint>(span[1..5], true),
                    Alw = StructHelper.ReadAsLittleEndian<uint>(span[5..9], true),
                };
            }
        }
    }
}
#pragma warning restore CS0168, CS0219, CS0618
