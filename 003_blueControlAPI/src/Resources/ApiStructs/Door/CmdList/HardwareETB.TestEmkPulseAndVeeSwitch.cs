using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System.Buffers.Binary;
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

#pragma warning disable SYSLIB1054, CS8981, IDE1006
internal static partial class HardwareETB
{
	internal static partial class TestBatterieabschaltung
	{
		internal sealed partial record RespData : IApiDoorRespData<RespData>
		{
			private bool PrintMembers(global::System.Text.StringBuilder builder)
			{
				RuntimeHelpers.EnsureSufficientExecutionStack();

				builder.Append("V33_off_time_after_battery_off = ");
				builder.Append(this.V33_off_time_after_battery_off.ToString());
				return true;
			}

			[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
			private RespData(RespData original)
			{
				this.V33_off_time_after_battery_off = original.V33_off_time_after_battery_off;
			}

			public RespData()
			{
			}
		}
	}

	[global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class TestEmkPulse
	{
		public const byte Id = 29;
		public const ushort CmdCode = 33309;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet<AccessLevel>.Empty;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet<AccessLevel>.Empty;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet<AccessLevel>.Empty;

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiDoorCmdData<CmdData>
		{
			public const int BinarySize = 2;

			private readonly ushort timeToMeasure;

			private Type EqualityContract => typeof(CmdData);

			public required ushort TimeToMeasure
			{
				get { return timeToMeasure; }
				init { timeToMeasure = value; }
			}

			public ushort GetCmdCode()
			{
				return 33309;
			}

			public int GetBinaryLength()
			{
				return 2;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != 2)
				{
					throw new ConvertErrorInStructHelper();
				}
				StructHelper.WriteLittleEndian(TimeToMeasure, span[..2]);
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 2)
				{
					throw new ConvertErrorInStructHelper();
				}
		
				bytesRead = 2;
		
				return FromSpan(span[..2]);
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 2)
				{
					throw new ConvertErrorInStructHelper();
				}
				return new CmdData
				{
					TimeToMeasure = StructHelper.ReadAsLittleEndian<ushort>(span[..2], true)
				};
			}

			IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
				=> GetAccessLevelsFor(componentState);

			public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
			{
				ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
				ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
				ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
				_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
			};

			[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
			private CmdData(CmdData original)
			{
				this.timeToMeasure = original.timeToMeasure;
			}

			public CmdData()
			{
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiDoorRespData<RespData>
		{
			public const int BinarySize = 4;

			private readonly uint frequenceInHz;

			private Type EqualityContract => typeof(RespData);

			public required uint FrequenceInHz
			{
				get { return frequenceInHz; }
				init { frequenceInHz = value; }
			}

			public ushort GetCmdCode()
			{
				return 33309;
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
				StructHelper.WriteLittleEndian(FrequenceInHz, span[..4]);
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 4)
				{
					throw new ConvertErrorInStructHelper();
				}
		
				bytesRead = 4;
		
				return FromSpan(span[..4]);
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 4)
				{
					throw new ConvertErrorInStructHelper();
				}
				return new RespData
				{
					FrequenceInHz = StructHelper.ReadAsLittleEndian<uint>(span[..4], true)
				};
			}

			[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
			private RespData(RespData original)
			{
				this.frequenceInHz = original.frequenceInHz;
			}

			public RespData()
			{
			}
		}
	}

	[global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class TestVeeSwitch
	{
		public const byte Id = 30;
		public const ushort CmdCode = 33310;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet<AccessLevel>.Empty;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet<AccessLevel>.Empty;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet<AccessLevel>.Empty;

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiDoorCmdData<CmdData>
		{
			public const int BinarySize = 2;

			private readonly ushort delayTimeMs;

			private Type EqualityContract => typeof(CmdData);

			public required ushort DelayTimeMs
			{
				get { return delayTimeMs; }
				init { delayTimeMs = value; }
			}

			public ushort GetCmdCode()
			{
				return 33310;
			}

			public int GetBinaryLength()
			{
				return 2;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != 2)
				{
					throw new ConvertErrorInStructHelper();
				}
				StructHelper.WriteLittleEndian(DelayTimeMs, span[..2]);
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 2)
				{
					throw new ConvertErrorInStructHelper();
				}
		
				bytesRead = 2;
		
				return FromSpan(span[..2]);
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 2)
				{
					throw new ConvertErrorInStructHelper();
				}
				return new CmdData
				{
					DelayTimeMs = StructHelper.ReadAsLittleEndian<ushort>(span[..2], true)
				};
			}

			IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
				=> GetAccessLevelsFor(componentState);

			public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
			{
				ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
				ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
				ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
				_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
			};

			[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
			private CmdData(CmdData original)
			{
				this.delayTimeMs = original.delayTimeMs;
			}

			public CmdData()
			{
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiDoorRespData<RespData>
		{
			public const int BinarySize = 1;

			private readonly byte testResult;

			private Type EqualityContract => typeof(RespData);

			public required byte TestResult
			{
				get { return testResult; }
				init { testResult = value; }
			}

			public ushort GetCmdCode()
			{
				return 33310;
			}

			public int GetBinaryLength()
			{
				return 1;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != 1)
				{
					throw new ConvertErrorInStructHelper();
				}
				StructHelper.WriteLittleEndian(TestResult, span[..1]);
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 1)
				{
					throw new ConvertErrorInStructHelper();
				}
		
				bytesRead = 1;
		
				return FromSpan(span[..1]);
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 1)
				{
					throw new ConvertErrorInStructHelper();
				}
				return new RespData
				{
					TestResult = StructHelper.ReadAsLittleEndian<byte>(span[..1], true)
				};
			}

			[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
			private RespData(RespData original)
			{
				this.testResult = original.testResult;
			}

			public RespData()
			{
			}
		}
	}

	[global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static partial class TestEepromStuetzcap
	{
		public const byte Id = 31;
		public const ushort CmdCode = 33311;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet<AccessLevel>.Empty;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet<AccessLevel>.Empty;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet<AccessLevel>.Empty;

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiDoorCmdData<CmdData>
		{
			public const int BinarySize = 2;

			private readonly ushort delayTimeMs;

			private Type EqualityContract => typeof(CmdData);

			public required ushort DelayTimeMs
			{
				get { return delayTimeMs; }
				init { delayTimeMs = value; }
			}

			public ushort GetCmdCode()
			{
				return 33311;
			}

			public int GetBinaryLength()
			{
				return 2;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != 2)
				{
					throw new ConvertErrorInStructHelper();
				}
				StructHelper.WriteLittleEndian(DelayTimeMs, span[..2]);
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 2)
				{
					throw new ConvertErrorInStructHelper();
				}
		
				bytesRead = 2;
		
				return FromSpan(span[..2]);
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 2)
				{
					throw new ConvertErrorInStructHelper();
				}
				return new CmdData
				{
					DelayTimeMs = StructHelper.ReadAsLittleEndian<ushort>(span[..2], true)
				};
			}

			IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
				=> GetAccessLevelsFor(componentState);

			public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
			{
				ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
				ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
				ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
				_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
			};

			[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
			private CmdData(CmdData original)
			{
				this.delayTimeMs = original.delayTimeMs;
			}

			public CmdData()
			{
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed partial record RespData : IApiDoorRespData<RespData>
		{
			public const int BinarySize = 1;

			private readonly byte testResult;

			private Type EqualityContract => typeof(RespData);

			public required byte TestResult
			{
				get { return testResult; }
				init { testResult = value; }
			}

			public ushort GetCmdCode()
			{
				return 33311;
			}

			public int GetBinaryLength()
			{
				return 1;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != 1)
				{
					throw new ConvertErrorInStructHelper();
				}
				StructHelper.WriteLittleEndian(TestResult, span[..1]);
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 1)
				{
					throw new ConvertErrorInStructHelper();
				}
		
				bytesRead = 1;
		
				return FromSpan(span[..1]);
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 1)
				{
					throw new ConvertErrorInStructHelper();
				}
				return new RespData
				{
					TestResult = StructHelper.ReadAsLittleEndian<byte>(span[..1], true)
				};
			}
		}
	}

}
#pragma warning restore SYSLIB1054, CS8981, IDE1006
