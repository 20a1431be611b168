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

		#region EmvTestMemoryExtern, Naming Zone
		internal static partial class EmvTestMemoryExtern {
		#endregion EmvTestMemoryExtern, Naming Zone

			#region CmdData
			internal sealed partial record CmdData:IApiDoorCmdData<CmdData> {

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
				public required byte[] RawData { get; init; }

				public ushort GetCmdCode()=>33549;

				public int GetBinaryLength() {
					return RawData.Length;
				}

				public void ToSpan(
					System.Span<byte> span
				) {
					if (span.Length!=this.GetBinaryLength()) {throw new ConvertErrorInStructHelper();}
					RawData.AsSpan().CopyTo(span[..]);
				}

				public static RespData FromSpan(
					System.ReadOnlySpan<byte> span,
					out int bytesRead
				) {
					if (span.Length<0) {throw new ConvertErrorInStructHelper();}
					bytesRead=span.Length;
					return FromSpan(span);
				}

				public static RespData FromSpan(
					System.ReadOnlySpan<byte> span
				)=>span.Length<0
					? throw new ConvertErrorInStructHelper()
					: new RespData {
						RawData=span[..].ToArray(),
					};

				public bool Equals(
					RespData? other
				)=>other is not null
					&& (ReferenceEquals(this, other) || RawData.AsSpan().SequenceEqual(other.RawData));

				public override int GetHashCode() {
					System.HashCode hashCode=new System.HashCode();
					hashCode.AddBytes(RawData);
					return hashCode.ToHashCode();
				}
			}
			#endregion RespData

		#region EmvTestMemoryExtern, Naming Zone
		}
		#endregion EmvTestMemoryExtern, Naming Zone

	#region HardwareLeser, Naming Zone
	}
	#endregion HardwareLeser, Naming Zone
}
#nullable restore
