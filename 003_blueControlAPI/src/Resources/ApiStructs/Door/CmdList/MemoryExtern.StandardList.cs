using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;

using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class MemoryExtern
{
    internal static partial class EventListMarkRecentPickedUpEventsAsPickedUp
    {
        internal sealed partial record CmdData : IApiDoorCmdData<EventListMarkRecentPickedUpEventsAsPickedUp.CmdData>
        {
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage    => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage     => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
            };
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<EventListMarkRecentPickedUpEventsAsPickedUp.RespData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => 775;
            public int GetBinaryLength() => BinarySize;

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
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                return new RespData();
            }
        }
    }
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class StandardListGetInfo
    {
        public const byte Id = 8;
        public const ushort CmdCode = 776;


        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = AccessLevelsManager.GetAccessLevels(Id, ComponentState.FertigungsAnlage);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = AccessLevelsManager.GetAccessLevels(Id, ComponentState.RohlingAnlage);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = AccessLevelsManager.GetAccessLevels(Id, ComponentState.KundenAnlage);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<StandardListGetInfo.CmdData>
        {
            public const int BinarySize = 1;
            public required StandardList StandardList { get; init; }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian<byte>((byte)StandardList, span.Slice(0, 1));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    StandardList = (StandardList)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true)
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage    => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage     => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
            };
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<StandardListGetInfo.RespData>
        {
            public const int BinarySize = 16;
            public required uint StartBlockIndexList { get; init; }
            public required uint NumberOfDataBlocks { get; init; }
            public required uint EntrySizeInBytes { get; init; }
            public required uint MaxNumberOfEntriesInList { get; init; }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian<uint>(StartBlockIndexList, span.Slice(0, 4));
                StructHelper.WriteLittleEndian<uint>(NumberOfDataBlocks, span.Slice(4, 4));
                StructHelper.WriteLittleEndian<uint>(EntrySizeInBytes, span.Slice(8, 4));
                StructHelper.WriteLittleEndian<uint>(MaxNumberOfEntriesInList, span.Slice(12, 4));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    StartBlockIndexList = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
                    NumberOfDataBlocks = StructHelper.ReadAsLittleEndian<uint>(span.Slice(4, 4), true),
                    EntrySizeInBytes = StructHelper.ReadAsLittleEndian<uint>(span.Slice(8, 4), true),
                    MaxNumberOfEntriesInList = StructHelper.ReadAsLittleEndian<uint>(span.Slice(12, 4), true)
                };
            }
        }
    }
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class StandardListInitialize
    {
        public const byte Id = 9;
        public const ushort CmdCode = 777;


        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = AccessLevelsManager.GetAccessLevels(Id, ComponentState.FertigungsAnlage);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = AccessLevelsManager.GetAccessLevels(Id, ComponentState.RohlingAnlage);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = AccessLevelsManager.GetAccessLevels(Id, ComponentState.KundenAnlage);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<StandardListInitialize.CmdData>
        {
            public const int BinarySize = 1;
            public required StandardList StandardList { get; init; }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian<byte>((byte)StandardList, span.Slice(0, 1));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    StandardList = (StandardList)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true)
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage    => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage     => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
            };
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<StandardListInitialize.RespData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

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
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                return new RespData();
            }
        }
    }
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class StandardListReadEntries
    {
        public const byte Id = 10;
        public const ushort CmdCode = 778;


        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = AccessLevelsManager.GetAccessLevels(Id, ComponentState.FertigungsAnlage);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = AccessLevelsManager.GetAccessLevels(Id, ComponentState.RohlingAnlage);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = AccessLevelsManager.GetAccessLevels(Id, ComponentState.KundenAnlage);
    }
}
