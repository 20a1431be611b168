using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Types;
using VariableSystemData = blueControlAPI.Resources.ApiStructs.Door.CmdList.VariableSystemData;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList {
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class MemoryExtern {
		public const byte Id = 0x07;

		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal static class EventListGetInfo {
			public const byte Id = 0x00;

			public const ushort CmdCode = 0x0700;

			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.User, AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.User, AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.User, AccessLevel.Admin, AccessLevel.System);

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>{
				public required EventList EventList { get; init; }

				public const int BinarySize = 1;

				public ushort GetCmdCode() => CmdCode;
				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					StructHelper.WriteLittleEndian( (byte)EventList, span.Slice(0, 1));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new CmdData {
						EventList = (EventList)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1)),
					};
				}

				IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
					return GetAccessLevelsFor(componentState);
				}

				public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
					return componentState switch {
						ComponentState.FertigungsAnlage => MemoryExtern.EventListGetInfo.AccessLevelsFertigungsAnlage,
						ComponentState.RohlingAnlage => MemoryExtern.EventListGetInfo.AccessLevelsRohlingAnlage,
						ComponentState.KundenAnlage => MemoryExtern.EventListGetInfo.AccessLevelsKundenAnlage,
						_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
					};
				}
			}

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record RespData : IApiBxpRfFeRespData<RespData>{
				public required uint StartBlockIndexList { get; init; }
				public required uint NumberOfHeaderBlocks { get; init; }
				public required uint NumberOfDataBlocks { get; init; }
				public required uint EventSizeInBytes { get; init; }
				public required uint MaxNumberOfEventsInList { get; init; }
				public required uint IndexHeader { get; init; }
				public required uint EventCounter { get; init; }
				public required uint EventCounterNotPickedUp { get; init; }
				public required uint IndexNextEvent { get; init; }
				public required byte Level { get; init; }

				public const int BinarySize = 37;

				public ushort GetCmdCode() => CmdCode;

				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					StructHelper.WriteLittleEndian(StartBlockIndexList, span.Slice(0, 4));
					StructHelper.WriteLittleEndian(NumberOfHeaderBlocks, span.Slice(4, 4));
					StructHelper.WriteLittleEndian(NumberOfDataBlocks, span.Slice(8, 4));
					StructHelper.WriteLittleEndian(EventSizeInBytes, span.Slice(12, 4));
					StructHelper.WriteLittleEndian(MaxNumberOfEventsInList, span.Slice(16, 4));
					StructHelper.WriteLittleEndian(IndexHeader, span.Slice(20, 4));
					StructHelper.WriteLittleEndian(EventCounter, span.Slice(24, 4));
					StructHelper.WriteLittleEndian(EventCounterNotPickedUp, span.Slice(28, 4));
					StructHelper.WriteLittleEndian(IndexNextEvent, span.Slice(32, 4));
					StructHelper.WriteLittleEndian(Level, span.Slice(36, 1));
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new RespData {
						StartBlockIndexList = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4)),
						NumberOfHeaderBlocks = StructHelper.ReadAsLittleEndian<uint>(span.Slice(4, 4)),
						NumberOfDataBlocks = StructHelper.ReadAsLittleEndian<uint>(span.Slice(8, 4)),
						EventSizeInBytes = StructHelper.ReadAsLittleEndian<uint>(span.Slice(12, 4)),
						MaxNumberOfEventsInList = StructHelper.ReadAsLittleEndian<uint>(span.Slice(16, 4)),
						IndexHeader = StructHelper.ReadAsLittleEndian<uint>(span.Slice(20, 4)),
						EventCounter = StructHelper.ReadAsLittleEndian<uint>(span.Slice(24, 4)),
						EventCounterNotPickedUp = StructHelper.ReadAsLittleEndian<uint>(span.Slice(28, 4)),
						IndexNextEvent = StructHelper.ReadAsLittleEndian<uint>(span.Slice(32, 4)),
						Level = StructHelper.ReadAsLittleEndian<byte>(span.Slice(36, 1)),
					};
				}
			}
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal static class EventListInitialize {
			public const byte Id = 0x01;

			public const ushort CmdCode = 0x0701;

			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.User, AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.User, AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.System);

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>{
				public required EventList EventList { get; init; }

				public const int BinarySize = 1;

				public ushort GetCmdCode() => CmdCode;
				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					StructHelper.WriteLittleEndian( (byte)EventList, span.Slice(0, 1));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new CmdData {
						EventList = (EventList)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1)),
					};
				}

				IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
					return GetAccessLevelsFor(componentState);
				}

				public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
					return componentState switch {
						ComponentState.FertigungsAnlage => MemoryExtern.EventListInitialize.AccessLevelsFertigungsAnlage,
						ComponentState.RohlingAnlage => MemoryExtern.EventListInitialize.AccessLevelsRohlingAnlage,
						ComponentState.KundenAnlage => MemoryExtern.EventListInitialize.AccessLevelsKundenAnlage,
						_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
					};
				}
			}

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record RespData : IApiBxpRfFeRespData<RespData>{
				public const int BinarySize = 0;

				public ushort GetCmdCode() => CmdCode;

				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new RespData {
					};
				}
			}
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal static class EventListReadEvents {
			public const byte Id = 0x02;

			public const ushort CmdCode = 0x0702;

			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.User, AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.User, AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.User, AccessLevel.Admin, AccessLevel.System);

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>{
				public required EventList EventList { get; init; }
				public required OffsetRelation OffsetRelation { get; init; }
				public required ushort Offset { get; init; }
				public required ushort MaxNumberOfEvents { get; init; }

				public const int BinarySize = 6;

				public ushort GetCmdCode() => CmdCode;
				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					StructHelper.WriteLittleEndian( (byte)EventList, span.Slice(0, 1));
					StructHelper.WriteLittleEndian( (byte)OffsetRelation, span.Slice(1, 1));
					StructHelper.WriteLittleEndian(Offset, span.Slice(2, 2));
					StructHelper.WriteLittleEndian(MaxNumberOfEvents, span.Slice(4, 2));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new CmdData {
						EventList = (EventList)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1)),
						OffsetRelation = (OffsetRelation)StructHelper.ReadAsLittleEndian<byte>(span.Slice(1, 1)),
						Offset = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(2, 2)),
						MaxNumberOfEvents = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(4, 2)),
					};
				}

				IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
					return GetAccessLevelsFor(componentState);
				}

				public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
					return componentState switch {
						ComponentState.FertigungsAnlage => MemoryExtern.EventListReadEvents.AccessLevelsFertigungsAnlage,
						ComponentState.RohlingAnlage => MemoryExtern.EventListReadEvents.AccessLevelsRohlingAnlage,
						ComponentState.KundenAnlage => MemoryExtern.EventListReadEvents.AccessLevelsKundenAnlage,
						_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
					};
				}
			}

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record RespData : IApiBxpRfFeRespData<RespData>{
				public required ushort NumberOfEventsInResponse { get; init; }
				public required ushort NumberOfRemainingEvents { get; init; }
				public required byte[] Events { get; init; }

				public const int BinarySize = 4;

				public ushort GetCmdCode() => CmdCode;

				public int GetBinaryLength() => 4 + Events.Length;

				public void ToSpan(Span<byte> span) {
					if (span.Length != GetBinaryLength()) {
						throw new ConvertErrorInStructHelper();
					}
					StructHelper.WriteLittleEndian(NumberOfEventsInResponse, span.Slice(0, 2));
					StructHelper.WriteLittleEndian(NumberOfRemainingEvents, span.Slice(2, 2));
					Events.AsSpan().CopyTo(span.Slice(4));
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = span.Length;
					return FromSpan(span);
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new RespData {
						NumberOfEventsInResponse = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2)),
						NumberOfRemainingEvents = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(2, 2)),
						Events = span.Slice(4).ToArray(),
					};
				}

				public bool Equals(RespData? other) {
					return other is not null && (ReferenceEquals(this, other) || NumberOfEventsInResponse == other.NumberOfEventsInResponse && NumberOfRemainingEvents == other.NumberOfRemainingEvents && Events.AsSpan().SequenceEqual(other.Events));
				}

				public override int GetHashCode() {
					var hashCode = new HashCode();
					hashCode.Add(NumberOfEventsInResponse);
					hashCode.Add(NumberOfRemainingEvents);
					hashCode.AddBytes(Events);
					return hashCode.ToHashCode();
				}
			}
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal static class VariableSystemDataInitialize {
			public const byte Id = 0x03;

			public const ushort CmdCode = 0x0703;

			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.System);

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>{
				public const int BinarySize = 0;

				public ushort GetCmdCode() => CmdCode;
				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new CmdData {
					};
				}

				IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
					return GetAccessLevelsFor(componentState);
				}

				public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
					return componentState switch {
						ComponentState.FertigungsAnlage => MemoryExtern.VariableSystemDataInitialize.AccessLevelsFertigungsAnlage,
						ComponentState.RohlingAnlage => MemoryExtern.VariableSystemDataInitialize.AccessLevelsRohlingAnlage,
						ComponentState.KundenAnlage => MemoryExtern.VariableSystemDataInitialize.AccessLevelsKundenAnlage,
						_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
					};
				}
			}

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record RespData : IApiBxpRfFeRespData<RespData>{
				public const int BinarySize = 0;

				public ushort GetCmdCode() => CmdCode;

				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new RespData {
					};
				}
			}
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal static class VariableSystemDataWrite {
			public const byte Id = 0x04;

			public const ushort CmdCode = 0x0704;

			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.System);

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>{
				public required VariableSystemData Parameter { get; init; }
				public required uint Data { get; init; }

				public const int BinarySize = 5;

				public ushort GetCmdCode() => CmdCode;
				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					StructHelper.WriteLittleEndian( (byte)Parameter, span.Slice(0, 1));
					StructHelper.WriteLittleEndian(Data, span.Slice(1, 4));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new CmdData {
						Parameter = (VariableSystemData)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1)),
						Data = StructHelper.ReadAsLittleEndian<uint>(span.Slice(1, 4)),
					};
				}

				IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
					return GetAccessLevelsFor(componentState);
				}

				public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
					return componentState switch {
						ComponentState.FertigungsAnlage => MemoryExtern.VariableSystemDataWrite.AccessLevelsFertigungsAnlage,
						ComponentState.RohlingAnlage => MemoryExtern.VariableSystemDataWrite.AccessLevelsRohlingAnlage,
						ComponentState.KundenAnlage => MemoryExtern.VariableSystemDataWrite.AccessLevelsKundenAnlage,
						_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
					};
				}
			}

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record RespData : IApiBxpRfFeRespData<RespData>{
				public const int BinarySize = 0;

				public ushort GetCmdCode() => CmdCode;

				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new RespData {
					};
				}
			}
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal static class VariableSystemDataRead {
			public const byte Id = 0x05;

			public const ushort CmdCode = 0x0705;

			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.System);

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>{
				public required VariableSystemData Parameter { get; init; }

				public const int BinarySize = 1;

				public ushort GetCmdCode() => CmdCode;
				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					StructHelper.WriteLittleEndian( (byte)Parameter, span.Slice(0, 1));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new CmdData {
						Parameter = (VariableSystemData)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1)),
					};
				}

				IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
					return GetAccessLevelsFor(componentState);
				}

				public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
					return componentState switch {
						ComponentState.FertigungsAnlage => MemoryExtern.VariableSystemDataRead.AccessLevelsFertigungsAnlage,
						ComponentState.RohlingAnlage => MemoryExtern.VariableSystemDataRead.AccessLevelsRohlingAnlage,
						ComponentState.KundenAnlage => MemoryExtern.VariableSystemDataRead.AccessLevelsKundenAnlage,
						_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
					};
				}
			}

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record RespData : IApiBxpRfFeRespData<RespData>{
				public required uint Data { get; init; }

				public const int BinarySize = 4;

				public ushort GetCmdCode() => CmdCode;
				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					StructHelper.WriteLittleEndian(Data, span.Slice(0, 4));
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new RespData {
						Data = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4)),
					};
				}
			}
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal static class EventListReadOldestNotPickedUpEvents {
			public const byte Id = 0x06;

			public const ushort CmdCode = 0x0706;

			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.User, AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.User, AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.User, AccessLevel.Admin, AccessLevel.System);

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>{
				public required EventList EventList { get; init; }
				public required ushort MaxNumberOfEvents { get; init; }

				public const int BinarySize = 3;

				public ushort GetCmdCode() => CmdCode;
				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					StructHelper.WriteLittleEndian( (byte)EventList, span.Slice(0, 1));
					StructHelper.WriteLittleEndian(MaxNumberOfEvents, span.Slice(1, 2));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new CmdData {
						EventList = (EventList)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1)),
						MaxNumberOfEvents = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(1, 2)),
					};
				}

				IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
					return GetAccessLevelsFor(componentState);
				}

				public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
					return componentState switch {
						ComponentState.FertigungsAnlage => MemoryExtern.EventListReadOldestNotPickedUpEvents.AccessLevelsFertigungsAnlage,
						ComponentState.RohlingAnlage => MemoryExtern.EventListReadOldestNotPickedUpEvents.AccessLevelsRohlingAnlage,
						ComponentState.KundenAnlage => MemoryExtern.EventListReadOldestNotPickedUpEvents.AccessLevelsKundenAnlage,
						_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
					};
				}
			}

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record RespData : IApiBxpRfFeRespData<RespData>{
				public required ushort NumberOfEventsInResponse { get; init; }
				public required Array16 PickupSessionId { get; init; }
				public required ushort NumberOfRemainingEvents { get; init; }
				public required uint NumberOfOverwrittenEvents { get; init; }
				public required byte[] Events { get; init; }

				public const int BinarySize = 24;

				public ushort GetCmdCode() => CmdCode;

				public int GetBinaryLength() => BinarySize + Events.Length;

				public void ToSpan(Span<byte> span) {
					if (span.Length != GetBinaryLength()) {
						throw new ConvertErrorInStructHelper();
					}
					StructHelper.WriteLittleEndian(NumberOfEventsInResponse, span.Slice(0, 2));
					PickupSessionId.ToSpan(span.Slice(2, 16));
					StructHelper.WriteLittleEndian(NumberOfRemainingEvents, span.Slice(18, 2));
					StructHelper.WriteLittleEndian(NumberOfOverwrittenEvents, span.Slice(20, 4));
					Events.AsSpan().CopyTo(span.Slice(BinarySize));
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = span.Length;
					return FromSpan(span);
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new RespData {
						NumberOfEventsInResponse = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2)),
						PickupSessionId = Array16.FromSpan(span.Slice(2, 16)),
						NumberOfRemainingEvents = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(18, 2)),
						NumberOfOverwrittenEvents = StructHelper.ReadAsLittleEndian<uint>(span.Slice(20, 4)),
						Events = span.Slice(BinarySize).ToArray(),
					};
				}

				public bool Equals(RespData? other) {
					return other is not null && (ReferenceEquals(this, other) || NumberOfEventsInResponse == other.NumberOfEventsInResponse && PickupSessionId.Equals(other.PickupSessionId) && NumberOfRemainingEvents == other.NumberOfRemainingEvents && NumberOfOverwrittenEvents == other.NumberOfOverwrittenEvents && Events.AsSpan().SequenceEqual(other.Events));
				}

				public override int GetHashCode() {
					var hashCode = new HashCode();
					hashCode.Add(NumberOfEventsInResponse);
					hashCode.Add(PickupSessionId);
					hashCode.Add(NumberOfRemainingEvents);
					hashCode.Add(NumberOfOverwrittenEvents);
					hashCode.AddBytes(Events);
					return hashCode.ToHashCode();
				}
			}
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal static class EventListMarkRecentPickedUpEventsAsPickedUp {
			public const byte Id = 0x07;

			public const ushort CmdCode = 0x0707;

			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.User, AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.User, AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.User, AccessLevel.Admin, AccessLevel.System);

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>{
				public required EventList EventList { get; init; }
				public required Array16 PickupSessionId { get; init; }

				public const int BinarySize = 17;

				public ushort GetCmdCode() => CmdCode;
				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					StructHelper.WriteLittleEndian( (byte)EventList, span.Slice(0, 1));
					PickupSessionId.ToSpan(span.Slice(1, 16));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new CmdData {
						EventList = (EventList)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1)),
						PickupSessionId = Array16.FromSpan(span.Slice(1, 16)),
					};
				}

				IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
					return GetAccessLevelsFor(componentState);
				}

				public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
					return componentState switch {
						ComponentState.FertigungsAnlage => MemoryExtern.EventListMarkRecentPickedUpEventsAsPickedUp.AccessLevelsFertigungsAnlage,
						ComponentState.RohlingAnlage => MemoryExtern.EventListMarkRecentPickedUpEventsAsPickedUp.AccessLevelsRohlingAnlage,
						ComponentState.KundenAnlage => MemoryExtern.EventListMarkRecentPickedUpEventsAsPickedUp.AccessLevelsKundenAnlage,
						_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
					};
				}
			}

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record RespData : IApiBxpRfFeRespData<RespData>{
				public const int BinarySize = 0;

				public ushort GetCmdCode() => CmdCode;

				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new RespData {
					};
				}
			}
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal static class EventListResetNotPickedUpEventsCounter {
			public const byte Id = 0x08;

			public const ushort CmdCode = 0x0708;

			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.User, AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.User, AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.User, AccessLevel.Admin, AccessLevel.System);

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>{
				public required EventList EventList { get; init; }

				public const int BinarySize = 1;

				public ushort GetCmdCode() => CmdCode;
				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					StructHelper.WriteLittleEndian( (byte)EventList, span.Slice(0, 1));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new CmdData {
						EventList = (EventList)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1)),
					};
				}

				IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
					return GetAccessLevelsFor(componentState);
				}

				public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
					return componentState switch {
						ComponentState.FertigungsAnlage => MemoryExtern.EventListResetNotPickedUpEventsCounter.AccessLevelsFertigungsAnlage,
						ComponentState.RohlingAnlage => MemoryExtern.EventListResetNotPickedUpEventsCounter.AccessLevelsRohlingAnlage,
						ComponentState.KundenAnlage => MemoryExtern.EventListResetNotPickedUpEventsCounter.AccessLevelsKundenAnlage,
						_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
					};
				}
			}

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record RespData : IApiBxpRfFeRespData<RespData>{
				public const int BinarySize = 0;

				public ushort GetCmdCode() => CmdCode;

				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new RespData {
					};
				}
			}
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal static class UpdateMetaDataInitialize {
			public const byte Id = 0x09;

			public const ushort CmdCode = 0x0709;

			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.System);
			public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.System);

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>{
				public const int BinarySize = 0;

				public ushort GetCmdCode() => CmdCode;
				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static CmdData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new CmdData {
					};
				}

				IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
					return GetAccessLevelsFor(componentState);
				}

				public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
					return componentState switch {
						ComponentState.FertigungsAnlage => MemoryExtern.UpdateMetaDataInitialize.AccessLevelsFertigungsAnlage,
						ComponentState.RohlingAnlage => MemoryExtern.UpdateMetaDataInitialize.AccessLevelsRohlingAnlage,
						ComponentState.KundenAnlage => MemoryExtern.UpdateMetaDataInitialize.AccessLevelsKundenAnlage,
						_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
					};
				}
			}

			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed record RespData : IApiBxpRfFeRespData<RespData>{
				public const int BinarySize = 0;

				public ushort GetCmdCode() => CmdCode;

				public int GetBinaryLength() => BinarySize;

				public void ToSpan(Span<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
					if (span.Length < BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					bytesRead = BinarySize;
					return FromSpan(span.Slice(0, BinarySize));
				}

				public static RespData FromSpan(ReadOnlySpan<byte> span) {
					if (span.Length != BinarySize) {
						throw new ConvertErrorInStructHelper();
					}
					return new RespData {
					};
				}
			}
		}
	}
}
