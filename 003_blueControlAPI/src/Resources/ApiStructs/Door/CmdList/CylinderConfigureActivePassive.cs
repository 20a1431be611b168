using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class General
{
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class CylinderConfigureActivePassive
    {
        public const byte Id = 0x29;

        public const ushort CmdCode = 0x0029;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0x0001;

            public required byte Mode { get; init; }

            public ushort GetCmdCode()
            {
                return 0x0029;
            }

            public int GetBinaryLength()
            {
                return 1;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 1)
                    throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian(Mode, span.Slice(0, 1));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 1)
                    throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    Mode = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                };
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 1)
                    throw new ConvertErrorInStructHelper();
                bytesRead = CmdData.BinarySize;
                return CmdData.FromSpan(span.Slice(0, CmdData.BinarySize));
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
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0x0000;

            public ushort GetCmdCode()
            {
                return 0x0029;
            }

            public int GetBinaryLength()
            {
                return 0;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 0)
                    throw new ConvertErrorInStructHelper();
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 0)
                    throw new ConvertErrorInStructHelper();
                return new RespData
                {
                };
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 0)
                    throw new ConvertErrorInStructHelper();
                bytesRead = RespData.BinarySize;
                return RespData.FromSpan(span.Slice(0, RespData.BinarySize));
            }
        }
    }
}
