#nullable enable
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Types;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList;

internal static partial class DoorCtrl
{
    internal static partial class ReadUpdateStatus
    {
        internal sealed partial record RespData : IApiBxpRfFeRespData<RespData>, IRespData<RespData>, IRespData, IData, IData<RespData>, IApiBxpRfFeRespData
        {
            public required uint SafeAddress { get; init; }

            public ushort GetCmdCode() => 835;

            public int GetBinaryLength() => 5;

            // ReSharper disable once MemberCanBeMadeStatic.Global
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 5) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian((byte)FirmwareUpdateStatus, span.Slice(0, 1));
                StructHelper.WriteLittleEndian(SafeAddress, span.Slice(1, 4));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 5) throw new ConvertErrorInStructHelper();

                bytesRead = 5;
                return FromSpan(span.Slice(0, 5));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 5) throw new ConvertErrorInStructHelper();

                return new RespData
                {
                    FirmwareUpdateStatus = (FirmwareUpdateStatus)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1)),
                    SafeAddress = StructHelper.ReadAsLittleEndian<uint>(span.Slice(1, 4))
                };
            }

            public bool Equals(RespData? other) =>
                other is not null && (ReferenceEquals(this, other) || FirmwareUpdateStatus == other.FirmwareUpdateStatus && SafeAddress == other.SafeAddress);

            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.Add(FirmwareUpdateStatus);
                hashCode.Add(SafeAddress);
                return hashCode.ToHashCode();
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal enum FirmwareUpdateStatus : byte
        {
            NotAuthorized = 0,
            WaitForBytes = 1,
            WaitForVerificationAndExecution = 2
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReadUpdateSignature
    {
        public const byte Id = 0x44;
        public const ushort CmdCode = 0x0344;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet<AccessLevel>.Empty;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet<AccessLevel>.Empty;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet<AccessLevel>.Empty;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>, ICmdData<CmdData>, ICmdData, IData, IData<CmdData>, IApiBxpRfFeCmdData
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => 0;

            // ReSharper disable once MemberCanBeMadeStatic.Global
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 0) throw new ConvertErrorInStructHelper();
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 0) throw new ConvertErrorInStructHelper();

                bytesRead = 0;
                return FromSpan(span.Slice(0, 0));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 0) throw new ConvertErrorInStructHelper();

                return new CmdData
                {
                };
            }

            IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) =>
                componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };

            public bool Equals(CmdData? other) => other is not null;

            public override int GetHashCode() => new HashCode().ToHashCode();
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiBxpRfFeRespData<RespData>, IRespData<RespData>, IRespData, IData, IData<RespData>, IApiBxpRfFeRespData
        {
            public const int BinarySize = 64;

            public required Array64 Signature { get; init; }

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => 64;

            // ReSharper disable once MemberCanBeMadeStatic.Global
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 64) throw new ConvertErrorInStructHelper();
                Signature.ToSpan(span.Slice(0, 64));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 64) throw new ConvertErrorInStructHelper();

                bytesRead = 64;
                return FromSpan(span.Slice(0, 64));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 64) throw new ConvertErrorInStructHelper();

                return new RespData
                {
                    Signature = Array64.FromSpan(span.Slice(0, 64))
                };
            }

            public bool Equals(RespData? other) =>
                other is not null && (ReferenceEquals(this, other) || Signature.Equals(other.Signature));

            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.Add(Signature);
                return hashCode.ToHashCode();
            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class AttachedComponentUpdateWriteUpdateBytes
    {
        public const byte Id = 0x45;
        public const ushort CmdCode = 0x0345;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet<AccessLevel>.Empty;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet<AccessLevel>.Empty;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet<AccessLevel>.Empty;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>, ICmdData<CmdData>, ICmdData, IData, IData<CmdData>, IApiBxpRfFeCmdData
        {
            public const int BinarySize = 8;

            public required uint Lanbenex { get; init; }
            public required uint ByteCount { get; init; }
            public required byte[] DataBytes { get; init; }

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => 8 + DataBytes.Length;

            // ReSharper disable once MemberCanBeMadeStatic.Global
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian(Lanbenex, span.Slice(0, 4));
                StructHelper.WriteLittleEndian(ByteCount, span.Slice(4, 4));
                DataBytes.AsSpan().CopyTo(span.Slice(8));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 8) throw new ConvertErrorInStructHelper();

                bytesRead = span.Length;
                return FromSpan(span);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < 8) throw new ConvertErrorInStructHelper();

                return new CmdData
                {
                    Lanbenex = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4)),
                    ByteCount = StructHelper.ReadAsLittleEndian<uint>(span.Slice(4, 4)),
                    DataBytes = span.Slice(8).ToArray()
                };
            }

            IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) =>
                componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };

            public bool Equals(CmdData? other) =>
                other is not null && (ReferenceEquals(this, other) ||
                                      Lanbenex == other.Lanbenex && ByteCount == other.ByteCount && DataBytes.AsSpan().SequenceEqual(other.DataBytes));

            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.Add(Lanbenex);
                hashCode.Add(ByteCount);
                hashCode.AddBytes(DataBytes);
                return hashCode.ToHashCode();
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiBxpRfFeRespData<RespData>, IRespData<RespData>, IRespData, IData, IData<RespData>, IApiBxpRfFeRespData
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => CmdCode;
            
            public int GetBinaryLength() => 0;

            // ReSharper disable once MemberCanBeMadeStatic.Global
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 0) throw new ConvertErrorInStructHelper();
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 0) throw new ConvertErrorInStructHelper();

                bytesRead = 0;
                return FromSpan(span.Slice(0, 0));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 0) throw new ConvertErrorInStructHelper();

                return new RespData
                {
                };
            }

            public bool Equals(RespData? other) => other is not null;

            public override int GetHashCode() => new HashCode().ToHashCode();
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class AttachedComponentUpdateVerifyAndExecuteUpdate
    {
        public const byte Id = 0x46;
        public const ushort CmdCode = 0x0346;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet<AccessLevel>.Empty;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet<AccessLevel>.Empty;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet<AccessLevel>.Empty;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record CmdData : IApiBxpRfFeCmdData<CmdData>, ICmdData<CmdData>, ICmdData, IData, IData<CmdData>, IApiBxpRfFeCmdData
        {
            public const int BinarySize = 8;

            public required uint Lanbenex { get; init; }
            public required uint AutoStopConnectionTimeout { get; init; }

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => 8;

            // ReSharper disable once MemberCanBeMadeStatic.Global
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 8) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian(Lanbenex, span.Slice(0, 4));
                StructHelper.WriteLittleEndian(AutoStopConnectionTimeout, span.Slice(4, 4));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 8) throw new ConvertErrorInStructHelper();

                bytesRead = 8;
                return FromSpan(span.Slice(0, 8));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 8) throw new ConvertErrorInStructHelper();

                return new CmdData
                {
                    Lanbenex = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4)),
                    AutoStopConnectionTimeout = StructHelper.ReadAsLittleEndian<uint>(span.Slice(4, 4))
                };
            }

            IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
        }
    }
}
