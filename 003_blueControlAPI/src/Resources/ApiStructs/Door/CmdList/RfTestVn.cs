/*
 * Declares an empty-payload response for command code 33286, whose encoding and decoding only
 * check that the span is empty.
 */
using System;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class HardwareETB
{
    /// <summary>
    ///     Импульсные тестовые испытания высота /напряжение.
    /// </summary>
    internal static partial class RfTestVn
    {
        internal sealed partial record RespData : IApiDoorRespData<RespData>
        {
            /// <summary>
            /// The command code and the size are literals here, not named constants.
            /// </summary>
            public ushort GetCmdCode() => 33286;

            public int GetBinaryLength() => 0;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                // Span lengths are never negative, so this check passes for any input; bytesRead
                // is 0 and no input is consumed.
                if (span.Length < 0)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = 0;
                return FromSpan(span.Slice(0, 0));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                // Only an empty span yields a RespData.
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData();
            }
        }
    }
}
