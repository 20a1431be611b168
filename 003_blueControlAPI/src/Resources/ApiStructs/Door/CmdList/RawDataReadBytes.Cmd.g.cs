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
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class RawDataReadBytes
    {
        public const byte Id = 33;

        public const ushort CmdCode = 801;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
            [AccessLevel.DatabaseRead, AccessLevel.DatabaseWrite, AccessLevel.DatabaseAdministrate, AccessLevel.ProcessRead, AccessLevel.ProcessWrite, AccessLevel.ProcessAdministrate, AccessLevel.MachineRead, AccessLevel.MachineWrite, AccessLevel.MachineAdministrate, AccessLevel.TemperingRead, AccessLevel.TemperingWrite, AccessLevel.TemperingAdministrate];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
            [AccessLevel.DatabaseRead, AccessLevel.DatabaseWrite, AccessLevel.DatabaseAdministrate, AccessLevel.ProcessRead, AccessLevel.ProcessWrite, AccessLevel.ProcessAdministrate, AccessLevel.MachineRead, AccessLevel.MachineWrite, AccessLevel.MachineAdministrate, AccessLevel.TemperingRead, AccessLevel.TemperingWrite, AccessLevel.TemperingAdministrate, AccessLevel.MachineHidden];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
            [AccessLevel.DatabaseRead, AccessLevel.DatabaseWrite, AccessLevel.DatabaseAdministrate, AccessLevel.ProcessRead, AccessLevel.ProcessWrite, AccessLevel.ProcessAdministrate, AccessLevel.MachineRead, AccessLevel.MachineWrite, AccessLevel.MachineAdministrate, AccessLevel.TemperingRead, AccessLevel.TemperingWrite, AccessLevel.TemperingAdministrate];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 8;

            public required uint ByteOffset { get; init; }

            public required uint ByteCount { get; init; }

            public ushort GetCmdCode() => 801;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) { throw new ConvertErrorInStructHelper(); }
                blueControlAPI.Helper.StructHelper.WriteLittleEndian<uint>(ByteOffset, span[..4]);
                blueControlAPI.Helper.StructHelper.WriteLittleEndian<uint>(ByteCount, span[4..8]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) { throw new ConvertErrorInStructHelper(); }
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) { throw new ConvertErrorInStructHelper(); }
                return new()
                {
                    ByteOffset = blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<uint>(span[..4]),
                    ByteCount = blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<uint>(span[4..8]),
                };
            }
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
            };

            public bool Equals(CmdData? other) => other is not null && (ReferenceEquals(this, other) || this.ByteOffset == other.ByteOffset && this.ByteCount == other.ByteCount);

            public override int GetHashCode()
            {
                HashCode builder = new();
                builder.Add(ByteOffset);
                builder.Add(ByteCount);
                return builder.ToHashCode();
            }

            public override string ToString()
            {
                StringBuilder builder = new(nameof(CmdData));
                builder.Append(" { ");
                if (PrintMembers(builder)) { builder.Append(' '); }
                builder.Append('}');
                return builder.ToString();
            }

            private bool PrintMembers(StringBuilder builder)
            {
                builder.Append("ByteOffset = ");
                builder.Append(ByteOffset);
                builder.Append(", ByteCount = ");
                builder.Append(ByteCount);
                return true;
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;

            public required byte[] RawData { get; init; }

            public ushort GetCmdCode() => 801;

            public int GetBinaryLength() => RawData.Length;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength()) { throw new ConvertErrorInStructHelper(); }
                RawData.AsSpan().CopyTo(span);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 0) { throw new ConvertErrorInStructHelper(); }
                bytesRead = span.Length;
                return FromSpan(span);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < 0) { throw new ConvertErrorInStructHelper(); }
                return new()
                {
                    RawData = span.ToArray(),
                };
            }

            public bool Equals(RespData? other) => other is not null && (ReferenceEquals(this, other) || this.RawData.SequenceEqual(other.RawData));

            public override int GetHashCode()
            {
                HashCode builder = new();
                builder.AddBytes(RawData);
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
                builder.Append("RawData = ");
                builder.Append(RawData);
                return true;
            }
        }
    }
}
