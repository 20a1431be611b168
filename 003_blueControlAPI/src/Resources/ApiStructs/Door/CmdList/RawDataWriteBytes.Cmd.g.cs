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
    internal static class RawDataWriteBytes
    {
        public const byte Id = 34;

        public const ushort CmdCode = 802;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
            [AccessLevel.DatabaseRead, AccessLevel.DatabaseWrite, AccessLevel.DatabaseAdministrate, AccessLevel.ProcessRead, AccessLevel.ProcessWrite, AccessLevel.ProcessAdministrate, AccessLevel.MachineRead, AccessLevel.MachineWrite, AccessLevel.MachineAdministrate, AccessLevel.TemperingRead, AccessLevel.TemperingWrite, AccessLevel.TemperingAdministrate];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
            [AccessLevel.DatabaseRead, AccessLevel.DatabaseWrite, AccessLevel.DatabaseAdministrate, AccessLevel.ProcessRead, AccessLevel.ProcessWrite, AccessLevel.ProcessAdministrate, AccessLevel.MachineRead, AccessLevel.MachineWrite, AccessLevel.MachineAdministrate, AccessLevel.TemperingRead, AccessLevel.TemperingWrite, AccessLevel.TemperingAdministrate, AccessLevel.MachineHidden];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
            [AccessLevel.DatabaseRead, AccessLevel.DatabaseWrite, AccessLevel.DatabaseAdministrate, AccessLevel.ProcessRead, AccessLevel.ProcessWrite, AccessLevel.ProcessAdministrate, AccessLevel.MachineRead, AccessLevel.MachineWrite, AccessLevel.MachineAdministrate, AccessLevel.TemperingRead, AccessLevel.TemperingWrite, AccessLevel.TemperingAdministrate];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 4;

            public required uint ByteOffset { get; init; }

            public required byte[] RawData { get; init; }

            public ushort GetCmdCode() => 802;

            public int GetBinaryLength() => 4 + RawData.Length;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength()) { throw new ConvertErrorInStructHelper(); }
                blueControlAPI.Helper.StructHelper.WriteLittleEndian<uint>(ByteOffset, span[..4]);
                RawData.AsSpan().CopyTo(span[4..]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 4) { throw new ConvertErrorInStructHelper(); }
                bytesRead = span.Length;
                return FromSpan(span);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < 4) { throw new ConvertErrorInStructHelper(); }
                return new()
                {
                    ByteOffset = blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<uint>(span[..4]),
                    RawData = span[4..].ToArray(),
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

            public bool Equals(CmdData? other) => other is not null && (ReferenceEquals(this, other) || this.ByteOffset == other.ByteOffset && this.RawData.SequenceEqual(other.RawData));

            public override int GetHashCode()
            {
                HashCode builder = new();
                builder.Add(ByteOffset);
                builder.AddBytes(RawData);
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
                builder.Append(", RawData = ");
                builder.Append(RawData);
                return true;
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => 802;

            public int GetBinaryLength() => 0;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 0) { throw new ConvertErrorInStructHelper(); }
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 0) { throw new ConvertErrorInStructHelper(); }
                bytesRead = 0;
                return FromSpan(span[..0]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 0) { throw new ConvertErrorInStructHelper(); }
                return new();
            }

            public bool Equals(RespData? other) => other is not null;

            public override int GetHashCode() => new HashCode().ToHashCode();

            public override string ToString()
            {
                StringBuilder builder = new(nameof(RespData));
                builder.Append(" { ");
                if (PrintMembers(builder)) { builder.Append(' '); }
                builder.Append('}');
                return builder.ToString();
            }

            private bool PrintMembers(StringBuilder builder) => false;

            private RespData(RespData original) { }

            public RespData() { }
        }
    }
}
