using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class HardwareBE80
{
	internal static partial class ReaderOn
	{
		internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
		{
			public required byte VRegOn { get; init; }

			public required byte MfOn { get; init; }

			public required ushort TimeRfOnMs { get; init; }

			public required byte ClkToTestpin { get; init; }

			public required ushort VCapDacValue { get; init; }

			public required byte WithTransponder { get; init; }

			public ushort GetCmdCode()
			{
				return 34068;
			}

			public int GetBinaryLength()
			{
				return 8;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != 8)
				{
					throw new ConvertErrorInStructHelper();
				}

				StructHelper.WriteLittleEndian(VRegOn, span.Slice(0, 1));
				StructHelper.WriteLittleEndian(MfOn, span.Slice(1, 1));
				StructHelper.WriteLittleEndian(TimeRfOnMs, span.Slice(2, 2));
				StructHelper.WriteLittleEndian(ClkToTestpin, span.Slice(4, 1));
				StructHelper.WriteLittleEndian(VCapDacValue, span.Slice(5, 2));
				StructHelper.WriteLittleEndian(WithTransponder, span.Slice(7, 1));
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 8)
				{
					throw new ConvertErrorInStructHelper();
				}

				bytesRead = 8;

				return FromSpan(span.Slice(0, 8));
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 8)
				{
					throw new ConvertErrorInStructHelper();
				}

				return new CmdData
				{
					VRegOn = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
					MfOn = StructHelper.ReadAsLittleEndian<byte>(span.Slice(1, 1), true),
					TimeRfOnMs = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(2, 2), true),
					ClkToTestpin = StructHelper.ReadAsLittleEndian<byte>(span.Slice(4, 1), true),
					VCapDacValue = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(5, 2), true),
					WithTransponder = StructHelper.ReadAsLittleEndian<byte>(span.Slice(7, 1), true)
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
					ComponentState.FertigungsAnlage => HardwareBE80.ReaderOn.AccessLevelsFertigungsAnlage,
					ComponentState.RohlingAnlage => HardwareBE80.ReaderOn.AccessLevelsRohlingAnlage,
					ComponentState.KundenAnlage => HardwareBE80.ReaderOn.AccessLevelsKundenAnlage,
					_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
				};
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiDoorRespData<RespData>
		{
			public const int BinarySize = 4;

			public required uint LanbeNex { get; init; }

			public ushort GetCmdCode()
			{
				return 34068;
			}

			public int GetBinaryLength()
			{
				return 4;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != 4)
				{
					throw new ConvertErrorInStructHelper();
				}

				StructHelper.WriteLittleEndian(LanbeNex, span.Slice(0, 4));
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 4)
				{
					throw new ConvertErrorInStructHelper();
				}

				bytesRead = 4;

				return FromSpan(span.Slice(0, 4));
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 4)
				{
					throw new ConvertErrorInStructHelper();
				}

				return new RespData
				{
					LanbeNex = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true)
				};
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class SelfTest
	{
		public const byte Id = 21;
		public const ushort CmdCode = 34069;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.SoftwareDebugger, AccessLevel.EmbeddedDebugger];

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.SoftwareDebugger, AccessLevel.EmbeddedDebugger];

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.SoftwareDebugger, AccessLevel.EmbeddedDebugger];

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiDoorCmdData<CmdData>
		{
			public const int BinarySize = 0;

			public ushort GetCmdCode()
			{
				return CmdCode;
			}

			public int GetBinaryLength()
			{
				return 0;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != 0)
				{
					throw new ConvertErrorInStructHelper();
				}
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 0)
				{
					throw new ConvertErrorInStructHelper();
				}

				bytesRead = 0;

				return FromSpan(span.Slice(0, 0));
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 0)
				{
					throw new ConvertErrorInStructHelper();
				}

				return new CmdData
				{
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
					ComponentState.FertigungsAnlage => HardwareBE80.SelfTest.AccessLevelsFertigungsAnlage,
					ComponentState.RohlingAnlage => HardwareBE80.SelfTest.AccessLevelsRohlingAnlage,
					ComponentState.KundenAnlage => HardwareBE80.SelfTest.AccessLevelsKundenAnlage,
					_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
				};
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiDoorRespData<RespData>
		{
			public const int BinarySize = 16;

			public required ushort LpcdAdValueMfon { get; init; }

			public required byte MfcrValueQMfon { get; init; }

			public required byte MfcrValueIMfon { get; init; }

			public required ushort LpcdAdValue { get; init; }

			public required byte MfcrValueQ { get; init; }

			public required byte MfcrValueI { get; init; }

			public required ushort BatterieVoltage { get; init; }

			public required ushort MCUVoltage { get; init; }

			public required ushort MotorCurrent { get; init; }

			public required short Temperature { get; init; }

			public ushort GetCmdCode()
			{
				return CmdCode;
			}

			public int GetBinaryLength()
			{
				return BinarySize;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != BinarySize)
				{
					throw new ConvertErrorInStructHelper();
				}

				StructHelper.WriteLittleEndian(LpcdAdValueMfon, span.Slice(0, 2));
				StructHelper.WriteLittleEndian(MfcrValueQMfon, span.Slice(2, 1));
				StructHelper.WriteLittleEndian(MfcrValueIMfon, span.Slice(3, 1));
				StructHelper.WriteLittleEndian(LpcdAdValue, span.Slice(4, 2));
				StructHelper.WriteLittleEndian(MfcrValueQ, span.Slice(6, 1));
				StructHelper.WriteLittleEndian(MfcrValueI, span.Slice(7, 1));
				StructHelper.WriteLittleEndian(BatterieVoltage, span.Slice(8, 2));
				StructHelper.WriteLittleEndian(MCUVoltage, span.Slice(10, 2));
				StructHelper.WriteLittleEndian(MotorCurrent, span.Slice(12, 2));
				StructHelper.WriteLittleEndian(Temperature, span.Slice(14, 2));
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < BinarySize)
				{
					throw new ConvertErrorInStructHelper();
				}

				bytesRead = BinarySize;

				return FromSpan(span.Slice(0, BinarySize));
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != BinarySize)
				{
					throw new ConvertErrorInStructHelper();
				}

				return new RespData
				{
					LpcdAdValueMfon = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2), true),
					MfcrValueQMfon = StructHelper.ReadAsLittleEndian<byte>(span.Slice(2, 1), true),
					MfcrValueIMfon = StructHelper.ReadAsLittleEndian<byte>(span.Slice(3, 1), true),
					LpcdAdValue = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(4, 2), true),
					MfcrValueQ = StructHelper.ReadAsLittleEndian<byte>(span.Slice(6, 1), true),
					MfcrValueI = StructHelper.ReadAsLittleEndian<byte>(span.Slice(7, 1), true),
					BatterieVoltage = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(8, 2), true),
					MCUVoltage = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(10, 2), true),
					MotorCurrent = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(12, 2), true),
					Temperature = StructHelper.ReadAsLittleEndian<short>(span.Slice(14, 2), false)
				};
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static partial class ReadLpcdValue
	{
		public const byte Id = 22;
		public const ushort CmdCode = 34070;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.SoftwareDebugger, AccessLevel.EmbeddedDebugger];

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.SoftwareDebugger, AccessLevel.EmbeddedDebugger];

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.SoftwareDebugger, AccessLevel.EmbeddedDebugger];

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
		{
			public const int BinarySize = 0;

			public ushort GetCmdCode()
			{
				return CmdCode;
			}

			public int GetBinaryLength()
			{
				return 0;
			}
		}
	}
}
