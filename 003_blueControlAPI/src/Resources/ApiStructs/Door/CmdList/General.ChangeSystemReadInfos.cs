using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class General
{
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
        "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ChangeSystemReadInfos
    {
        public const byte Id = 33;
        public const ushort CmdCode = 33;

        public static readonly ImmutableHashSet<AccessLevel>
            AccessLevelsFertigungsAnlage =
                ImmutableHashSet.Create<AccessLevel>(AccessLevel.C, AccessLevel.T);

        public static readonly ImmutableHashSet<AccessLevel>
            AccessLevelsRohlingAnlage =
                ImmutableHashSet.Create<AccessLevel>(AccessLevel.C, AccessLevel.T);

        public static readonly ImmutableHashSet<AccessLevel>
            AccessLevelsKundenAnlage =
                ImmutableHashSet.Create<AccessLevel>(AccessLevel.C, AccessLevel.T);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new CmdData();
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) =>
                GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) =>
                componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState,
                        "Unknown Component State")
                };
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 25;

            public required byte ChangeSystemStatus { get; init; }
            public required uint LanbenexOld { get; init; }
            public required Array5 SystemNumberOld { get; init; }
            public required byte MainKeyStoreDivTkAOcKeyVersionOld { get; init; }
            public required byte MainKeyStoreDivTkAVsKeyVersionOld { get; init; }
            public required byte McuKeyStoreDivTkAMcuocKeyVersionOld { get; init; }
            public required uint LanbenexNew { get; init; }
            public required Array5 SystemNumberNew { get; init; }
            public required byte MainKeyStoreDivTkAOcKeyVersionNew { get; init; }
            public required byte MainKeyStoreDivTkAVsKeyVersionNew { get; init; }
            public required byte McuKeyStoreDivTkAMcuocKeyVersionNew { get; init; }

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                StructHelper.WriteLittleEndian<byte>(ChangeSystemStatus, span.Slice(0, 1));
                StructHelper.WriteLittleEndian<uint>(LanbenexOld, span.Slice(1, 4));
                SystemNumberOld.ToSpan(span.Slice(5, 5));
                StructHelper.WriteLittleEndian<byte>(MainKeyStoreDivTkAOcKeyVersionOld, span.Slice(10, 1));
                StructHelper.WriteLittleEndian<byte>(MainKeyStoreDivTkAVsKeyVersionOld, span.Slice(11, 1));
                StructHelper.WriteLittleEndian<byte>(McuKeyStoreDivTkAMcuocKeyVersionOld, span.Slice(12, 1));
                StructHelper.WriteLittleEndian<uint>(LanbenexNew, span.Slice(13, 4));
                SystemNumberNew.ToSpan(span.Slice(17, 5));
                StructHelper.WriteLittleEndian<byte>(MainKeyStoreDivTkAOcKeyVersionNew, span.Slice(22, 1));
                StructHelper.WriteLittleEndian<byte>(MainKeyStoreDivTkAVsKeyVersionNew, span.Slice(23, 1));
                StructHelper.WriteLittleEndian<byte>(McuKeyStoreDivTkAMcuocKeyVersionNew, span.Slice(24, 1));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new RespData
                {
                    ChangeSystemStatus = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                    LanbenexOld = StructHelper.ReadAsLittleEndian<uint>(span.Slice(1, 4), true),
                    SystemNumberOld = Array5.FromSpan(span.Slice(5, 5)),
                    MainKeyStoreDivTkAOcKeyVersionOld = StructHelper.ReadAsLittleEndian<byte>(span.Slice(10, 1), true),
                    MainKeyStoreDivTkAVsKeyVersionOld = StructHelper.ReadAsLittleEndian<byte>(span.Slice(11, 1), true),
                    McuKeyStoreDivTkAMcuocKeyVersionOld = StructHelper.ReadAsLittleEndian<byte>(span.Slice(12, 1), true),
                    LanbenexNew = StructHelper.ReadAsLittleEndian<uint>(span.Slice(13, 4), true),
                    SystemNumberNew = Array5.FromSpan(span.Slice(17, 5)),
                    MainKeyStoreDivTkAOcKeyVersionNew = StructHelper.ReadAsLittleEndian<byte>(span.Slice(22, 1), true),
                    MainKeyStoreDivTkAVsKeyVersionNew = StructHelper.ReadAsLittleEndian<byte>(span.Slice(23, 1), true),
                    McuKeyStoreDivTkAMcuocKeyVersionNew = StructHelper.ReadAsLittleEndian<byte>(span.Slice(24, 1), true)
                };
            }
        }
    }
}
