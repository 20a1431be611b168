#pragma warning disable CS1591
#pragma warning disable CS8981
#pragma warning disable SYSLIB1045 // Convert to 'GeneratedRegexAttribute'.
#nullable enable

using System.CodeDom.Compiler;

using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;

// ReSharper disable once CheckNamespace
namespace blueControlAPI.Resources.ApiStructs.Door.CmdList {

	#region HardwareLeser, Naming Zone
	internal static partial class HardwareLeser {
	#endregion HardwareLeser, Naming Zone

		#region RunService, Naming Zone
		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal static partial class RunService {
		#endregion RunService, Naming Zone

			public const byte Id = 0x0F;
			public const ushort CmdCode = 0x830F;
			public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
			public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
			public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];
			#region CmdData
			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed partial record CmdData:IApiDoorCmdData<CmdData> {

				public const int BinarySize=4;
				public required uint Wert { get; init; }

				public ushort GetCmdCode()=>33551;

				public int GetBinaryLength()=>4;

				public void ToSpan(
					System.Span<byte> span
				) {
					if (span.Length!=4) {throw new ConvertErrorInStructHelper();}
					StructHelper.WriteLittleEndian(this.Wert, span[..4]);
				}

				public static CmdData FromSpan(
					System.ReadOnlySpan<byte> span,
					out int bytesRead
				) {
					if (span.Length<4) {throw new ConvertErrorInStructHelper();}
					bytesRead=4;
					return FromSpan(span[..4]);
				}

				public static CmdData FromSpan(
					System.ReadOnlySpan<byte> span
				)=>span.Length!=4
					? throw new ConvertErrorInStructHelper()
					: new CmdData {
						Wert=StructHelper.ReadAsLittleEndian<uint>(span[..4]),
					};

				System.Collections.Generic.IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(
					ComponentState componentState
				)=>GetAccessLevelsFor(componentState);

				public static System.Collections.Generic.IReadOnlySet<AccessLevel> GetAccessLevelsFor(
					ComponentState componentState
				)=>
					componentState switch {
						ComponentState.FertigungsAnlage=>AccessLevelsFertigungsAnlage,
						ComponentState.RohlingAnlage=>AccessLevelsRohlingAnlage,
						ComponentState.KundenAnlage=>AccessLevelsKundenAnlage,

						_=>throw new System.ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
					};
			}
			#endregion CmdData

			#region RespData
			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed partial record RespData:IApiDoorRespData<RespData> {

				public const int BinarySize=4;
				public required uint Wert { get; init; }

				public ushort GetCmdCode()=>33551;

				public int GetBinaryLength()=>4;

				public void ToSpan(
					System.Span<byte> span
				) {
					if (span.Length!=4) {throw new ConvertErrorInStructHelper();}
					StructHelper.WriteLittleEndian(this.Wert, span[..4]);
				}

				public static RespData FromSpan(
					System.ReadOnlySpan<byte> span,
					out int bytesRead
				) {
					if (span.Length<4) {throw new ConvertErrorInStructHelper();}
					bytesRead=4;
					return FromSpan(span[..4]);
				}

				public static RespData FromSpan(
					System.ReadOnlySpan<byte> span
				)=>span.Length!=4
					? throw new ConvertErrorInStructHelper()
					: new RespData {
						Wert=StructHelper.ReadAsLittleEndian<uint>(span[..4]),
					};
			}
			#endregion RespData

		#region RunService, Naming Zone
		}
		#endregion RunService, Naming Zone

	#region HardwareLeser, Naming Zone
	}
	#endregion HardwareLeser, Naming Zone
}
#nullable restore
