namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using blueControlAPI.Helper;
    using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
    using blueControlAPI.Resources.ApiStructs.BxpRfFe.Types;

    internal static partial class DoorCtrl
    {

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static partial class WriteUpdateBytes
        {

            public const byte Id = 64;
            public const ushort CmdCode = 832;
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed partial record CmdData : IApiBxpRfFeCmdData<WriteUpdateBytes.CmdData>, IApiBxpRfFeCmdData
            {

                public const int BinarySize = 4;

                public required uint ByteCount { get; init; }

                public required byte[] DataBytes { get; init; }

                public ushort GetCmdCode() => 0x0340;

                public int GetBinaryLength() => 4 + this.DataBytes.Length;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != this.GetBinaryLength())
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    StructHelper.WriteLittleEndian(this.ByteCount, span.Slice(0, 4));
                    this.DataBytes.AsSpan().CopyTo(span.Slice(4));
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if(span.Length < 4)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = span.Length;
                    return CmdData.FromSpan(span);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length < 4)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        ByteCount = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
                        DataBytes = span.Slice(4).ToArray(),
                    };
                }

                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return CmdData.GetAccessLevelsFor(componentState);
                }
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class UpdateBatteryConfig
        {

            public const byte Id = 49;
            public const ushort CmdCode = 817;
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiBxpRfFeCmdData<UpdateBatteryConfig.CmdData>, IApiBxpRfFeCmdData
            {

                public const int BinarySize = 68;

                public required Array68 BatteryConfigData { get; init; }

                public ushort GetCmdCode() => 817;

                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    this.BatteryConfigData.ToSpan(span.Slice(0, BinarySize));
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if(span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return CmdData.FromSpan(span.Slice(0, BinarySize));
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        BatteryConfigData = Array68.FromSpan(span.Slice(0, BinarySize)),
                    };
                }

                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return CmdData.GetAccessLevelsFor(componentState);
                }

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => UpdateBatteryConfig.AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => UpdateBatteryConfig.AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => UpdateBatteryConfig.AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }
            }

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiBxpRfFeRespData<UpdateBatteryConfig.RespData>, IApiBxpRfFeRespData
            {

                public const int BinarySize = 0;

                public ushort GetCmdCode() => 817;

                public int GetBinaryLength() => 0;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != 0)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                }

                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if(span.Length < 0)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = 0;
                    return RespData.FromSpan(span.Slice(0, 0));
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != 0)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new();
                }
            }
        }

        internal static partial class GetTkBatteryParameter
        {

            internal sealed partial record CmdData : IApiBxpRfFeCmdData<GetTkBatteryParameter.CmdData>, IApiBxpRfFeCmdData
            {

                public int GetBinaryLength() => 0;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != 0)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if(span.Length < 0)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = 0;
                    return CmdData.FromSpan(span.Slice(0, 0));
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != 0)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new();
                }

                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return CmdData.GetAccessLevelsFor(componentState);
                }

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => GetTkBatteryParameter.AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => GetTkBatteryParameter.AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => GetTkBatteryParameter.AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }
            }

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiBxpRfFeRespData<GetTkBatteryParameter.RespData>, IApiBxpRfFeRespData
            {

                public const int BinarySize = 88;

                public required byte HwTypeId { get; init; }

                public required byte HwIteration { get; init; }

                public required ushort ComponentType { get; init; }

                public required Array62 Reserve { get; init; }

                public required byte FwVersionMajor { get; init; }

                public required byte FwVersionMinor { get; init; }

                public required byte FwVersionPatch { get; init; }

                public required byte BatteryTypeId { get; init; }

                public required Array16 BatteryType { get; init; }

                public required ushort TableVersion { get; init; }

                public ushort GetCmdCode() => 816;

                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    StructHelper.WriteLittleEndian(this.HwTypeId, span.Slice(0, 1));
                    StructHelper.WriteLittleEndian(this.HwIteration, span.Slice(1, 1));
                    StructHelper.WriteLittleEndian(this.ComponentType, span.Slice(2, 2));
                    this.Reserve.ToSpan(span.Slice(4, 62));
                    StructHelper.WriteLittleEndian(this.FwVersionMajor, span.Slice(66, 1));
                    StructHelper.WriteLittleEndian(this.FwVersionMinor, span.Slice(67, 1));
                    StructHelper.WriteLittleEndian(this.FwVersionPatch, span.Slice(68, 1));
                    StructHelper.WriteLittleEndian(this.BatteryTypeId, span.Slice(69, 1));
                    this.BatteryType.ToSpan(span.Slice(70, 16));
                    StructHelper.WriteLittleEndian(this.TableVersion, span.Slice(86, 2));
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if(span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return RespData.FromSpan(span.Slice(0, BinarySize));
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        HwTypeId = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                        HwIteration = StructHelper.ReadAsLittleEndian<byte>(span.Slice(1, 1), true),
                        ComponentType = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(2, 2), true),
                        Reserve = Array62.FromSpan(span.Slice(4, 62)),
                        FwVersionMajor = StructHelper.ReadAsLittleEndian<byte>(span.Slice(66, 1), true),
                        FwVersionMinor = StructHelper.ReadAsLittleEndian<byte>(span.Slice(67, 1), true),
                        FwVersionPatch = StructHelper.ReadAsLittleEndian<byte>(span.Slice(68, 1), true),
                        BatteryTypeId = StructHelper.ReadAsLittleEndian<byte>(span.Slice(69, 1), true),
                        BatteryType = Array16.FromSpan(span.Slice(70, 16)),
                        TableVersion = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(86, 2), true),
                    };
                }
            }
        }
    }
}
