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

		#region RfTestVnNew, Naming Zone
		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal static partial class RfTestVnNew {
		#endregion RfTestVnNew, Naming Zone

			public const byte Id = 0x0E;
			public const ushort CmdCode = 0x830E;
			public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
			public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
			public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];
			#region CmdData
			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed partial record CmdData:IApiDoorCmdData<CmdData> {

				public const int BinarySize=4;
				public required ushort TestCounter { get; init; }

				public required ushort AdditionalFlags { get; init; }

				public ushort GetCmdCode()=>33550;

				public int GetBinaryLength()=>4;

				public void ToSpan(
					System.Span<byte> span
				) {
					if (span.Length!=4) {throw new ConvertErrorInStructHelper();}
					StructHelper.WriteLittleEndian(this.TestCounter, span[..2]);
					StructHelper.WriteLittleEndian(this.AdditionalFlags, span[2..]);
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
						TestCounter=StructHelper.ReadAsLittleEndian<ushort>(span[..2]),
						AdditionalFlags=StructHelper.ReadAsLittleEndian<ushort>(span[2..4]),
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

				public const int BinarySize=0;
				public ushort GetCmdCode()=>33550;

				public int GetBinaryLength()=>0;

				public void ToSpan(
					System.Span<byte> span
				) {
					if (span.Length!=0) {throw new ConvertErrorInStructHelper();}
				}

				public static RespData FromSpan(
					System.ReadOnlySpan<byte> span,
					out int bytesRead
				) {
					if (span.Length<0) {throw new ConvertErrorInStructHelper();}
					bytesRead=0;
					return FromSpan(span[..0]);
				}

				public static RespData FromSpan(
					System.ReadOnlySpan<byte> span
				)=>span.Length!=0
					? throw new ConvertErrorInStructHelper()
					: new RespData();
			}
			#endregion RespData

		#region RfTestVnNew, Naming Zone
		}
		#endregion RfTestVnNew, Naming Zone

	#region HardwareLeser, Naming Zone
	}
	#endregion HardwareLeser, Naming Zone
}
#nullable restore
