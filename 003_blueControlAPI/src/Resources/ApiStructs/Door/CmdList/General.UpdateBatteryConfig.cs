using System;
using System.CodeDom.Compiler;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class General
{
    internal static partial class UpdateBatteryConfig
    {
        internal sealed partial record CmdData
        {
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => 32;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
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

                return new RespData();
            }
        }
    }
}
