using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Collections.Immutable;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList
{
    internal static partial class HardwareZylinder01
    {
        internal static partial class ReadRdpLevel
        {
            internal sealed partial record RespData : IApiDoorRespData<RespData>
            {
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != 1)
                        throw new ConvertErrorInStructHelper();
                    StructHelper.WriteLittleEndian(RdpLevel, span[..1]);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < 1)
                        throw new ConvertErrorInStructHelper();
                    bytesRead = 1;
                    return FromSpan(span[..1]);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != 1)
                        throw new ConvertErrorInStructHelper();
                    return new RespData
                    {
                        RdpLevel = StructHelper.ReadAsLittleEndian<byte>(span[..1], true),
                    };
                }
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class FrequencySweepAntenna
        {
            public const byte Id = (byte) 0x15;
            public const ushort CmdCode = (ushort) 0x8015;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create<AccessLevel>(
                AccessLevel.ACCESS_LEVEL_PRODUCTION
            );

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create<AccessLevel>(
                AccessLevel.ACCESS_LEVEL_SERVICE,
                AccessLevel.ACCESS_LEVEL_PRODUCTION
            );

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create<AccessLevel>(
                AccessLevel.ACCESS_LEVEL_SERVICE
            );

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiDoorCmdData<CmdData>
            {
                public const int BinarySize = 3;

                public required byte AntennaSide { get; init; }

                public required ushort DacValueVcap { get; init; }

                public ushort GetCmdCode() => (ushort) 0x8015;

                public int GetBinaryLength() => 3;

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != 3)
                        throw new ConvertErrorInStructHelper();
                    StructHelper.WriteLittleEndian(AntennaSide, span[..1]);
                    StructHelper.WriteLittleEndian(DacValueVcap, span[1..3]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < 3)
                        throw new ConvertErrorInStructHelper();
                    bytesRead = 3;
                    return FromSpan(span[..3]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != 3)
                        throw new ConvertErrorInStructHelper();
                    return new CmdData
                    {
                        AntennaSide = StructHelper.ReadAsLittleEndian<byte>(span[..1], true),
                        DacValueVcap = StructHelper.ReadAsLittleEndian<ushort>(span[1..3], true),
                    };
                }

                IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) =>
                    GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }
            }

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiDoorRespData<RespData>
            {
                public const int BinarySize = 20;

                public required Array20 AntennaVoltageMv { get; init; }

                public ushort GetCmdCode() => (ushort) 0x8015;

                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();
                    AntennaVoltageMv.ToSpan(span[..BinarySize]);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                        throw new ConvertErrorInStructHelper();
                    bytesRead = BinarySize;
                    return FromSpan(span[..BinarySize]);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();
                    return new RespData
                    {
                        AntennaVoltageMv = Array20.FromSpan(span[..BinarySize]),
                    };
                }
            }
        }

    }
}
