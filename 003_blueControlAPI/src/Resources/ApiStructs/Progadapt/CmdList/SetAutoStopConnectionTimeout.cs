using System.CodeDom.Compiler;
using System.Diagnostics.Contracts;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Immutable;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Progadapt.Access;
namespace blueControlAPI.Resources.ApiStructs.Progadapt.CmdList;

internal static partial class HceController
{
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class SetAutoStopConnectionTimeout
    {
        public const byte Id = 2;
        public const ushort CmdCode = 0x2102;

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
                4;

            public required uint AutoStopConnectionTimeoutMs { get; init; }

            public ushort GetCmdCode() { return CmdCode; }
            public int GetBinaryLength() { return BinarySize; }
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian(AutoStopConnectionTimeoutMs, span.Slice(0, 4));
            }
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..4]);
            }
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    AutoStopConnectionTimeoutMs = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true)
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
        }
    }
}
