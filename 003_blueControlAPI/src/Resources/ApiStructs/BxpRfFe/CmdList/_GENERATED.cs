#pragma warning disable
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Text;
using System.Linq;
using System.Buffers;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;


namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList {
    internal static partial class DoorCtrl {
        #line 1 "BxpRfFe/CmdList.apia.yaml"
internal static partial class ReadBatteryInfo
{
	#region Commands
	/// <summary>
	/// Original routing key: DoorCtrl-ReadBatteryInfo-Cmd
	/// </summary>
	internal sealed partial record CmdData : IApiBxpRfFeCmdData<CmdData>
	{
		private CmdData(CmdData original)
		{
		}
	}
	#endregion Commands

	#region Responses
	/// <summary>
	/// Original routing key: DoorCtrl-ReadBatteryInfo-Resp
	/// </summary>
	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal sealed record RespData : IApiBxpRfFeRespData<RespData>
	{
		public const int BinarySize = 14;
		public required uint TimeUtc { get; init; }
		public required byte RemainingBatteryCapacity { get; init; }
		public required byte BadBatteryFlags { get; init; }
		public required uint NumberOfAccessAttempts { get; init; }
		public required uint NumberOfAccessAttemptsSinceLastBatteryChange { get; init; }
		public ushort GetCmdCode()
			=> 788;
		public int GetBinaryLength()
			=> BinarySize;
		public void ToSpan(Span<byte> span)
		{
			if (span.Length != BinarySize)
				throw new ConvertErrorInStructHelper();
			StructHelper.WriteLittleEndian(TimeUtc, span.Slice(0, 4));
			StructHelper.WriteLittleEndian(RemainingBatteryCapacity, span.Slice(4, 1));
			StructHelper.WriteLittleEndian(BadBatteryFlags, span.Slice(5, 1));
			StructHelper.WriteLittleEndian(NumberOfAccessAttempts, span.Slice(6, 4));
			StructHelper.WriteLittleEndian(NumberOfAccessAttemptsSinceLastBatteryChange, span.Slice(10, 4));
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
				TimeUtc = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
				RemainingBatteryCapacity = StructHelper.ReadAsLittleEndian<byte>(span.Slice(4, 1), true),
				BadBatteryFlags = StructHelper.ReadAsLittleEndian<byte>(span.Slice(5, 1), true),
				NumberOfAccessAttempts = StructHelper.ReadAsLittleEndian<uint>(span.Slice(6, 4), true),
				NumberOfAccessAttemptsSinceLastBatteryChange = StructHelper.ReadAsLittleEndian<uint>(span.Slice(10, 4), true),
			};
		}

		#region Equality members

		public bool Equals(RespData? other)
		{
			if (other is null)
				return false;
			return ReferenceEquals(this, other) || TimeUtc == other.TimeUtc && RemainingBatteryCapacity == other.RemainingBatteryCapacity && BadBatteryFlags == other.BadBatteryFlags && NumberOfAccessAttempts == other.NumberOfAccessAttempts && NumberOfAccessAttemptsSinceLastBatteryChange == other.NumberOfAccessAttemptsSinceLastBatteryChange;
		}

		public override int GetHashCode()
		{
			HashCode hashCode = default;
			hashCode.Add(TimeUtc);
			hashCode.Add(RemainingBatteryCapacity);
			hashCode.Add(BadBatteryFlags);
			hashCode.Add(NumberOfAccessAttempts);
			hashCode.Add(NumberOfAccessAttemptsSinceLastBatteryChange);
			return hashCode.ToHashCode();
		}

		public override string ToString()
		{
			var builder = new StringBuilder();
			builder.Append(nameof(RespData)).Append(" { ");
			if (PrintMembers(builder))
				builder.Append(' ');
			builder.Append('}');

			return builder.ToString();
		}

		private bool PrintMembers(StringBuilder builder)
		{
			RuntimeHelpers.EnsureSufficientExecutionStack();

			builder.Append(nameof(TimeUtc)).Append(" = ");
			builder.Append(TimeUtc.ToString());
			builder.Append(", ");
			builder.Append(nameof(RemainingBatteryCapacity)).Append(" = ");
			builder.Append(RemainingBatteryCapacity.ToString());
			builder.Append(", ");
			builder.Append(nameof(BadBatteryFlags)).Append(" = ");
			builder.Append(BadBatteryFlags.ToString());
			builder.Append(", ");
			builder.Append(nameof(NumberOfAccessAttempts)).Append(" = ");
			builder.Append(NumberOfAccessAttempts.ToString());
			builder.Append(", ");
			builder.Append(nameof(NumberOfAccessAttemptsSinceLastBatteryChange)).Append(" = ");
			builder.Append(NumberOfAccessAttemptsSinceLastBatteryChange.ToString());

			return true;
		}

		[SetsRequiredMembers]
		private RespData(RespData original)
		{
			TimeUtc = original.TimeUtc;
			RemainingBatteryCapacity = original.RemainingBatteryCapacity;
			BadBatteryFlags = original.BadBatteryFlags;
			NumberOfAccessAttempts = original.NumberOfAccessAttempts;
			NumberOfAccessAttemptsSinceLastBatteryChange = original.NumberOfAccessAttemptsSinceLastBatteryChange;
		}

		#endregion Equality members
	}
	#endregion Responses
}
#line hidden
        #line 1 "BxpRfFe/CmdList.apia.yaml"
[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class EventListReadEvents
{
	public const byte Id = 32;
	public const ushort CmdCode = 800;

	public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =  [
		AccessLevel.MasterAdmin,
		AccessLevel.MasterKey,
		AccessLevel.AdminKey,
		AccessLevel.AuditKey
	];
	public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =  [
	];
	public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =  [
		AccessLevel.MasterAdmin,
		AccessLevel.MasterKey,
		AccessLevel.AdminKey,
		AccessLevel.AuditKey
	];

	#region Commands
	/// <summary>
	/// Original routing key: DoorCtrl-EventListReadEvents-Cmd
	/// </summary>
	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
	{
		public const int BinarySize = 6;
		public required byte DoorEventList { get; init; }
		public required byte OffsetRelation { get; init; }
		public required ushort Offset { get; init; }
		public required ushort MaxNumberOfEvents { get; init; }
		public ushort GetCmdCode()
			=> 800;
		public int GetBinaryLength()
			=> BinarySize;
		public void ToSpan(Span<byte> span)
		{
			if (span.Length != BinarySize)
				throw new ConvertErrorInStructHelper();
			StructHelper.WriteLittleEndian(DoorEventList, span.Slice(0, 1));
			StructHelper.WriteLittleEndian(OffsetRelation, span.Slice(1, 1));
			StructHelper.WriteLittleEndian(Offset, span.Slice(2, 2));
			StructHelper.WriteLittleEndian(MaxNumberOfEvents, span.Slice(4, 2));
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
				DoorEventList = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
				OffsetRelation = StructHelper.ReadAsLittleEndian<byte>(span.Slice(1, 1), true),
				Offset = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(2, 2), true),
				MaxNumberOfEvents = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(4, 2), true),
			};
		}

		#region
		IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
		{
			return GetAccessLevelsFor(componentState);
		}

		public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
		{
			return componentState switch
			{
				ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
				ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
				ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
				_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
			};
		}
		#endregion

		#region Equality members

		public bool Equals(CmdData? other)
		{
			if (other is null)
				return false;
			return ReferenceEquals(this, other) || DoorEventList == other.DoorEventList && OffsetRelation == other.OffsetRelation && Offset == other.Offset && MaxNumberOfEvents == other.MaxNumberOfEvents;
		}

		public override int GetHashCode()
		{
			HashCode hashCode = default;
			hashCode.Add(DoorEventList);
			hashCode.Add(OffsetRelation);
			hashCode.Add(Offset);
			hashCode.Add(MaxNumberOfEvents);
			return hashCode.ToHashCode();
		}

		public override string ToString()
		{
			var builder = new StringBuilder();
			builder.Append(nameof(CmdData)).Append(" { ");
			if (PrintMembers(builder))
				builder.Append(' ');
			builder.Append('}');

			return builder.ToString();
		}

		private bool PrintMembers(StringBuilder builder)
		{
			RuntimeHelpers.EnsureSufficientExecutionStack();

			builder.Append(nameof(DoorEventList)).Append(" = ");
			builder.Append(DoorEventList.ToString());
			builder.Append(", ");
			builder.Append(nameof(OffsetRelation)).Append(" = ");
			builder.Append(OffsetRelation.ToString());
			builder.Append(", ");
			builder.Append(nameof(Offset)).Append(" = ");
			builder.Append(Offset.ToString());
			builder.Append(", ");
			builder.Append(nameof(MaxNumberOfEvents)).Append(" = ");
			builder.Append(MaxNumberOfEvents.ToString());

			return true;
		}

		[SetsRequiredMembers]
		private CmdData(CmdData original)
		{
			DoorEventList = original.DoorEventList;
			OffsetRelation = original.OffsetRelation;
			Offset = original.Offset;
			MaxNumberOfEvents = original.MaxNumberOfEvents;
		}

		#endregion Equality members
	}
	#endregion Commands

	#region Responses
	/// <summary>
	/// Original routing key: DoorCtrl-EventListReadEvents-Resp
	/// </summary>
	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal sealed record RespData : IApiBxpRfFeRespData<RespData>
	{
		public const int BinarySize = 4;
		public required ushort NumberOfEventsInResponse { get; init; }
		public required ushort NumberOfRemainingEvents { get; init; }
		public required byte[] Events { get; init; }
		public ushort GetCmdCode()
			=> 800;
		public int GetBinaryLength()
			=> BinarySize + Events.Length;
		public void ToSpan(Span<byte> span)
		{
			if (span.Length != GetBinaryLength())
				throw new ConvertErrorInStructHelper();
			StructHelper.WriteLittleEndian(NumberOfEventsInResponse, span.Slice(0, 2));
			StructHelper.WriteLittleEndian(NumberOfRemainingEvents, span.Slice(2, 2));
			Events.AsSpan().CopyTo(span.Slice(4));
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
				NumberOfEventsInResponse = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2), true),
				NumberOfRemainingEvents = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(2, 2), true),
				Events = span.Slice(4).ToArray(),
			};
		}

		#region Equality members

		public bool Equals(RespData? other)
		{
			if (other is null)
				return false;
			return ReferenceEquals(this, other) || NumberOfEventsInResponse == other.NumberOfEventsInResponse && NumberOfRemainingEvents == other.NumberOfRemainingEvents && Events.AsSpan().SequenceEqual(other.Events);
		}

		public override int GetHashCode()
		{
			HashCode hashCode = default;
			hashCode.Add(NumberOfEventsInResponse);
			hashCode.Add(NumberOfRemainingEvents);
			hashCode.AddBytes(Events);
			return hashCode.ToHashCode();
		}

		public override string ToString()
		{
			var builder = new StringBuilder();
			builder.Append(nameof(RespData)).Append(" { ");
			if (PrintMembers(builder))
				builder.Append(' ');
			builder.Append('}');

			return builder.ToString();
		}

		private bool PrintMembers(StringBuilder builder)
		{
			RuntimeHelpers.EnsureSufficientExecutionStack();

			builder.Append(nameof(NumberOfEventsInResponse)).Append(" = ");
			builder.Append(NumberOfEventsInResponse.ToString());
			builder.Append(", ");
			builder.Append(nameof(NumberOfRemainingEvents)).Append(" = ");
			builder.Append(NumberOfRemainingEvents.ToString());
			builder.Append(", ");
			builder.Append(nameof(Events)).Append(" = ");
			builder.Append(Events);

			return true;
		}

		[SetsRequiredMembers]
		private RespData(RespData original)
		{
			NumberOfEventsInResponse = original.NumberOfEventsInResponse;
			NumberOfRemainingEvents = original.NumberOfRemainingEvents;
			Events = original.Events;
		}

		#endregion Equality members
	}
	#endregion Responses
}
#line hidden
        #line 1 "BxpRfFe/CmdList.apia.yaml"
