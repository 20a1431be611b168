#pragma warning disable CA2252
#pragma warning disable 0105
#pragma warning disable CSharpIsNullAnalyzer
#pragma warning disable SYSLIB1045 // use generated regex

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Options;
using Microsoft.EntityFrameworkCore;
using cb = blueControlAPI; 
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;
using Microsoft.Extensions.DependencyInjection;
using Arr16 = blueControlAPI.Resources.ApiStructs.Door.Types.Array16;


namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class MemoryExtern
{
    internal static partial class EventListReadEvents
    {
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 6)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new()
                {
                    EventList = (EventList)StructHelper.ReadAsLittleEndian<byte>(span[..1]),
                    OffsetRelation = (OffsetRelation)StructHelper.ReadAsLittleEndian<byte>(span.Slice(1, 1)),
                    Offset = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(2, 2)),
                    MaxNumberOfEvents = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(4, 2))
                };
            }
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
            };
            public bool Equals(CmdData? other) => other is not null && (ReferenceEquals(this, other) || this.EventList == other.EventList && this.OffsetRelation == other.OffsetRelation && Offset == other.Offset && MaxNumberOfEvents == other.MaxNumberOfEvents);
            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(this.EventList);
                hash.Add(this.OffsetRelation);
                hash.Add(Offset);
                hash.Add(MaxNumberOfEvents);
                return hash.ToHashCode();
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 4;
            public required ushort NumberOfEventsInResponse { get; init; }
            public required ushort NumberOfRemainingEvents { get; init; }
            public required byte[] Events { get; init; }

            public UInt16 GetCmdCode() => 0x0303;
            public Int32 GetBinaryLength() => 4 + Events.Length;
            public void ToSpan(Span<Byte> span)
            {
                if (span.Length != GetBinaryLength())
                {
                    throw new ConvertErrorInStructHelper();
                }
                StructHelper.WriteLittleEndian(this.NumberOfEventsInResponse, span[..2]);
                StructHelper.WriteLittleEndian(this.NumberOfRemainingEvents, span[2..4]);
                Events.AsSpan().CopyTo(span[4..]);
            }
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 4)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = span.Length;
                return FromSpan(span);
            }
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < 4)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new RespData
                {
                    NumberOfEventsInResponse = StructHelper.ReadAsLittleEndian<ushort>(span[..2]),
                    NumberOfRemainingEvents = StructHelper.ReadAsLittleEndian<ushort>(span[2..4]),
                    Events = span[4..].ToArray(),
                };
            }
            public bool Equals(RespData? other) => other is not null && (ReferenceEquals(this, other) || NumberOfEventsInResponse == other.NumberOfEventsInResponse && NumberOfRemainingEvents == other.NumberOfRemainingEvents && Events.AsSpan().SequenceEqual(other.Events));
            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(NumberOfEventsInResponse);
                hash.Add(NumberOfRemainingEvents);
                hash.AddBytes(Events);
                return hash.ToHashCode();
            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class EventListReadOldestNotPickedUpEventsTransaction
    {
        public const byte Id = 6;
        public const ushort CmdCode = 0x0306;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 3;
            public required EventList EventList { get; init; }
            public required ushort MaxNumberOfEvents { get; init; }

            public UInt16 GetCmdCode() => 0x0306;
            public Int32 GetBinaryLength() => 3;
            public void ToSpan(Span<Byte> span)
            {
                if (span.Length != 3)
                {
                    throw new ConvertErrorInStructHelper();
                }
                StructHelper.WriteLittleEndian((Byte)this.EventList, span[..1]);
                StructHelper.WriteLittleEndian(this.MaxNumberOfEvents, span[1..3]);
            }
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 3)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = 3;
                return FromSpan(span[..3]);
            }
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 3)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new CmdData
                {
                    EventList = (EventList)StructHelper.ReadAsLittleEndian<byte>(span[..1]),
                    MaxNumberOfEvents = StructHelper.ReadAsLittleEndian<ushort>(span[1..3]),
                };
            }
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
            };
            public bool Equals(CmdData? other) => other is not null && (ReferenceEquals(this, other) || this.EventList == other.EventList && MaxNumberOfEvents == other.MaxNumberOfEvents);
            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(this.EventList);
                hash.Add(MaxNumberOfEvents);
                return hash.ToHashCode();
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 24;
            public required ushort NumberOfEventsInResponse { get; init; }
            public required Arr16 PickupSessionId { get; init; }
            public required ushort NumberOfRemainingEvents { get; init; }
            public required uint NumberOfOverwrittenEvents { get; init; }
            public required byte[] EventTransaction { get; init; }

            public UInt16 GetCmdCode() => 0x0306;
            public Int32 GetBinaryLength() => BinarySize + EventTransaction.Length;
            public void ToSpan(Span<Byte> span)
            {
                if (span.Length != GetBinaryLength())
                {
                    throw new ConvertErrorInStructHelper();
                }
                StructHelper.WriteLittleEndian(this.NumberOfEventsInResponse, span[..2]);
                PickupSessionId.ToSpan(span[2..18]);
                StructHelper.WriteLittleEndian(this.NumberOfRemainingEvents, span[18..20]);
                StructHelper.WriteLittleEndian(this.NumberOfOverwrittenEvents, span[20..24]);
                EventTransaction.AsSpan().CopyTo(span[BinarySize..]);
            }
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = span.Length;
                return FromSpan(span);
            }
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new RespData
                {
                    NumberOfEventsInResponse = StructHelper.ReadAsLittleEndian<ushort>(span[..2]),
                    PickupSessionId = Arr16.FromSpan(span[2..18]),
                    NumberOfRemainingEvents = StructHelper.ReadAsLittleEndian<ushort>(span[18..20]),
                    NumberOfOverwrittenEvents = StructHelper.ReadAsLittleEndian<uint>(span[20..24]),
                    EventTransaction = span[BinarySize..].ToArray(),
                };
            }
            public bool Equals(RespData? other) => other is not null && (ReferenceEquals(this, other) || NumberOfEventsInResponse == other.NumberOfEventsInResponse && PickupSessionId.Equals(other.PickupSessionId) && NumberOfRemainingEvents == other.NumberOfRemainingEvents && NumberOfOverwrittenEvents == other.NumberOfOverwrittenEvents && EventTransaction.AsSpan().SequenceEqual(other.EventTransaction));
            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(NumberOfEventsInResponse);
                hash.Add(PickupSessionId);
                hash.Add(NumberOfRemainingEvents);
                hash.Add(NumberOfOverwrittenEvents);
                hash.AddBytes(EventTransaction);
                return hash.ToHashCode();
            }
        }
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Bediener, AccessLevel.Werker_Arbeitsvorbereiter, AccessLevel.Meister_Schichtleiter, AccessLevel.Zerspanungsfachkraft, AccessLevel.Einrichter, AccessLevel.Prozesstechniker];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Bediener, AccessLevel.Werker_Arbeitsvorbereiter, AccessLevel.Meister_Schichtleiter, AccessLevel.Zerspanungsfachkraft, AccessLevel.Einrichter, AccessLevel.Betreuer, AccessLevel.Erstausfuehrer];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Bediener, AccessLevel.Werker_Arbeitsvorbereiter, AccessLevel.Meister_Schichtleiter, AccessLevel.Einrichter, AccessLevel.Betreuer];
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class EventListMarkRecentPickedUpEventsAsPickedUp
    {
        public const byte Id = 7;
        public const ushort CmdCode = 0x0307;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 17;
            public required EventList EventList { get; init; }
            public required Arr16 PickupSessionId { get; init; }

            public UInt16 GetCmdCode() => 0x0307;
            public Int32 GetBinaryLength() => 17;
            public void ToSpan(Span<Byte> span)
            {
                if (span.Length != 17)
                {
                    throw new ConvertErrorInStructHelper();
                }
                StructHelper.WriteLittleEndian((Byte)this.EventList, span[..1]);
                PickupSessionId.ToSpan(span[1..17]);
            }
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 17)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = 17;
                return FromSpan(span[..17]);
            }
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 17)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new CmdData
                {
                    EventList = (EventList)StructHelper.ReadAsLittleEndian<byte>(span[..1]),
                    PickupSessionId = Arr16.FromSpan(span[1..17]),
                };
            }
        }
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Bediener, AccessLevel.Werker_Arbeitsvorbereiter, AccessLevel.Meister_Schichtleiter, AccessLevel.Zerspanungsfachkraft, AccessLevel.Einrichter, AccessLevel.Prozesstechniker];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Bediener, AccessLevel.Werker_Arbeitsvorbereiter, AccessLevel.Meister_Schichtleiter, AccessLevel.Zerspanungsfachkraft, AccessLevel.Einrichter, AccessLevel.Betreuer, AccessLevel.Erstausfuehrer];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Bediener, AccessLevel.Werker_Arbeitsvorbereiter, AccessLevel.Meister_Schichtleiter, AccessLevel.Einrichter, AccessLevel.Betreuer];
    }
}

#pragma warning restore
#pragma warning restore 0105
#pragma warning restore CSharpIsNullAnalyzer
#pragma warning restore CA2252
