using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
using System.CodeDom.Compiler;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList;
[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class Transparent
{
	public const byte Id = 1;
	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class ExchangeReader
	{
		public const byte Id = 0;
		public const ushort CmdCode = 256;
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];
		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiBxpRfFeCmdData<ExchangeReader.CmdData>, ICmdData<ExchangeReader.CmdData>, ICmdData, IData, IData<ExchangeReader.CmdData>, IApiBxpRfFeCmdData, IEquatable<ExchangeReader.CmdData>
		{
			public const int BinarySize = 0;
			public required byte[] TxData { get; init; }

			public ushort GetCmdCode()
			{
				return 256;
			}

			public int GetBinaryLength()
			{
				return TxData.Length;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != GetBinaryLength())
				{
					throw new ConvertErrorInStructHelper();
				}
				TxData.AsSpan().CopyTo(span[0..]);
			}

			public static ExchangeReader.CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 0)
				{
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = span.Length;
				return FromSpan(span);
			}

			public static ExchangeReader.CmdData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length < 0)
				{
					throw new ConvertErrorInStructHelper();
				}
				return new ExchangeReader.CmdData
				{
					TxData = span[0..].ToArray()
				};
			}

			IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
			{
				return GetAccessLevelsFor(componentState);
			}

			public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
			{
				return componentState switch
				{
					ComponentState.FertigungsAnlage => ExchangeReader.AccessLevelsFertigungsAnlage, 
					ComponentState.RohlingAnlage => ExchangeReader.AccessLevelsRohlingAnlage, 
					ComponentState.KundenAnlage => ExchangeReader.AccessLevelsKundenAnlage, 
					_ => throw new ArgumentOutOfRangeException("componentState", componentState, "Unknown Component State"), 
				};
			}

			public bool Equals(ExchangeReader.CmdData? other)
			{
				return (object?)other != null && ((object)this == other || MemoryExtensions.SequenceEqual(TxData, other.TxData));
			}

			public override int GetHashCode()
			{
				HashCode hashCode = default(HashCode);
				hashCode.AddBytes(TxData);
				return hashCode.ToHashCode();
			}

			public override string ToString()
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("CmdData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder))
				{
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			private bool PrintMembers(StringBuilder builder)
			{
				RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("TxData = ");
				builder.Append(TxData);
				return true;
			}

			[SetsRequiredMembers]
			private CmdData(ExchangeReader.CmdData original)
			{
				TxData = original.TxData;
			}

			public CmdData()
			{
			}
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiBxpRfFeRespData<ExchangeReader.RespData>, IRespData<ExchangeReader.RespData>, IRespData, IData, IData<ExchangeReader.RespData>, IApiBxpRfFeRespData, IEquatable<ExchangeReader.RespData>
		{
			public const int BinarySize = 0;
			public required byte[] RxData { get; init; }

			public ushort GetCmdCode()
			{
				return 256;
			}

			public int GetBinaryLength()
			{
				return RxData.Length;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != GetBinaryLength())
				{
					throw new ConvertErrorInStructHelper();
				}
				RxData.AsSpan().CopyTo(span[0..]);
			}

			public static ExchangeReader.RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 0)
				{
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = span.Length;
				return FromSpan(span);
			}

			public static ExchangeReader.RespData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length < 0)
				{
					throw new ConvertErrorInStructHelper();
				}
				return new ExchangeReader.RespData
				{
					RxData = span[0..].ToArray()
				};
			}

			public bool Equals(ExchangeReader.RespData? other)
			{
				return (object?)other != null && ((object)this == other || MemoryExtensions.SequenceEqual(RxData, other.RxData));
			}

			public override int GetHashCode()
			{
				HashCode hashCode = default(HashCode);
				hashCode.AddBytes(RxData);
				return hashCode.ToHashCode();
			}

			public override string ToString()
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("RespData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder))
				{
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			private bool PrintMembers(StringBuilder builder)
			{
				RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("RxData = ");
				builder.Append(RxData);
				return true;
			}

			[SetsRequiredMembers]
			private RespData(ExchangeReader.RespData original)
			{
				RxData = original.RxData;
			}

			public RespData()
			{
			}
		}
	}

	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class ExchangeProgadapt
	{
		public const byte Id = 1;
		public const ushort CmdCode = 257;
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];
		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiBxpRfFeCmdData<ExchangeProgadapt.CmdData>, ICmdData<ExchangeProgadapt.CmdData>, ICmdData, IData, IData<ExchangeProgadapt.CmdData>, IApiBxpRfFeCmdData, IEquatable<ExchangeProgadapt.CmdData>
		{
			public const int BinarySize = 0;
			public required byte[] TxData { get; init; }

			public ushort GetCmdCode()
			{
				return 257;
			}

			public int GetBinaryLength()
			{
				return TxData.Length;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != GetBinaryLength())
				{
					throw new ConvertErrorInStructHelper();
				}
				TxData.AsSpan().CopyTo(span[0..]);
			}

			public static ExchangeProgadapt.CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 0)
				{
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = span.Length;
				return FromSpan(span);
			}

			public static ExchangeProgadapt.CmdData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length < 0)
				{
					throw new ConvertErrorInStructHelper();
				}
				return new ExchangeProgadapt.CmdData
				{
					TxData = span[0..].ToArray()
				};
			}

			IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
			{
				return GetAccessLevelsFor(componentState);
			}

			public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
			{
				return componentState switch
				{
					ComponentState.FertigungsAnlage => ExchangeProgadapt.AccessLevelsFertigungsAnlage, 
					ComponentState.RohlingAnlage => ExchangeProgadapt.AccessLevelsRohlingAnlage, 
					ComponentState.KundenAnlage => ExchangeProgadapt.AccessLevelsKundenAnlage, 
					_ => throw new ArgumentOutOfRangeException("componentState", componentState, "Unknown Component State"), 
				};
			}

			public bool Equals(ExchangeProgadapt.CmdData? other)
			{
				return (object?)other != null && ((object)this == other || MemoryExtensions.SequenceEqual(TxData, other.TxData));
			}

			public override int GetHashCode()
			{
				HashCode hashCode = default(HashCode);
				hashCode.AddBytes(TxData);
				return hashCode.ToHashCode();
			}

			public override string ToString()
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("CmdData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder))
				{
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			private bool PrintMembers(StringBuilder builder)
			{
				RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("TxData = ");
				builder.Append(TxData);
				return true;
			}

			[SetsRequiredMembers]
			private CmdData(ExchangeProgadapt.CmdData original)
			{
				TxData = original.TxData;
			}

			public CmdData()
			{
			}
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiBxpRfFeRespData<ExchangeProgadapt.RespData>, IRespData<ExchangeProgadapt.RespData>, IRespData, IData, IData<ExchangeProgadapt.RespData>, IApiBxpRfFeRespData, IEquatable<ExchangeProgadapt.RespData>
		{
			public const int BinarySize = 0;
			public required byte[] RxData { get; init; }

			public ushort GetCmdCode()
			{
				return 257;
			}

			public int GetBinaryLength()
			{
				return RxData.Length;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != GetBinaryLength())
				{
					throw new ConvertErrorInStructHelper();
				}
				RxData.AsSpan().CopyTo(span[0..]);
			}

			public static ExchangeProgadapt.RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 0)
				{
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = span.Length;
				return FromSpan(span);
			}

			public static ExchangeProgadapt.RespData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length < 0)
				{
					throw new ConvertErrorInStructHelper();
				}
				return new ExchangeProgadapt.RespData
				{
					RxData = span[0..].ToArray()
				};
			}

			public bool Equals(ExchangeProgadapt.RespData? other)
			{
				return (object?)other != null && ((object)this == other || MemoryExtensions.SequenceEqual(RxData, other.RxData));
			}

			public override int GetHashCode()
			{
				HashCode hashCode = default(HashCode);
				hashCode.AddBytes(RxData);
				return hashCode.ToHashCode();
			}

			public override string ToString()
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("RespData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder))
				{
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			private bool PrintMembers(StringBuilder builder)
			{
				RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("RxData = ");
				builder.Append(RxData);
				return true;
			}

			[SetsRequiredMembers]
			private RespData(ExchangeProgadapt.RespData original)
			{
				RxData = original.RxData;
			}

			public RespData()
			{
			}
		}
	}
}
