
using System;
using System.CodeDom.Compiler;
using static blueControlAPI.Helper.StructHelper;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

partial class HardwareLeser
{
    partial class EmvTestSam
    {
        /// <summary>
        // Command: Tests the SAM on the reader</br>
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record RespData : IApiDoorRespData<RespData>
        {
            /// <summary>
            /// Fixed size of the binary representation; the length depends on the key entry
            /// </summary>
            public const int BinarySize = 0;

            /// <summary>
            ///The entry for the key in the given key number
            /// </summary>
            public required byte[] KeyEntry
            {
                get;
                init;
            }

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => KeyEntry.Length;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength())
                    throw new ConvertErrorInStructHelper();

                KeyEntry.AsSpan().CopyTo(span);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                bytesRead = span.Length;
                return FromSpan(span);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span) =>
                new RespData
                {
                    KeyEntry = span.ToArray(),
                };

            public bool Equals(RespData? other) =>
                other is not null
                && (ReferenceEquals(this, other) || KeyEntry.AsSpan().SequenceEqual(other.KeyEntry.AsSpan()));

            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.AddBytes(KeyEntry.AsSpan());
                return hash.ToHashCode();
            }
        }
    }
}
