using blueControlAPI.Helper;
using System.CodeDom.Compiler;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

/// <summary>
/// Contains all read / write image structs
/// </summary>
internal static partial class MemoryExtern
{
    /// <summary>
    /// Data struct wrapper for the image half read functions
    /// </summary>
    internal static partial class ImagesHalfReadData
    {
        /// <summary>
        /// Command data
        /// </summary>
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>;

        /// <summary>
        /// Response data
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
            : IApiDoorRespData<RespData>
        {
            /// <summary>
            /// Binary size is a variable length so return 0
            /// </summary>
            public const int BinarySize = 0;

            /// <summary>
            /// When Read-Command -> the data read with length in command data
            /// </summary>
            public required byte[] Data { get; init; }

            /// <inheritdoc />
            public ushort GetCmdCode() => 0x0328;

            /// <inheritdoc />
            public int GetBinaryLength() => Data.Length;

            /// <inheritdoc />
            /// <exception cref="ConvertErrorInStructHelper"/>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                Data.AsSpan().CopyTo(span);
            }

            /// <inheritdoc cref="FromSpan(ReadOnlySpan{byte})"/>
            /// <exception cref="ConvertErrorInStructHelper"/>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = span.Length;
                return FromSpan(span);
            }

            /// <inheritdoc cref="IRespData.FromSpan(ReadOnlySpan{byte})"/>
            public static RespData FromSpan(scoped ReadOnlySpan<byte> span)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                return new()
                {
                    Data = span.ToArray(),
                };
            }

            /// <summary>Compares the data content byte by byte</summary>
            public bool Equals(RespData? other)
                => other is not null && (ReferenceEquals(this, other) || Data.AsSpan().SequenceEqual(other.Data));

            /// <inheritdoc />
            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.AddBytes(Data);
                return hash.ToHashCode();
            }
        }
    }
}
