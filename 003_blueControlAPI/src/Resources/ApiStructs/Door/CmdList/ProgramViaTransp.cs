#pragma warning disable CS1591

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

using blueControlAPI;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using DoorAccessLevel = blueControlAPI.Resources.ApiStructs.Door.Access.AccessLevel;

[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class ProgramViaTransp
{
	public const byte Id = 8;

	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class RequestAccessLevel
	{
		public const byte Id = 1;

		public const ushort CmdCode = 2049;

		public static readonly ImmutableHashSet<DoorAccessLevel> AccessLevelsFertigungsAnlage =
			new DoorAccessLevel[]
			{
				DoorAccessLevel.None,
				DoorAccessLevel.Service,
				DoorAccessLevel.Bxp,
				DoorAccessLevel.Bea,
				DoorAccessLevel.Vs
			}
				.ToImmutableHashSet();

		public static readonly ImmutableHashSet<DoorAccessLevel> AccessLevelsRohlingAnlage =
			new DoorAccessLevel[]
			{
				DoorAccessLevel.None,
				DoorAccessLevel.Service,
				DoorAccessLevel.Bxp
			}
				.ToImmutableHashSet();

		public static readonly ImmutableHashSet<DoorAccessLevel> AccessLevelsKundenAnlage =
			new DoorAccessLevel[]
			{
				DoorAccessLevel.None,
				DoorAccessLevel.Service,
				DoorAccessLevel.Bxp,
				DoorAccessLevel.Bea
			}
				.ToImmutableHashSet();


		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData
				: IApiDoorCmdData<CmdData>
		{
			public required AccessLevel AccessLevel { get; init; }

			public const int BinarySize = sizeof(byte);

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != BinarySize)
				{
					throw new ConvertErrorInStructHelper();
				}
				StructHelper.WriteLittleEndian((byte)AccessLevel, span[..sizeof(byte)]);
			}

			public int GetBinaryLength() => BinarySize;

			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < BinarySize)
				{
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = BinarySize;
				return FromSpan(span[..BinarySize]);
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != BinarySize)
				{
					throw new ConvertErrorInStructHelper();
				}
				return new()
				{
					AccessLevel = (AccessLevel)StructHelper.ReadAsLittleEndian<byte>(span[..sizeof(byte)])
				};
			}

			IReadOnlySet<DoorAccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
			{
				return GetAccessLevelsFor(componentState);
			}

			public static IReadOnlySet<DoorAccessLevel> GetAccessLevelsFor(ComponentState componentState)
			{
				return componentState switch
				{
					ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
					ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
					ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
					_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
				};
			}

			public ushort GetCmdCode() => CmdCode;
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData
				: IApiDoorRespData<RespData>
		{
			public const int BinarySize = 0;

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != BinarySize)
				{
					throw new ConvertErrorInStructHelper();
				}
			}

			public int GetBinaryLength() => BinarySize;

			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < BinarySize)
				{
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = BinarySize;
				return FromSpan(span[..BinarySize]);
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != BinarySize)
				{
					throw new ConvertErrorInStructHelper();
				}
				return new();
			}

			public ushort GetCmdCode() => CmdCode;
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal enum AccessLevel : byte
		{
			None = 0,
			Service = 1,
			Bxp = 2,
			Bea = 3,
			Vs = 4,
		}
	}
}
