using blueControlAPI.Resources.ApiStructs.Door.Access;

using System;
using System.CodeDom.Compiler;
using static blueControlAPI.Helper.StructHelper;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

partial class HardwareLeser
{
    partial class EmvTestReader
    {
        /// <summary>
        // Command: Tests the EMV command on the reader</br>
        // CSV Command Name: EMV_Test_Reader</br>
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record RespData : IApiDoorRespData<RespData>
        {
            /// <summary>
            /// Size of the binary representation in bytes
            /// </summary>
            public const int BinarySize = 1;

            /// <summary>
            ///Data returned from the command
            /// </summary>
            public required byte Value
            {
                get;
                init;
            }

            public ushort GetCmdCode() => 33546;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                Helper.StructHelper.WriteLittleEndian<byte>(Value, span.Slice(0, 1));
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
                    Value = Helper.StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                };
            }

            public bool Equals(RespData? other) =>
                other is not null && (ReferenceEquals(this, other) || Value == other.Value);

            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(Value);
                return hash.ToHashCode();
            }
        }
    }
}
