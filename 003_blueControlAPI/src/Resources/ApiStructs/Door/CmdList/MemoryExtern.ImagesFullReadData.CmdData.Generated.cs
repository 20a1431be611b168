#nullable disable
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Collections.Generic;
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
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal static partial class ImagesFullReadData
        {
            public const byte Id = 39;

            public const ushort CmdCode = 807;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImagesFullWriteData.AccessLevelsFertigungsAnlage;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImagesFullWriteData.AccessLevelsRohlingAnlage;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImagesFullWriteData.AccessLevelsKundenAnlage;

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiDoorCmdData<CmdData>
            {
                public const int BinarySize = 9;
                
                public required ImageFullId Id { get; init; }

                public required uint Offset { get; init; }

                public required uint Count { get; init; }

                public ushort GetCmdCode() => CmdCode;
                
                /// <summary>
                /// The total size in bytes required to serialize the current instance.
                /// This includes all fixed-size fields as well as the total size of variable-size strings and arrays,
                /// including their length prefixes. Used to determine buffer size for serialization.
                /// </summary>
                public int GetBinaryLength()
                {
                    return 9;
                }

                /// <summary>
                /// Converts current instance to its binary representation and writes the result into the provided span.
                /// </summary>
                /// <param name="span">Target span where the binary data will be written. Must be exactly the size returned by <see cref="GetBinaryLength"/>.</param>
                /// <exception cref="ConvertErrorInStructHelper">Thrown when the span length is incorrect.</exception>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != 9) throw new ConvertErrorInStructHelper();
                    StructHelper.WriteLittleEndian((byte)Id, span[..1]);
                    StructHelper.WriteLittleEndian(Offset, span[1..5]);
                    StructHelper.WriteLittleEndian(Count, span[5..9]);
                }

                /// <summary>
                /// Creates a new instance from its binary representation in a span. Outputs the number of bytes read.
                /// </summary>
                /// <param name="span">Span containing the binary data to read from.</param>
                /// <param name="bytesRead">The number of bytes consumed during deserialization.</param>
                /// <exception cref="ConvertErrorInStructHelper">Thrown when the span length is insufficient.</exception>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < 9) throw new ConvertErrorInStructHelper();
                    bytesRead = 9;
                    return FromSpan(span[..9]);
                }

                /// <summary>
                /// Creates a new instance from its binary representation in a span.
                /// </summary>
                /// <param name="span">Span containing the binary data to read from.</param>
                /// <exception cref="ConvertErrorInStructHelper">Thrown when the span length is insufficient.</exception>
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != 9) throw new ConvertErrorInStructHelper();
                    return new CmdData
                    {
                        Id = (ImageFullId)StructHelper.ReadAsLittleEndian<byte>(span[..1]),
                        Offset = StructHelper.ReadAsLittleEndian<uint>(span[1..5]),
                        Count = StructHelper.ReadAsLittleEndian<uint>(span[5..9]),
                    };
                }
                
                /// <inheritdoc />
                IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
                    => GetAccessLevelsFor(componentState);

                /// <inheritdoc cref="IApiDoorCmdData.GetAccessLevelsFor"/>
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

                /// <inheritdoc />
                public bool Equals(CmdData other)
                {
                    if (ReferenceEquals(null, other)) return false;
                    if (ReferenceEquals(this, other)) return true;
                    return Id == other.Id && Offset == other.Offset && Count == other.Count;
                }

                /// <inheritdoc />
                public override int GetHashCode()
                {
                    HashCode hash = default;
                    hash.Add(Id);
                    hash.Add(Offset);
                    hash.Add(Count);
                    return hash.ToHashCode();
                }

                /// <inheritdoc />
                public override string ToString()
                {
                    var sb = new System.Text.StringBuilder();
                    sb.Append("CmdData");
                    sb.Append(" { ");
                    if (PrintMembers(sb))
                        sb.Append(' ');
                    sb.Append('}');
                    return sb.ToString();
                }
                private bool PrintMembers(System.Text.StringBuilder builder)
                {
                    RuntimeHelpers.EnsureSufficientExecutionStack();
                    builder.Append("Id = ");
                    builder.Append(Id.ToString());
                    builder.Append(", Offset = ");
                    builder.Append(Offset.ToString());
                    builder.Append(", Count = ");
                    builder.Append(Count.ToString());
                    return true;
                }
            }
        }
    }
}
#nullable restore
#pragma warning restore CS1591
