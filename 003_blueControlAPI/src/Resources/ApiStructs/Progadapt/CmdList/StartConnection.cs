using System.CodeDom.Compiler;
using System.Diagnostics.Contracts;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Immutable;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Progadapt.Access;
namespace blueControlAPI.Resources.ApiStructs.Progadapt.CmdList;

[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static partial class HceController
{
    public const byte Id = 33;

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class StartConnection
    {
        public const byte Id = 1;
        public const ushort CmdCode = 0x2101;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiProgadaptRespData<RespData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() { return CmdCode; }
            public int GetBinaryLength() { return BinarySize; }
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
            }
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..0]);
            }
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                return new RespData
                {};
            }
        }

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault =
            [AccessLevel.User];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
        {
            public const int BinarySize =
                6;

            public required ConnectionMode ConnectionMode { get; init; }

            public required uint AutoStopConnectionTimeoutMs { get; init; }

            public required byte AppIdCount { get; init; }

            public required byte[] AppIds { get; init; }

            public ushort GetCmdCode() { return CmdCode; }
            public int GetBinaryLength() { return BinarySize + AppIds.Length; }
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength())
                    throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian((byte)ConnectionMode, span.Slice(0, 1));
                StructHelper.WriteLittleEndian(AutoStopConnectionTimeoutMs, span.Slice(1, 4));
                StructHelper.WriteLittleEndian(AppIdCount, span.Slice(5, 1));
                AppIds.AsSpan().CopyTo(span[6..]);
            }
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                bytesRead = span.Length;
                return FromSpan(span);
            }
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    ConnectionMode = (ConnectionMode)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                    AutoStopConnectionTimeoutMs = StructHelper.ReadAsLittleEndian<uint>(span.Slice(1, 4), true),
                    AppIdCount = StructHelper.ReadAsLittleEndian<byte>(span.Slice(5, 1), true),
                    AppIds = span[6..].ToArray()
                };
            }

            IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
                => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                       {
                           ComponentState.Default =>
                               AccessLevelsDefault,
                           _ =>
                               throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                       };

            public bool Equals(CmdData? other)
                => other is not null
                   && (ReferenceEquals(this, other)
                       || ConnectionMode == other.ConnectionMode
                          && AutoStopConnectionTimeoutMs == other.AutoStopConnectionTimeoutMs
                          && AppIdCount == other.AppIdCount
                          && AppIds.AsSpan().SequenceEqual(other.AppIds.AsSpan()));

            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(ConnectionMode);
                hash.Add(AutoStopConnectionTimeoutMs);
                hash.Add(AppIdCount);
                hash.AddBytes(AppIds);
                return hash.ToHashCode();
            }
        }
    }
}
