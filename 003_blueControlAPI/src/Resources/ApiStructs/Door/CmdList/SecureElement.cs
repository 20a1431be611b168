using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class SecureElement
{
    #region Main Information

    public const byte Id = 0x09;

    #endregion Main Information

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class SamIsActivated_Obsolete
    {
        #region Cmd Info

        public const byte Id = 0x03;
        public const ushort CmdCode = 0x903;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = AccessLevelFinder.GetEqualOrLowerGroups(
            AccessLevel.BedienungFertigungsAnlageFrei,
            AccessLevel.AdminFertigungsAnlage
        );

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet<AccessLevel>.Empty;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet<AccessLevel>.Empty;

        #endregion Cmd Info

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            #region Data Infos

            public const int BinarySize = 0;

            #endregion Data Infos

            #region Get Infos

            public ushort GetCmdCode()
            {
                return CmdCode;
            }
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            #endregion Get Infos

            #region Convert Methods

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
            }
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                return new()
                {
                };
            }

            #endregion Convert Methods

            #region AccessLevels

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
            };

            #endregion AccessLevels
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            #region Data Infos

            public const int BinarySize = 1;

            #endregion Data Infos

            #region Custom Methods

            public required byte SamActivationStatus { get; init; }

            #endregion Custom Methods

            #region Get Infos

            public ushort GetCmdCode()
            {
                return CmdCode;
            }
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            #endregion Get Infos

            #region Convert Methods

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                SamActivationStatus.WriteLittleEndian(span[..1]);
            }
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                return new()
                {
                    SamActivationStatus = StructHelper.ReadAsLittleEndian<byte>(span[..1], true),
                };
            }

            #endregion Convert Methods
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class SamGetKeyEntry_Obsolete
    {
        #region Cmd Info

        public const byte Id = 0x04;
        public const ushort CmdCode = 0x904;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = AccessLevelFinder.GetEqualOrLowerGroups(
            AccessLevel.BedienungFertigungsAnlageFrei,
            AccessLevel.AdminFertigungsAnlage
        );

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet<AccessLevel>.Empty;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet<AccessLevel>.Empty;

        #endregion Cmd Info

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            #region Data Infos

            public const int BinarySize = 1;

            #endregion Data Infos

            #region Custom Methods

            public required byte KeyNo { get; init; }

            #endregion Custom Methods

            #region Get Infos

            public ushort GetCmdCode()
            {
                return CmdCode;
            }
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            #endregion Get Infos

            #region Convert Methods

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                KeyNo.WriteLittleEndian(span[..1]);
            }
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                return new()
                {
                    KeyNo = StructHelper.ReadAsLittleEndian<byte>(span[..1], true),
                };
            }

            #endregion Convert Methods

            #region AccessLevels

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
            };

            #endregion AccessLevels
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            #region Data Infos

            public const int BinarySize = 0;

            #endregion Data Infos

            #region Custom Methods

            public required byte[] KeyEntry { get; init; }

            #endregion Custom Methods

            #region Get Infos

            public ushort GetCmdCode()
            {
                return CmdCode;
            }
            public int GetBinaryLength()
            {
                return KeyEntry.Length;
            }

            #endregion Get Infos

            #region Convert Methods

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != ((IRespData)this).GetBinaryLength())
                    throw new ConvertErrorInStructHelper();
                KeyEntry.AsSpan().CopyTo(span[..]);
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
                return new()
                {
                    KeyEntry = span[..].ToArray(),
                };
            }

            #endregion Convert Methods

            #region Equality

            public bool Equals(RespData? other)
            {
                return other is not null && (ReferenceEquals(this, other) || KeyEntry.AsSpan().SequenceEqual(other.KeyEntry));
            }
            public override int GetHashCode()
            {
                HashCode hash = default;
                hash.AddBytes(KeyEntry);
                return hash.ToHashCode();
            }

            #endregion Equality
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class SamBalExchange
    {
        #region Cmd Info

        public const byte Id = 0x05;
        public const ushort CmdCode = 0x905;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = AccessLevelFinder.GetEqualOrLowerGroups(
            AccessLevel.BedienungFertigungsAnlageFrei,
            AccessLevel.AdminFertigungsAnlage
        );

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet<AccessLevel>.Empty;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet<AccessLevel>.Empty;

        #endregion Cmd Info

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            #region Data Infos

            public const int BinarySize = 2;

            #endregion Data Infos

            #region Custom Methods

            public required ushort option { get; init; }

            public required byte[] TxData { get; init; }

            #endregion Custom Methods

            #region Get Infos

            public ushort GetCmdCode()
            {
                return CmdCode;
            }
            public int GetBinaryLength()
            {
                return BinarySize + TxData.Length;
            }

            #endregion Get Infos

            #region Convert Methods

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != ((ICmdData)this).GetBinaryLength())
                    throw new ConvertErrorInStructHelper();
                option.WriteLittleEndian(span[..2]);
                TxData.AsSpan().CopyTo(span[2..]);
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
                return new()
                {
                    option = StructHelper.ReadAsLittleEndian<ushort>(span[..2], true),
                    TxData = span[2..].ToArray(),
                };
            }

            #endregion Convert Methods

            #region AccessLevels

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
            };

            #endregion AccessLevels

            #region Equality

            public bool Equals(CmdData? other)
            {
                return other is not null && (ReferenceEquals(this, other) || option == other.option && TxData.AsSpan().SequenceEqual(other.TxData));
            }
            public override int GetHashCode()
            {
                HashCode hash = default;
                hash.Add(option);
                hash.AddBytes(TxData);
                return hash.ToHashCode();
            }

            #endregion Equality
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            #region Data Infos

            public const int BinarySize = 2;

            #endregion Data Infos

            #region Custom Methods

            public required ushort NxpStatus { get; init; }

            public required byte[] RxData { get; init; }

            #endregion Custom Methods

            #region Get Infos

            public ushort GetCmdCode()
            {
                return CmdCode;
            }
            public int GetBinaryLength()
            {
                return BinarySize + RxData.Length;
            }

            #endregion Get Infos

            #region Convert Methods

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != ((IRespData)this).GetBinaryLength())
                    throw new ConvertErrorInStructHelper();
                NxpStatus.WriteLittleEndian(span[..2]);
                RxData.AsSpan().CopyTo(span[2..]);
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
                return new()
                {
                    NxpStatus = StructHelper.ReadAsLittleEndian<ushort>(span[..2], true),
                    RxData = span[2..].ToArray(),
                };
            }

            #endregion Convert Methods

            #region Equality

            public bool Equals(RespData? other)
            {
                return other is not null && (ReferenceEquals(this, other) || NxpStatus == other.NxpStatus && RxData.AsSpan().SequenceEqual(other.RxData));
            }
            public override int GetHashCode()
            {
                HashCode hash = default;
                hash.Add(NxpStatus);
                hash.AddBytes(RxData);
                return hash.ToHashCode();
            }

            #endregion Equality
        }
    }
}
