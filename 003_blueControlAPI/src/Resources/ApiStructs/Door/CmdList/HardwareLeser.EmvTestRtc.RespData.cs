
using System;
using System.CodeDom.Compiler;
using static blueControlAPI.Helper.StructHelper;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

partial class HardwareLeser
{
    partial class EmvTestRtc
    {
        /// <summary>
        /// Command: Tests the RTC on the reader</br>
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record RespData : IApiDoorRespData<RespData>
        {
            /// <summary>
            /// Size of the binary representation in bytes
            /// </summary>
            public const int BinarySize = 4;

            /// <summary>
            /// The time the reader needed for the operation
            /// </summary>
            public required uint Time
            {
                get;
                init;
            }

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                Helper.StructHelper.WriteLittleEndian<uint>(Time, span.Slice(0, 4));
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
                    Time = Helper.StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
                };
            }

            public bool Equals(RespData? other) =>
                other is not null && (ReferenceEquals(this, other) || Time == other.Time);

            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(Time);
                return hash.ToHashCode();
            }
        }
    }
}