[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static partial class EventListReadOldestNotPickedUpEventsTransaction
{
	public const byte Id = 33;
	public const ushort CmdCode = 801;

	public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =  [
		AccessLevel.MasterAdmin,
		AccessLevel.MasterKey,
		AccessLevel.AdminKey,
		AccessLevel.AuditKey
	];
	public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =  [
	];
	public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =  [
		AccessLevel.MasterAdmin,
		AccessLevel.MasterKey,
		AccessLevel.AdminKey,
		AccessLevel.AuditKey
	];

	#region Commands
	/// <summary>
	/// Original routing key: DoorCtrl-EventListReadOldestNotPickedUpEventsTransaction-Cmd
	/// </summary>
	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
	{
		public const int BinarySize = 3;
		public required byte DoorEventList { get; init; }
		public required ushort MaxNumberOfEvents { get; init; }
		public ushort GetCmdCode()
			=> 801;
		public int GetBinaryLength()
			=> BinarySize;
		public void ToSpan(Span<byte> span)
		{
			if (span.Length != BinarySize)
				throw new ConvertErrorInStructHelper();
			StructHelper.WriteLittleEndian(DoorEventList, span.Slice(0, 1));
			StructHelper.WriteLittleEndian(MaxNumberOfEvents, span.Slice(1, 2));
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
				DoorEventList = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
				MaxNumberOfEvents = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(1, 2), true),
			};
		}

		#region
		IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
		{
			return GetAccessLevelsFor(componentState);
		}

		public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
		{
			return componentState switch
			{
				ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
				ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
				ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
				_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
			};
		}
		#endregion

		#region Equality members

		public bool Equals(CmdData? other)
		{
			if (other is null)
				return false;
			return ReferenceEquals(this, other) || DoorEventList == other.DoorEventList && MaxNumberOfEvents == other.MaxNumberOfEvents;
		}

		public override int GetHashCode()
		{
			HashCode hashCode = default;
			hashCode.Add(DoorEventList);
			hashCode.Add(MaxNumberOfEvents);
			return hashCode.ToHashCode();
		}

		public override string ToString()
		{
			var builder = new StringBuilder();
			builder.Append(nameof(CmdData)).Append(" { ");
			if (PrintMembers(builder))
				builder.Append(' ');
			builder.Append('}');

			return builder.ToString();
		}

		private bool PrintMembers(StringBuilder builder)
		{
			RuntimeHelpers.EnsureSufficientExecutionStack();

			builder.Append(nameof(DoorEventList)).Append(" = ");
			builder.Append(DoorEventList.ToString());
			builder.Append(", ");
			builder.Append(nameof(MaxNumberOfEvents)).Append(" = ");
			builder.Append(MaxNumberOfEvents.ToString());

			return true;
		}

		[SetsRequiredMembers]
		private CmdData(CmdData original)
		{
			DoorEventList = original.DoorEventList;
			MaxNumberOfEvents = original.MaxNumberOfEvents;
		}

		#endregion Equality members
	}
	#endregion Commands
}
#line hidden
    }
}
