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

		#region ReaderTest, Naming Zone
		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal static partial class ReaderTest {
		#endregion ReaderTest, Naming Zone

			public const byte Id = 0x10;
			public const ushort CmdCode = 0x8310;
			public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
			public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
			public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];
			#region CmdData
			[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
			internal sealed partial record CmdData:IApiDoorCmdData<CmdData> {

				public const int BinarySize=2;
				public required ushort TimeRfOnUs { get; init; }

				public ushort GetCmdCode()=>33552;

				public int GetBinaryLength()=>2;

				public void ToSpan(
					System.Span<byte> span
				) {
					if (span.Length!=2) {throw new ConvertErrorInStructHelper();}
					StructHelper.WriteLittleEndian(this.TimeRfOnUs, span[..2]);
				}

				public static CmdData FromSpan(
					System.ReadOnlySpan<byte> span,
					out int bytesRead
				) {
					if (span.Length<2) {throw new ConvertErrorInStructHelper();}
					bytesRead=2;
					return FromSpan(span[..2]);
				}

				public static CmdData FromSpan(
					System.ReadOnlySpan<byte> span
				)=>span.Length!=2
					? throw new ConvertErrorInStructHelper()
					: new CmdData {
						TimeRfOnUs=StructHelper.ReadAsLittleEndian<ushort>(span[..2]),
					};

				System.Collections.Generic.IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(
					ComponentState componentState
				)=>GetAccessLevelsFor(componentState);
			}
			#endregion CmdData

		#region ReaderTest, Naming Zone
		}
		#endregion ReaderTest, Naming Zone

	#region HardwareLeser, Naming Zone
	}
	#endregion HardwareLeser, Naming Zone
}
#nullable restore
