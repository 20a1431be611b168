using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class FirmwareUpdate
{
    public const byte Id = 0x06;

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class AuthorizeUpdate
    {
        public const byte Id = 0x01;
        public const ushort CmdCode = (FirmwareUpdate.Id << 8) + 0x01;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);


        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 64;

            public required Array64 Signature { get; init; }

            public System.UInt16 GetCmdCode() => CmdCode;

            System.Collections.Generic.IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(
                ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static System.Collections.Generic.IReadOnlySet<AccessLevel> GetAccessLevelsFor(
                ComponentState componentState) =>
                componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState,
                        "Unknown Component State")
                };

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                Signature.ToSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();

                return new CmdData
                {
                    Signature = Array64.FromSpan(span[..BinarySize]),
                };
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;

            public System.UInt16 GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();

                return new RespData
                {
                };
            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class WriteUpdateBytes
    {
        public const byte Id = 0x02;
        public const ushort CmdCode = (FirmwareUpdate.Id << 8) + 0x02;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);


        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 4;

            public required System.UInt32 ByteCount { get; init; }

            public required byte[] DataBytes { get; init; }

            public System.UInt16 GetCmdCode() => CmdCode;

            System.Collections.Generic.IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(
                ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static System.Collections.Generic.IReadOnlySet<AccessLevel> GetAccessLevelsFor(
                ComponentState componentState) =>
                componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState,
                        "Unknown Component State")
                };

            public int GetBinaryLength() => BinarySize + DataBytes.Length;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian(ByteCount, span[0..4]);
                DataBytes.AsSpan().CopyTo(span[4..]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = span.Length;
                return FromSpan(span);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();

                return new CmdData
                {
                    ByteCount = StructHelper.ReadAsLittleEndian<System.UInt32>(span[0..4], true),
                    DataBytes = span[4..].ToArray(),
                };
            }

            public bool Equals(CmdData? other) =>
                other is not null && (ReferenceEquals(this, other) ||
                                      ByteCount == other.ByteCount &&
                                      DataBytes.AsSpan().SequenceEqual(other.DataBytes.AsSpan()));

            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(ByteCount);
                hash.AddBytes(DataBytes.AsSpan());
                return hash.ToHashCode();
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;

            public System.UInt16 GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();

                return new RespData
                {
                };
            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class VerifyAndExecuteUpdate
    {
        public const byte Id = 0x03;
        public const ushort CmdCode = (FirmwareUpdate.Id << 8) + 0x03;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);


        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;

            public System.UInt16 GetCmdCode() => CmdCode;

            System.Collections.Generic.IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(
                ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static System.Collections.Generic.IReadOnlySet<AccessLevel> GetAccessLevelsFor(
                ComponentState componentState) =>
                componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState,
                        "Unknown Component State")
                };

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();

                return new CmdData
                {
                };
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;

            public System.UInt16 GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();

                return new RespData
                {
                };
            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class AbortUpdate
    {
        public const byte Id = 0x04;
        public const ushort CmdCode = (FirmwareUpdate.Id << 8) + 0x04;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);


        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;

            public System.UInt16 GetCmdCode() => CmdCode;

            System.Collections.Generic.IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(
                ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static System.Collections.Generic.IReadOnlySet<AccessLevel> GetAccessLevelsFor(
                ComponentState componentState) =>
                componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState,
                        "Unknown Component State")
                };

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();

                return new CmdData
                {
                };
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;

            public System.UInt16 GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();

                return new RespData
                {
                };
            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReadStatus
    {
        public const byte Id = 0x05;
        public const ushort CmdCode = (FirmwareUpdate.Id << 8) + 0x05;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);

        /// <summary>
        /// States of the firmware update process as reported by `ReadStatus`.
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal enum FirmwareUpdateStatus : byte
        {
            NotAuthorized = 0x00,
            WaitForBytes = 0x01,
            WaitForVerificationAndExecution = 0x02,
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;

            public System.UInt16 GetCmdCode() => CmdCode;

            System.Collections.Generic.IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(
                ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static System.Collections.Generic.IReadOnlySet<AccessLevel> GetAccessLevelsFor(
                ComponentState componentState) =>
                componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState,
                        "Unknown Component State")
                };

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();

                return new CmdData
                {
                };
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 5;

            public required FirmwareUpdateStatus FirmwareUpdateStatus { get; init; }

            public required System.UInt32 SafeAddress { get; init; }

            public System.UInt16 GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian((byte)FirmwareUpdateStatus, span[0..1]);
                StructHelper.WriteLittleEndian(SafeAddress, span[1..5]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();

                return new RespData
                {
                    FirmwareUpdateStatus =
                        (FirmwareUpdateStatus)StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                    SafeAddress = StructHelper.ReadAsLittleEndian<System.UInt32>(span[1..5], true),
                };
            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReadSignature
    {
        public const byte Id = 0x06;
        public const ushort CmdCode = (FirmwareUpdate.Id << 8) + 0x06;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
            ImmutableHashSet<AccessLevel>.Empty
                .Add(AccessLevel.Technician)
                .Add(AccessLevel.Developer);


        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;

            public System.UInt16 GetCmdCode() => CmdCode;

            System.Collections.Generic.IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(
                ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static System.Collections.Generic.IReadOnlySet<AccessLevel> GetAccessLevelsFor(
                ComponentState componentState) =>
                componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState,
                        "Unknown Component State")
                };

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();

                return new CmdData
                {
                };
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 64;

            public required Array64 Signature { get; init; }

            public System.UInt16 GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                Signature.ToSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();

                return new RespData
                {
                    Signature = Array64.FromSpan(span[..BinarySize]),
                };
            }
        }
    }
}
