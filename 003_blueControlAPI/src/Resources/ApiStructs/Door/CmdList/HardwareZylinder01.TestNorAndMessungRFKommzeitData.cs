using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class HardwareZylinder01
{
    internal static partial class SetMcuPort
    {
        internal sealed partial record CmdData
        {
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>, IRespData<RespData>, IRespData, IData, IData<RespData>, IApiDoorRespData
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode()
            {
                return 32780;
            }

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
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new RespData();
            }
        }
    }


    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class TestNor
    {
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>, ICmdData<CmdData>, ICmdData, IData, IData<CmdData>, IApiDoorCmdData
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode()
            {
                return CmdCode;
            }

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
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new CmdData();
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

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
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>, IRespData<RespData>, IRespData, IData, IData<RespData>, IApiDoorRespData
        {
            public const int BinarySize = 4;

            public required uint MeasurementResult { get; init; }

            public ushort GetCmdCode()
            {
                return CmdCode;
            }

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
                StructHelper.WriteLittleEndian<uint>(MeasurementResult, span.Slice(0, 4));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new RespData
                {
                    MeasurementResult = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true)
                };
            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class MessungRFKommzeit
    {
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>, ICmdData<CmdData>, ICmdData, IData, IData<CmdData>, IApiDoorCmdData
        {
            public const int BinarySize = 8;

            public required byte AntennaSide { get; init; }

            public required ushort VcapWert { get; init; }

            public required byte DriverVoltage { get; init; }

            public required ushort TimeWaitMs { get; init; }

            public required short CompOffset { get; init; }

            public ushort GetCmdCode()
            {
                return CmdCode;
            }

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
                StructHelper.WriteLittleEndian<byte>(AntennaSide, span.Slice(0, 1));
                StructHelper.WriteLittleEndian<ushort>(VcapWert, span.Slice(1, 2));
                StructHelper.WriteLittleEndian<byte>(DriverVoltage, span.Slice(3, 1));
                StructHelper.WriteLittleEndian<ushort>(TimeWaitMs, span.Slice(4, 2));
                StructHelper.WriteLittleEndian<short>(CompOffset, span.Slice(6, 2));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new CmdData
                {
                    AntennaSide = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                    VcapWert = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(1, 2), true),
                    DriverVoltage = StructHelper.ReadAsLittleEndian<byte>(span.Slice(3, 1), true),
                    TimeWaitMs = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(4, 2), true),
                    CompOffset = StructHelper.ReadAsLittleEndian<short>(span.Slice(6, 2), false)
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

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
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>, IRespData<RespData>, IRespData, IData, IData<RespData>, IApiDoorRespData
        {
            public const int BinarySize = 20;

            public required ushort AntennenspannungmV { get; init; }

            public required ushort KommzeitmS { get; init; }

            public required ushort CompSchwelle { get; init; }

            public required uint Status { get; init; }

            public required Array10 IsoUid { get; init; }

            public ushort GetCmdCode()
            {
                return CmdCode;
            }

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
                StructHelper.WriteLittleEndian<ushort>(AntennenspannungmV, span.Slice(0, 2));
                StructHelper.WriteLittleEndian<ushort>(KommzeitmS, span.Slice(2, 2));
                StructHelper.WriteLittleEndian<ushort>(CompSchwelle, span.Slice(4, 2));
                StructHelper.WriteLittleEndian<uint>(Status, span.Slice(6, 4));
                IsoUid.ToSpan(span.Slice(10, 10));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new RespData
                {
                    AntennenspannungmV = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2), true),
                    KommzeitmS = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(2, 2), true),
                    CompSchwelle = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(4, 2), true),
                    Status = StructHelper.ReadAsLittleEndian<uint>(span.Slice(6, 4), true),
                    IsoUid = Array10.FromSpan(span.Slice(10, 10))
                };
            }
        }
    }
}
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
