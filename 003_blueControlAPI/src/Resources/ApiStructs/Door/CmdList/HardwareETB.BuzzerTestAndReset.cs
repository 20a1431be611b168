namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using blueControlAPI.Helper;
using Door.Access;

#nullable restore

internal static partial class HardwareETB
{
	internal static partial class SelfTest
	{
		internal sealed partial record RespData : IApiDoorRespData<RespData>
		{
			public required ushort MCUVoltage { get; init; } = default;

			public required short Temperature { get; init; } = default;

			public ushort GetCmdCode() => 33297;

			public int GetBinaryLength()
			{
				return 14;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != BinarySize) {
					throw new ConvertErrorInStructHelper();
				}

				StructHelper.WriteLittleEndian(this.LpcdAdValueMfon, span.Slice(0, 2));
				StructHelper.WriteLittleEndian(this.MfcrValueQMfon, span.Slice(2, 1));
				StructHelper.WriteLittleEndian(this.MfcrValueIMfon, span.Slice(3, 1));
				StructHelper.WriteLittleEndian(this.LpcdAdValue, span.Slice(4, 2));
				StructHelper.WriteLittleEndian(this.MfcrValueQ, span.Slice(6, 1));
				StructHelper.WriteLittleEndian(this.MfcrValueI, span.Slice(7, 1));
				StructHelper.WriteLittleEndian(this.BatterieVoltage, span.Slice(8, 2));
				StructHelper.WriteLittleEndian(this.MCUVoltage, span.Slice(10, 2));
				StructHelper.WriteLittleEndian(this.Temperature, span.Slice(12, 2));
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}

				bytesRead = BinarySize;
				return FromSpan(span.Slice(0, BinarySize));
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != BinarySize) {
					throw new ConvertErrorInStructHelper();
				}

				return new()
				{
					LpcdAdValueMfon = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2)),
					MfcrValueQMfon = StructHelper.ReadAsLittleEndian<byte>(span.Slice(2, 1)),
					MfcrValueIMfon = StructHelper.ReadAsLittleEndian<byte>(span.Slice(3, 1)),
					LpcdAdValue = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(4, 2)),
					MfcrValueQ = StructHelper.ReadAsLittleEndian<byte>(span.Slice(6, 1)),
					MfcrValueI = StructHelper.ReadAsLittleEndian<byte>(span.Slice(7, 1)),
					BatterieVoltage = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(8, 2)),
					MCUVoltage = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(10, 2)),
					Temperature = StructHelper.ReadAsLittleEndian<short>(span.Slice(12, 2), false),
				};
			}
		}
	}
	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class BuzzerTest
	{
		public const byte Id = 18;
		public const ushort CmdCode = 33298;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage
			= [
				AccessLevel.Logout,
				AccessLevel.Benutzer,
				AccessLevel.Monteur,
				AccessLevel.Service,
				AccessLevel.Entwickler
			];

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = AccessLevelsFertigungsAnlage;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage
			= [
				AccessLevel.Logout,
				AccessLevel.Benutzer,
				AccessLevel.Service,
				AccessLevel.Entwickler
			];

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiDoorCmdData<CmdData>
		{
			public const int BinarySize = 5;

			public required ushort Frequency { get; init; } = default;

			public required byte Volume { get; init; } = default;

			public required ushort TimeMs { get; init; } = default;

			public ushort GetCmdCode() => BuzzerTest.CmdCode;

			public int GetBinaryLength()
			{
				return 5;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != 5) {
					throw new ConvertErrorInStructHelper();
				}

				StructHelper.WriteLittleEndian(this.Frequency, span.Slice(0, 2));
				StructHelper.WriteLittleEndian(this.Volume, span.Slice(2, 1));
				StructHelper.WriteLittleEndian(this.TimeMs, span.Slice(3, 2));
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 5) {
					throw new ConvertErrorInStructHelper();
				}

				bytesRead = 5;
				return FromSpan(span.Slice(0, 5));
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 5) {
					throw new ConvertErrorInStructHelper();
				}

				return new()
				{
					Frequency = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2)),
					Volume = StructHelper.ReadAsLittleEndian<byte>(span.Slice(2, 1)),
					TimeMs = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(3, 2)),
				};
			}

			IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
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
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiDoorRespData<RespData>
		{
			public const int BinarySize = 0;

			public ushort GetCmdCode() => BuzzerTest.CmdCode;

			public int GetBinaryLength()
			{
				return 0;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != 0) {
					throw new ConvertErrorInStructHelper();
				}
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 0) {
					throw new ConvertErrorInStructHelper();
				}

				bytesRead = 0;
				return FromSpan(span.Slice(0, 0));
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 0) {
					throw new ConvertErrorInStructHelper();
				}

				return new();
			}
		}
	}
	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class Reset
	{
		public const byte Id = 19;
		public const ushort CmdCode = 33299;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage
			= [
				AccessLevel.Logout,
				AccessLevel.Benutzer,
				AccessLevel.Service,
				AccessLevel.Entwickler
			];

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = AccessLevelsFertigungsAnlage;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage
			= [
				AccessLevel.Logout,
				AccessLevel.Benutzer,
				AccessLevel.Service,
				AccessLevel.Entwickler
			];

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiDoorCmdData<CmdData>
		{
			public const int BinarySize = 0;

			public ushort GetCmdCode() => Reset.CmdCode;

			public int GetBinaryLength()
			{
				return 0;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != 0) {
					throw new ConvertErrorInStructHelper();
				}
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 0) {
					throw new ConvertErrorInStructHelper();
				}

				bytesRead = 0;
				return FromSpan(span.Slice(0, 0));
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 0) {
					throw new ConvertErrorInStructHelper();
				}

				return new();
			}

			IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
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
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiDoorRespData<RespData>
		{
			public const int BinarySize = 0;

			public ushort GetCmdCode() => Reset.CmdCode;

			public int GetBinaryLength()
			{
				return 0;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != 0) {
					throw new ConvertErrorInStructHelper();
				}
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 0) {
					throw new ConvertErrorInStructHelper();
				}

				bytesRead = 0;
				return FromSpan(span.Slice(0, 0));
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 0) {
					throw new ConvertErrorInStructHelper();
				}

				return new();
			}
		}
	}
	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static partial class ReadRtcRegister
	{
		public const byte Id = 26;
		public const ushort CmdCode = 33306;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage
			= [
				AccessLevel.Logout,
				AccessLevel.Benutzer,
				AccessLevel.Service,
				AccessLevel.Entwickler
			];

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = AccessLevelsFertigungsAnlage;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage
			= [
				AccessLevel.Logout,
				AccessLevel.Benutzer,
				AccessLevel.Service,
				AccessLevel.Entwickler
			];

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiDoorCmdData<CmdData>
		{
			public const int BinarySize = 0;

			public ushort GetCmdCode() => ReadRtcRegister.CmdCode;

			public int GetBinaryLength()
			{
				return 0;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != 0) {
					throw new ConvertErrorInStructHelper();
				}
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 0) {
					throw new ConvertErrorInStructHelper();
				}

				bytesRead = 0;
				return FromSpan(span.Slice(0, 0));
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 0) {
					throw new ConvertErrorInStructHelper();
				}

				return new();
			}

			IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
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
		}
	}
}
