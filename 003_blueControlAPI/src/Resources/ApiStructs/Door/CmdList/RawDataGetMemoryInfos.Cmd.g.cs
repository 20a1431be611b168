#nullable enable

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

using blueControlAPI.Resources.ApiStructs.Door.Access;
using System.CodeDom.Compiler;
using System.Text;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Buffers;
using System.Linq;
using System.Net.Sockets;

internal static partial class MemoryExtern
{
    internal static partial class RawDataGetMemoryInfos
    {
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 0) { throw new ConvertErrorInStructHelper(); }
                return new();
            }
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
            };

            public bool Equals(CmdData? other) => other is not null;

            public override int GetHashCode() => new HashCode().ToHashCode();

            public override string ToString()
            {
                StringBuilder builder = new(nameof(CmdData));
                builder.Append(" { ");
                if (PrintMembers(builder)) { builder.Append(' '); }
                builder.Append('}');
                return builder.ToString();
            }

            private bool PrintMembers(StringBuilder builder) => false;

            private CmdData(CmdData original) { }

            public CmdData() { }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 16;

            public required uint MemoryType { get; init; }

            public required uint MemorySizeInBytes { get; init; }

            public required uint MemorySizeInBlocks { get; init; }

            public required uint EraseableBlockSize { get; init; }

            public ushort GetCmdCode() => 800;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) { throw new ConvertErrorInStructHelper(); }
                blueControlAPI.Helper.StructHelper.WriteLittleEndian<uint>(MemoryType, span[..4]);
                blueControlAPI.Helper.StructHelper.WriteLittleEndian<uint>(MemorySizeInBytes, span[4..8]);
                blueControlAPI.Helper.StructHelper.WriteLittleEndian<uint>(MemorySizeInBlocks, span[8..12]);
                blueControlAPI.Helper.StructHelper.WriteLittleEndian<uint>(EraseableBlockSize, span[12..16]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) { throw new ConvertErrorInStructHelper(); }
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) { throw new ConvertErrorInStructHelper(); }
                return new()
                {
                    MemoryType = blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<uint>(span[..4]),
                    MemorySizeInBytes = blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<uint>(span[4..8]),
                    MemorySizeInBlocks = blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<uint>(span[8..12]),
                    EraseableBlockSize = blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<uint>(span[12..16]),
                };
            }

            public bool Equals(RespData? other) => other is not null && (ReferenceEquals(this, other) || this.MemoryType == other.MemoryType && this.MemorySizeInBytes == other.MemorySizeInBytes && this.MemorySizeInBlocks == other.MemorySizeInBlocks && this.EraseableBlockSize == other.EraseableBlockSize);

            public override int GetHashCode()
            {
                HashCode builder = new();
                builder.Add(MemoryType);
                builder.Add(MemorySizeInBytes);
                builder.Add(MemorySizeInBlocks);
                builder.Add(EraseableBlockSize);
                return builder.ToHashCode();
            }

            public override string ToString()
            {
                StringBuilder builder = new(nameof(RespData));
                builder.Append(" { ");
                if (PrintMembers(builder)) { builder.Append(' '); }
                builder.Append('}');
                return builder.ToString();
            }

            private bool PrintMembers(StringBuilder builder)
            {
                builder.Append("MemoryType = ");
                builder.Append(MemoryType);
                builder.Append(", MemorySizeInBytes = ");
                builder.Append(MemorySizeInBytes);
                builder.Append(", MemorySizeInBlocks = ");
                builder.Append(MemorySizeInBlocks);
                builder.Append(", EraseableBlockSize = ");
                builder.Append(EraseableBlockSize);
                return true;
            }
        }
    }
}
