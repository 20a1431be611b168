#nullable enable
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;
namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;
internal static partial class HardwareBE80
{
	internal static partial class ReadLpcdValue
	{
		internal sealed partial record CmdData : IApiDoorCmdData<CmdData>, ICmdData<CmdData>, ICmdData, IData, IData<CmdData>, IApiDoorCmdData
		{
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
					ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage, 
					ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage, 
					ComponentState.KundenAnlage => AccessLevelsKundenAnlage, 
					_ => throw new ArgumentOutOfRangeException("componentState", componentState, "Unknown Component State"), 
				};
			}

			public bool Equals(CmdData? other)
			{
				return other != null;
			}

			public override int GetHashCode()
			{
				HashCode hashCode = default(HashCode);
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
				return false;
			}
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiDoorRespData<RespData>, IRespData<RespData>, IRespData, IData, IData<RespData>, IApiDoorRespData
		{
			/// <summary>
			/// Size of the serialized form in bytes.
			/// </summary>
			public const int BinarySize = 86;

			private readonly ushort lpcdAverageWithoutTransponder;

			private readonly Array64 lpcdValueWithoutTransponder;

			private readonly Array20 lpcdValueWithTransponder;

			private Type EqualityContract => typeof(RespData);

			public required ushort LpcdAverageWithoutTransponder
			{
				get
				{
					return lpcdAverageWithoutTransponder;
				}
				init
				{
					lpcdAverageWithoutTransponder = value;
				}
			}

			public required Array64 LpcdValueWithoutTransponder
			{
				get
				{
					return lpcdValueWithoutTransponder;
				}
				init
				{
					lpcdValueWithoutTransponder = value;
				}
			}

			public required Array20 LpcdValueWithTransponder
			{
				get
				{
					return lpcdValueWithTransponder;
				}
				init
				{
					lpcdValueWithTransponder = value;
				}
			}

			public ushort GetCmdCode()
			{
				return 34070;
			}

			public int GetBinaryLength()
			{
				return 86;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != 86)
				{
					throw new ConvertErrorInStructHelper();
				}
				StructHelper.WriteLittleEndian(LpcdAverageWithoutTransponder, span.Slice(0, 2));
				LpcdValueWithoutTransponder.ToSpan(span.Slice(2, 64));
				LpcdValueWithTransponder.ToSpan(span.Slice(66, 20));
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 86)
				{
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = 86;
				return FromSpan(span.Slice(0, 86));
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 86)
				{
					throw new ConvertErrorInStructHelper();
				}
				return new RespData
				{
					LpcdAverageWithoutTransponder = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2)),
					LpcdValueWithoutTransponder = Array64.FromSpan(span.Slice(2, 64)),
					LpcdValueWithTransponder = Array20.FromSpan(span.Slice(66, 20))
				};
			}

			public bool Equals(RespData? other)
			{
				if (other != null)
				{
					if ((object)this != other)
					{
						if (LpcdAverageWithoutTransponder == other.LpcdAverageWithoutTransponder && LpcdValueWithoutTransponder.Equals(other.LpcdValueWithoutTransponder))
						{
							return LpcdValueWithTransponder.Equals(other.LpcdValueWithTransponder);
						}
						return false;
					}
					return true;
				}
				return false;
			}

			public override int GetHashCode()
			{
				HashCode hashCode = default(HashCode);
				hashCode.Add(LpcdAverageWithoutTransponder);
				hashCode.Add(LpcdValueWithoutTransponder);
				hashCode.Add(LpcdValueWithTransponder);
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
				builder.Append("LpcdAverageWithoutTransponder = ");
				builder.Append(LpcdAverageWithoutTransponder.ToString());
				builder.Append(", LpcdValueWithoutTransponder = ");
				builder.Append(LpcdValueWithoutTransponder.ToString());
				builder.Append(", LpcdValueWithTransponder = ");
				builder.Append(LpcdValueWithTransponder.ToString());
				return true;
			}

			[SetsRequiredMembers]
			private RespData(RespData original)
			{
				lpcdAverageWithoutTransponder = original.lpcdAverageWithoutTransponder;
				lpcdValueWithoutTransponder = original.lpcdValueWithoutTransponder;
				lpcdValueWithTransponder = original.lpcdValueWithTransponder;
			}
		}
	}

	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class BuzzerTest
	{
		/// <summary>
		/// Identifier of the command for this command code.
		/// </summary>
		public const byte Id = 23;

		/// <summary>
		/// Command code of this command.
		/// </summary>
		public const ushort CmdCode = 34071;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = Enumerable.Empty<AccessLevel>().ToImmutableHashSet();

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = Enumerable.Empty<AccessLevel>().ToImmutableHashSet();

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = Enumerable.Empty<AccessLevel>().ToImmutableHashSet();

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiDoorCmdData<CmdData>, ICmdData<CmdData>, ICmdData, IData, IData<CmdData>, IApiDoorCmdData
		{
			/// <summary>
			/// Size of the serialized form in bytes.
			/// </summary>
			public const int BinarySize = 5;

			private readonly ushort frequency;

			private readonly byte volume;

			private readonly ushort timeMs;

			private Type EqualityContract => typeof(CmdData);

			public required ushort Frequency
			{
				get
				{
					return frequency;
				}
				init
				{
					frequency = value;
				}
			}

			public required byte Volume
			{
				get
				{
					return volume;
				}
				init
				{
					volume = value;
				}
			}

			public required ushort TimeMs
			{
				get
				{
					return timeMs;
				}
				init
				{
					timeMs = value;
				}
			}

			public ushort GetCmdCode()
			{
				return 34071;
			}

			public int GetBinaryLength()
			{
				return 5;
			}

			public void ToSpan(Span<byte> span)
			{
				if (span.Length != 5)
				{
					throw new ConvertErrorInStructHelper();
				}
				StructHelper.WriteLittleEndian(Frequency, span.Slice(0, 2));
				StructHelper.WriteLittleEndian(Volume, span.Slice(2, 1));
				StructHelper.WriteLittleEndian(TimeMs, span.Slice(3, 2));
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 5)
				{
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = 5;
				return FromSpan(span.Slice(0, 5));
			}

			public static CmdData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 5)
				{
					throw new ConvertErrorInStructHelper();
				}
				return new CmdData
				{
					Frequency = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2)),
					Volume = StructHelper.ReadAsLittleEndian<byte>(span.Slice(2, 1)),
					TimeMs = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(3, 2))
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
					_ => throw new ArgumentOutOfRangeException("componentState", componentState, "Unknown Component State"), 
				};
			}

			public bool Equals(CmdData? other)
			{
				if (other != null)
				{
					if ((object)this != other)
					{
						if (Frequency == other.Frequency && Volume == other.Volume)
						{
							return TimeMs == other.TimeMs;
						}
						return false;
					}
					return true;
				}
				return false;
			}

			public override int GetHashCode()
			{
				HashCode hashCode = default(HashCode);
				hashCode.Add(Frequency);
				hashCode.Add(Volume);
				hashCode.Add(TimeMs);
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
				builder.Append("Frequency = ");
				builder.Append(Frequency.ToString());
				builder.Append(", Volume = ");
				builder.Append(Volume.ToString());
				builder.Append(", TimeMs = ");
				builder.Append(TimeMs.ToString());
				return true;
			}

			[SetsRequiredMembers]
			private CmdData(CmdData original)
			{
				frequency = original.frequency;
				volume = original.volume;
				timeMs = original.timeMs;
			}
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiDoorRespData<RespData>, IRespData<RespData>, IRespData, IData, IData<RespData>, IApiDoorRespData
		{
			/// <summary>
			/// Size of the serialized form in bytes.
			/// </summary>
			public const int BinarySize = 0;

			private Type EqualityContract => typeof(RespData);

			public ushort GetCmdCode()
			{
				return 34071;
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

			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 0)
				{
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = 0;
				return FromSpan(span.Slice(0, 0));
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 0)
				{
					throw new ConvertErrorInStructHelper();
				}
				return new RespData
				{
				};
			}

			public bool Equals(RespData? other)
			{
				return other != null;
			}

			public override int GetHashCode()
			{
				HashCode hashCode = default(HashCode);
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
				return false;
			}
		}
	}

	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class Reset
	{
		/// <summary>
		/// Identifier of the command for this command code.
		/// </summary>
		public const byte Id = 24;

		/// <summary>
		/// Command code of this command.
		/// </summary>
		public const ushort CmdCode = 34072;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = Enumerable.Empty<AccessLevel>().ToImmutableHashSet();

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = Enumerable.Empty<AccessLevel>().ToImmutableHashSet();

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = Enumerable.Empty<AccessLevel>().ToImmutableHashSet();

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiDoorCmdData<CmdData>, ICmdData<CmdData>, ICmdData, IData, IData<CmdData>, IApiDoorCmdData
		{
			/// <summary>
			/// Size of the serialized form in bytes.
			/// </summary>
			public const int BinarySize = 0;

			private Type EqualityContract => typeof(CmdData);

			public ushort GetCmdCode()
			{
				return 34072;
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
					ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage, 
					ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage, 
					ComponentState.KundenAnlage => AccessLevelsKundenAnlage, 
					_ => throw new ArgumentOutOfRangeException("componentState", componentState, "Unknown Component State"), 
				};
			}

			public bool Equals(CmdData? other)
			{
				return other != null;
			}

			public override int GetHashCode()
			{
				HashCode hashCode = default(HashCode);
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
				return false;
			}
		}

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiDoorRespData<RespData>, IRespData<RespData>, IRespData, IData, IData<RespData>, IApiDoorRespData
		{
			/// <summary>
			/// Size of the serialized form in bytes.
			/// </summary>
			public const int BinarySize = 0;

			private Type EqualityContract => typeof(RespData);

			public ushort GetCmdCode()
			{
				return 34072;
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

			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{
				if (span.Length < 0)
				{
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = 0;
				return FromSpan(span.Slice(0, 0));
			}

			public static RespData FromSpan(ReadOnlySpan<byte> span)
			{
				if (span.Length != 0)
				{
					throw new ConvertErrorInStructHelper();
				}
				return new RespData
				{
				};
			}

			public bool Equals(RespData? other)
			{
				return other != null;
			}

			public override int GetHashCode()
			{
				HashCode hashCode = default(HashCode);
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
				return false;
			}
		}
	}

	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static partial class LedTest
	{
		/// <summary>
		/// Identifier of the command for this command code.
		/// </summary>
		public const byte Id = 25;

		/// <summary>
		/// Command code of this command.
		/// </summary>
		public const ushort CmdCode = 34073;

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = Enumerable.Empty<AccessLevel>().ToImmutableHashSet();

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = Enumerable.Empty<AccessLevel>().ToImmutableHashSet();

		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = Enumerable.Empty<AccessLevel>().ToImmutableHashSet();

		[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed partial record CmdData : IApiDoorCmdData<CmdData>, ICmdData<CmdData>, ICmdData, IData, IData<CmdData>, IApiDoorCmdData
		{
			/// <summary>
			/// Size of the serialized form in bytes.
			/// </summary>
			public const int BinarySize = 5;

			private readonly byte pwmRed;

			private readonly byte pwmGreen;

			private readonly byte pwmBlue;

			private readonly ushort timeMs;

			private Type EqualityContract => typeof(CmdData);

			public required byte PwmRed
			{
				get
				{
					return pwmRed;
				}
				init
				{
					pwmRed = value;
				}
			}

			public required byte PwmGreen
			{
				get
				{
					return pwmGreen;
				}
				init
				{
					pwmGreen = value;
				}
			}
		}
	}
}
