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
    internal static class FetchCommandApdu
    {
        public const byte Id = 3;
        public const ushort CmdCode = 0x2103;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiProgadaptRespData<RespData>
        {
            public const int BinarySize =
                2;

            public required byte AppPos { get; init; }

            public required Bool AdditionalDataAvailable { get; init; }

            public required byte[] Apdu { get; init; }

            public ushort GetCmdCode() { return CmdCode; }
            public int GetBinaryLength() { return BinarySize + Apdu.Length; }
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength())
                    throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian(AppPos, span.Slice(0, 1));
                StructHelper.WriteLittleEndian((byte)AdditionalDataAvailable, span.Slice(1, 1));
                Apdu.AsSpan().CopyTo(span[2..]);
            }
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                bytesRead = span.Length;
                return FromSpan(span);
            }
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    AppPos = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                    AdditionalDataAvailable = (Bool)StructHelper.ReadAsLittleEndian<byte>(span.Slice(1, 1), true),
                    Apdu = span[2..].ToArray()
                };
            }

            public bool Equals(RespData? other)
                => other is not null
                   && (ReferenceEquals(this, other)
                       || AppPos == other.AppPos
                          && AdditionalDataAvailable == other.AdditionalDataAvailable
                          && Apdu.AsSpan().SequenceEqual(other.Apdu.AsSpan()));

            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(AppPos);
                hash.Add(AdditionalDataAvailable);
                hash.AddBytes(Apdu);
                return hash.ToHashCode();
            }
        }

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault =
            [AccessLevel.User];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
        {
            public const int BinarySize =
                1;

            public required Bool RequestAdditionalData { get; init; }

            public ushort GetCmdCode() { return CmdCode; }
            public int GetBinaryLength() { return BinarySize; }
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian((byte)RequestAdditionalData, span.Slice(0, 1));
            }
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..1]);
            }
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    RequestAdditionalData = (Bool)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true)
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
