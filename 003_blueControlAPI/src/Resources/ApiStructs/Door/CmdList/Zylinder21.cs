#pragma warning disable 1591
namespace blueControlAPI.Resources.ApiStructs.Door.CmdList
{
    using System;
    using System.Collections.Generic;
	using System.Collections.Immutable;
	using System.CodeDom.Compiler;
	using blueControlAPI.Resources.ApiStructs.Door;
    using blueControlAPI.Helper;
	using blueControlAPI.Resources.ApiStructs.Door.Access;
    
	internal static partial class HardwareZylinder21
    {
		// ========== START Defined: Zylinder 21 ==========
	internal static partial class TestDemodulator
	{
		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiDoorRespData<RespData>
		{
			public const int BinarySize = 12;
		
			required public uint DacSchwelle { get; init; }
			
             required public uint CompZeitNS { get; init; }
			
             required public uint MonoFlZeitNS { get; init; }
			
			public ushort GetCmdCode() => 33033;
			
			public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
				if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
			
				StructHelper.WriteLittleEndian(DacSchwelle, span[..4]);
				StructHelper.WriteLittleEndian(CompZeitNS, span[4..8]);
				StructHelper.WriteLittleEndian(MonoFlZeitNS, span[8..12]);
				
		    }

			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 12) throw new ConvertErrorInStructHelper();

				bytesRead = 12;
				return FromSpan(span[..12]);
				
			}
			
			public static RespData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
			
				return new RespData
				{
					DacSchwelle = StructHelper.ReadAsLittleEndian<uint>(span[..4]),
					CompZeitNS = StructHelper.ReadAsLittleEndian<uint>(span[4..8]),
					MonoFlZeitNS = StructHelper.ReadAsLittleEndian<uint>(span[8..12])
				};
			}
            
		}

		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal static class TestHm
		{
			
		public const byte Id = 10;
		public const ushort CmdCode = 33034;
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];
		
	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal sealed record CmdData : IApiDoorCmdData<CmdData>
	{
			public const int BinarySize = 0;
		
			
		
		
			public ushort GetCmdCode() => 33034;
			
			public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
				if (span.Length != 0) throw new ConvertErrorInStructHelper();
			
				
		    }
		
		public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
		{
			if (span.Length < 0) throw new ConvertErrorInStructHelper();

			bytesRead = 0;
			return FromSpan(span[..0]);
			
		}
		
		public static CmdData FromSpan(ReadOnlySpan<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
		
			return new CmdData
			{
			};
		}
		
		IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
		public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
        {
            ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
            ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
            ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
            _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
        };
		
		}
	
	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal sealed record RespData : IApiDoorRespData<RespData>
	{
			public const int BinarySize = 4;
		
			required public uint MeasurementResult { get; init; }
			
			public ushort GetCmdCode() => 33034;
			
			public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
				if (span.Length != 4) throw new ConvertErrorInStructHelper();
			
				StructHelper.WriteLittleEndian(MeasurementResult, span[..4]);
				
		    }

			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 4) throw new ConvertErrorInStructHelper();

				bytesRead = 4;
				return FromSpan(span[..4]);
				
			}
			
			public static RespData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
			
				return new RespData
				{
					MeasurementResult = StructHelper.ReadAsLittleEndian<uint>(span[..4])
				};
			}
            
		}

		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal static class GetMcuPort
		{
			
		public const byte Id = 11;
		public const ushort CmdCode = 33035;
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];
		
	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal sealed record CmdData : IApiDoorCmdData<CmdData>
	{
			public const int BinarySize = 0;
		
			
		
		
			public ushort GetCmdCode() => 33035;
			
			public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
				if (span.Length != 0) throw new ConvertErrorInStructHelper();
			
				
		    }
		
		public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
		{
			if (span.Length < 0) throw new ConvertErrorInStructHelper();

			bytesRead = 0;
			return FromSpan(span[..0]);
			
		}
		
		public static CmdData FromSpan(ReadOnlySpan<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
		
			return new CmdData
			{
			};
		}
		
		IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
		public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
        {
            ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
            ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
            ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
            _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
        };
		
		}
	
	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal sealed record RespData : IApiDoorRespData<RespData>
	{
			public const int BinarySize = 8;
		
			required public ushort PortA { get; init; }
			
             required public ushort PortB { get; init; }
			
             required public ushort PortC { get; init; }
			
             required public ushort PortD { get; init; }
			
			public ushort GetCmdCode() => 33035;
			
			public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
				if (span.Length != 8) throw new ConvertErrorInStructHelper();
			
				StructHelper.WriteLittleEndian(PortA, span[..2]);
				StructHelper.WriteLittleEndian(PortB, span[2..4]);
				StructHelper.WriteLittleEndian(PortC, span[4..6]);
				StructHelper.WriteLittleEndian(PortD, span[6..8]);
				
		    }

			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 8) throw new ConvertErrorInStructHelper();

				bytesRead = 8;
				return FromSpan(span[..8]);
				
			}
			
			public static RespData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
			
				return new RespData
				{
					PortA = StructHelper.ReadAsLittleEndian<ushort>(span[..2]),
					PortB = StructHelper.ReadAsLittleEndian<ushort>(span[2..4]),
					PortC = StructHelper.ReadAsLittleEndian<ushort>(span[4..6]),
					PortD = StructHelper.ReadAsLittleEndian<ushort>(span[6..8])
				};
			}
            
		}

		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal static partial class SetMcuPort
		{
			
		public const byte Id = 12;
		public const ushort CmdCode = 33036;
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];
		
	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
	{
			public const int BinarySize = 7;
		
			required public byte PortNr { get; init; }
			
             required public uint BitMask { get; init; }
			
             required public ushort WorkTimeMs { get; init; }
			
			public ushort GetCmdCode() => 33036;
			
			public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
				if (span.Length != 7) throw new ConvertErrorInStructHelper();
			
				StructHelper.WriteLittleEndian(PortNr, span[..1]);
				StructHelper.WriteLittleEndian(BitMask, span[1..5]);
				StructHelper.WriteLittleEndian(WorkTimeMs, span[5..7]);
				
		    }
		
		public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
		{
			if (span.Length < 7) throw new ConvertErrorInStructHelper();

			bytesRead = 7;
			return FromSpan(span[..7]);
			
		}
		
		public static CmdData FromSpan(ReadOnlySpan<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
		
			return new CmdData
			{
				PortNr = StructHelper.ReadAsLittleEndian<byte>(span[..1]),
				BitMask = StructHelper.ReadAsLittleEndian<uint>(span[1..5]),
				WorkTimeMs = StructHelper.ReadAsLittleEndian<ushort>(span[5..7])
			};
		}
		
		IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
		}
	
		}
	// ========== END Defined: Zylinder 21 ==========
    }
}
#pragma warning restore 1591
