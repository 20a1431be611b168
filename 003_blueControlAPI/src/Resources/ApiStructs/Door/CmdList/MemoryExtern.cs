using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Helper;
using System.CodeDom.Compiler;
namespace blueControlAPI.Resources.ApiStructs.Door.CmdList
{
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class MemoryExtern
    {
        public const byte Id = 3;
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class EventListGetInfo
        {
            public const byte Id = 1;
            public const ushort CmdCode = 769;
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiDoorRespData<RespData>
            {
                public const int BinarySize = 37;

                public required System.UInt32 StartBlockIndexList { get; init; }
                public required System.UInt32 NumberOfHeaderBlocks { get; init; }
                public required System.UInt32 NumberOfDataBlocks { get; init; }
                public required System.UInt32 EventSizeInBytes { get; init; }
                public required System.UInt32 MaxNumberOfEventsInList { get; init; }
                public required System.UInt32 IndexHeader { get; init; }
                public required System.UInt32 EventCounter { get; init; }
                public required System.UInt32 EventCounterNotPickedUp { get; init; }
                public required System.UInt32 IndexNextEvent { get; init; }
                public required System.Byte Level { get; init; }

                public ushort GetCmdCode()
                    => 769;

                public int GetBinaryLength()
                    => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();

                    StructHelper.WriteLittleEndian<System.UInt32>(StartBlockIndexList, span[0..4]);
                    StructHelper.WriteLittleEndian<System.UInt32>(NumberOfHeaderBlocks, span[4..8]);
                    StructHelper.WriteLittleEndian<System.UInt32>(NumberOfDataBlocks, span[8..12]);
                    StructHelper.WriteLittleEndian<System.UInt32>(EventSizeInBytes, span[12..16]);
                    StructHelper.WriteLittleEndian<System.UInt32>(MaxNumberOfEventsInList, span[16..20]);
                    StructHelper.WriteLittleEndian<System.UInt32>(IndexHeader, span[20..24]);
                    StructHelper.WriteLittleEndian<System.UInt32>(EventCounter, span[24..28]);
                    StructHelper.WriteLittleEndian<System.UInt32>(EventCounterNotPickedUp, span[28..32]);
                    StructHelper.WriteLittleEndian<System.UInt32>(IndexNextEvent, span[32..36]);
                    StructHelper.WriteLittleEndian<System.Byte>(Level, span[36..37]);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                        throw new ConvertErrorInStructHelper();

                    bytesRead = BinarySize;
                    return FromSpan(span[0..BinarySize]);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();

                    return new RespData
                    {
                        StartBlockIndexList = StructHelper.ReadAsLittleEndian<System.UInt32>(span[0..4]),
                        NumberOfHeaderBlocks = StructHelper.ReadAsLittleEndian<System.UInt32>(span[4..8]),
                        NumberOfDataBlocks = StructHelper.ReadAsLittleEndian<System.UInt32>(span[8..12]),
                        EventSizeInBytes = StructHelper.ReadAsLittleEndian<System.UInt32>(span[12..16]),
                        MaxNumberOfEventsInList = StructHelper.ReadAsLittleEndian<System.UInt32>(span[16..20]),
                        IndexHeader = StructHelper.ReadAsLittleEndian<System.UInt32>(span[20..24]),
                        EventCounter = StructHelper.ReadAsLittleEndian<System.UInt32>(span[24..28]),
                        EventCounterNotPickedUp = StructHelper.ReadAsLittleEndian<System.UInt32>(span[28..32]),
                        IndexNextEvent = StructHelper.ReadAsLittleEndian<System.UInt32>(span[32..36]),
                        Level = StructHelper.ReadAsLittleEndian<System.Byte>(span[36..37]),
                    };
                }



            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiDoorCmdData<CmdData>
            {
                public const int BinarySize = 1;

                public required EventList EventList { get; init; }

                public ushort GetCmdCode()
                    => 769;

                public int GetBinaryLength()
                    => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();

                    StructHelper.WriteLittleEndian<byte>((byte)EventList, span[0..1]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                        throw new ConvertErrorInStructHelper();

                    bytesRead = BinarySize;
                    return FromSpan(span[0..BinarySize]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();

                    return new CmdData
                    {
                        EventList = (EventList)StructHelper.ReadAsLittleEndian<byte>(span[0..1]),
                    };
                }

                IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
                    => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                    => componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, $"Unknown Component State")
                    };


            }
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Viewer,AccessLevel.ViewerWithTestCrcSend,AccessLevel.Operator,AccessLevel.Service,];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Viewer,AccessLevel.ViewerWithTestCrcSend,AccessLevel.Operator,AccessLevel.Service,];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Service,AccessLevel.Viewer,AccessLevel.ViewerWithTestCrcSend,];
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class EventListInitialize
        {
            public const byte Id = 2;
            public const ushort CmdCode = 770;
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiDoorRespData<RespData>
            {
                public const int BinarySize = 0;

                public ushort GetCmdCode()
                    => 770;

                public int GetBinaryLength()
                    => BinarySize;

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
                    return FromSpan(span[0..BinarySize]);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();

                    return new RespData
                    {
                    };
                }



            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiDoorCmdData<CmdData>
            {
                public const int BinarySize = 1;

                public required EventList EventList { get; init; }

                public ushort GetCmdCode()
                    => 770;

                public int GetBinaryLength()
                    => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();

                    StructHelper.WriteLittleEndian<byte>((byte)EventList, span[0..1]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                        throw new ConvertErrorInStructHelper();

                    bytesRead = BinarySize;
                    return FromSpan(span[0..BinarySize]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();

                    return new CmdData
                    {
                        EventList = (EventList)StructHelper.ReadAsLittleEndian<byte>(span[0..1]),
                    };
                }

                IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
                    => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                    => componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, $"Unknown Component State")
                    };


            }
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Viewer,AccessLevel.ViewerWithTestCrcSend,AccessLevel.Operator,AccessLevel.Service,];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Viewer,AccessLevel.ViewerWithTestCrcSend,AccessLevel.Operator,AccessLevel.Service,];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Service,AccessLevel.Viewer,AccessLevel.ViewerWithTestCrcSend,];
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static partial class EventListReadEvents
        {
            public const byte Id = 3;
            public const ushort CmdCode = 771;
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
            {
                public const int BinarySize = 6;

                public required EventList EventList { get; init; }
                public required OffsetRelation OffsetRelation { get; init; }
                public required System.UInt16 Offset { get; init; }
                public required System.UInt16 MaxNumberOfEvents { get; init; }

                public ushort GetCmdCode()
                    => 771;

                public int GetBinaryLength()
                    => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();

                    StructHelper.WriteLittleEndian<byte>((byte)EventList, span[0..1]);
                    StructHelper.WriteLittleEndian<byte>((byte)OffsetRelation, span[1..2]);
                    StructHelper.WriteLittleEndian<System.UInt16>(Offset, span[2..4]);
                    StructHelper.WriteLittleEndian<System.UInt16>(MaxNumberOfEvents, span[4..6]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                        throw new ConvertErrorInStructHelper();

                    bytesRead = BinarySize;
                    return FromSpan(span[0..BinarySize]);
                }



            }
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = EventListGetInfo.AccessLevelsFertigungsAnlage;
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = EventListGetInfo.AccessLevelsRohlingAnlage;
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = EventListGetInfo.AccessLevelsKundenAnlage;
        }
    }
}
