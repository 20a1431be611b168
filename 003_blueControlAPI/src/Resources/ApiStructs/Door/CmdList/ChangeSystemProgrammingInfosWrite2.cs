using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class General
{
    internal static partial class ChangeSystemProgrammingInfosWrite2
    {
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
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
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0x0000;

            public ushort GetCmdCode()
            {
                return 0x0028;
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
