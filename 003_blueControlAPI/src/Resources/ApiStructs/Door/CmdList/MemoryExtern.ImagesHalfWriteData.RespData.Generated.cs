#nullable disable
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;

using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs;
using blueControlAPI.Resources.ApiStructs.Door.Access;

#pragma warning disable CS1591

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList
{
	internal static partial class MemoryExtern
    {
		internal static partial class ImagesHalfWriteData
        {
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiDoorRespData<RespData>
            {
                public const int BinarySize = 0;

                public ushort GetCmdCode() => CmdCode;
                
                /// <summary>
                /// The total size in bytes required to serialize the current instance.
                /// This includes all fixed-size fields as well as the total size of variable-size strings and arrays,
                /// including their length prefixes. Used to determine buffer size for serialization.
                /// </summary>
                public int GetBinaryLength()
                {
                    return 0;
                }

                /// <summary>
                /// Converts current instance to its binary representation and writes the result into the provided span.
                /// </summary>
                /// <param name="span">Target span where the binary data will be written. Must be exactly the size returned by <see cref="GetBinaryLength"/>.</param>
                /// <exception cref="ConvertErrorInStructHelper">Thrown when the span length is incorrect.</exception>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != 0) throw new ConvertErrorInStructHelper();
                }

                /// <summary>
                /// Creates a new instance from its binary representation in a span. Outputs the number of bytes read.
                /// </summary>
                /// <param name="span">Span containing the binary data to read from.</param>
                /// <param name="bytesRead">The number of bytes consumed during deserialization.</param>
                /// <exception cref="ConvertErrorInStructHelper">Thrown when the span length is insufficient.</exception>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < 0) throw new ConvertErrorInStructHelper();
                    bytesRead = 0;
                    return FromSpan(span[..0]);
                }

                /// <summary>
                /// Creates a new instance from its binary representation in a span.
                /// </summary>
                /// <param name="span">Span containing the binary data to read from.</param>
                /// <exception cref="ConvertErrorInStructHelper">Thrown when the span length is insufficient.</exception>
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != 0) throw new ConvertErrorInStructHelper();
                    return new RespData
                    {                        
                    };
                }

                /// <inheritdoc />
                public bool Equals(RespData other)
                {
                    if (ReferenceEquals(null, other)) return false;
                    if (ReferenceEquals(this, other)) return true;
                    return true;
                }

                /// <inheritdoc />
                public override int GetHashCode()
                {
                    HashCode hash = default;
                    return hash.ToHashCode();
                }

                /// <inheritdoc />
                public override string ToString()
                {
                    var sb = new System.Text.StringBuilder();
                    sb.Append("RespData");
                    sb.Append(" { ");
                    if (PrintMembers(sb))
                        sb.Append(' ');
                    sb.Append('}');
                    return sb.ToString();
                }
                private bool PrintMembers(System.Text.StringBuilder builder)
                {
                    return false;
                }
            }
        }
    }
}
#nullable restore
#pragma warning restore CS1591
