using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Types;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList;


/// <summary>
/// Groups
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class SecureElement {
	
	/// <summary>
	/// The id of the group
	/// </summary>
	public const byte Id = 9;


	[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class SamIsActivated {
		
		/// <summary>
		/// The id of the command
		/// </summary>
		public const byte Id = 3;

		/// <summary>
		/// The CmdCode of this command
		/// </summary>
		public const ushort CmdCode = 2307;

		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.FertigungsAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.RohlingAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.KundenAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>, ICmdData<CmdData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 0;

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return SamIsActivated.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return CmdData.BinarySize;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = BinarySize;
				return FromSpan(span.Slice(0, BinarySize));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length != CmdData.BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new CmdData();
			}

			/// <inheritdoc />
			IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
				return GetAccessLevelsFor(componentState);
			}

			/// <summary>
			/// Returns the access level for the given <paramref name="componentState" />, that are needed to access this command
			/// </summary>
			/// <param name="componentState">the component state to determine the access level</param>
			/// <returns>the access level for the given componentState</returns>
			/// <exception cref="ArgumentOutOfRangeException"><paramref name="componentState" /> is invalid</exception>
			public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
				return componentState switch {
					ComponentState.FertigungsAnlage => SamIsActivated.AccessLevelsFertigungsAnlage,
					ComponentState.RohlingAnlage => SamIsActivated.AccessLevelsRohlingAnlage,
					ComponentState.KundenAnlage => SamIsActivated.AccessLevelsKundenAnlage,
					_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
				};
			}

			/// <inheritdoc />
			public bool Equals(CmdData? other) {
				return other is not null;
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("CmdData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			private bool PrintMembers(StringBuilder builder) {
				return false;
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiBxpRfFeRespData<RespData>, IRespData<RespData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 1;

			private readonly byte samActivationStatus;

			/// <summary>
			/// Sam Activation Status (see table below).
			/// </summary>
			///<remarks>
			///Value | State|<br/>
			///--|--|<br/>
			///00h | SAMsNotActivated|<br/>
			///01h | SAMsActivated<br/>
			///</remarks>
			public required byte SamActivationStatus { get => samActivationStatus; init => samActivationStatus = value; }

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return SamIsActivated.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return RespData.BinarySize;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
				StructHelper.WriteLittleEndian(SamActivationStatus, span.Slice(0,1));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = BinarySize;
				return FromSpan(span.Slice(0, BinarySize));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length != RespData.BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new RespData {
					SamActivationStatus = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0,1))
				};
			}

			/// <inheritdoc />
			public bool Equals(RespData? other) {
				return other is not null && (ReferenceEquals(this, other) || SamActivationStatus == other.SamActivationStatus);
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				hashCode.Add(SamActivationStatus);
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("RespData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			[SetsRequiredMembers]
			private RespData(RespData original) {
				samActivationStatus = original.samActivationStatus;
			}

			private bool PrintMembers(StringBuilder builder) {
				System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("SamActivationStatus = ");
				builder.Append((SamActivationStatus).ToString());
				return true;
			}
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class SamGetKeyEntry {
		
		/// <summary>
		/// The id of the command
		/// </summary>
		public const byte Id = 4;

		/// <summary>
		/// The CmdCode of this command
		/// </summary>
		public const ushort CmdCode = 2308;

		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.FertigungsAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.RohlingAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.KundenAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 1;

			private readonly byte keyNo;

			/// <summary>
			/// Key Number (00..13h)
			/// </summary>
			public required byte KeyNo { get => keyNo; init => keyNo = value; }

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return SamGetKeyEntry.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return CmdData.BinarySize;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
				StructHelper.WriteLittleEndian(KeyNo, span.Slice(0,1));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = BinarySize;
				return FromSpan(span.Slice(0, BinarySize));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length != CmdData.BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new CmdData {
					KeyNo = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0,1))
				};
			}

			/// <inheritdoc />
			IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
				return GetAccessLevelsFor(componentState);
			}

			/// <summary>
			/// Returns the access level for the given <paramref name="componentState" />, that are needed to access this command
			/// </summary>
			/// <param name="componentState">the component state to determine the access level</param>
			/// <returns>the access level for the given componentState</returns>
			/// <exception cref="ArgumentOutOfRangeException"><paramref name="componentState" /> is invalid</exception>
			public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
				return componentState switch {
					ComponentState.FertigungsAnlage => SamGetKeyEntry.AccessLevelsFertigungsAnlage,
					ComponentState.RohlingAnlage => SamGetKeyEntry.AccessLevelsRohlingAnlage,
					ComponentState.KundenAnlage => SamGetKeyEntry.AccessLevelsKundenAnlage,
					_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
				};
			}

			/// <inheritdoc />
			public bool Equals(CmdData? other) {
				return other is not null && (ReferenceEquals(this, other) || KeyNo == other.KeyNo);
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				hashCode.Add(KeyNo);
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("CmdData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			[SetsRequiredMembers]
			private CmdData(CmdData original) {
				keyNo = original.keyNo;
			}

			private bool PrintMembers(StringBuilder builder) {
				System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("KeyNo = ");
				builder.Append(KeyNo);
				return true;
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiBxpRfFeRespData<RespData>, IRespData<RespData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 0;

			private readonly byte[] keyEntry;

			/// <summary>
			/// Key Entry
			/// </summary>
			public required byte[] KeyEntry { get => keyEntry; init => keyEntry = value; }

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return SamGetKeyEntry.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return KeyEntry.Length;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
				KeyEntry.AsSpan().CopyTo(span.Slice(0));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = span.Length;
				return FromSpan(span);
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new RespData {
					KeyEntry = span.Slice(0).ToArray()
				};
			}

			/// <inheritdoc />
			public bool Equals(RespData? other) {
				return other is not null && (ReferenceEquals(this, other) || KeyEntry.AsSpan().SequenceEqual(other.KeyEntry));
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				hashCode.AddBytes(KeyEntry);
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("RespData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			[SetsRequiredMembers]
			private RespData(RespData original) {
				keyEntry = original.keyEntry;
			}

			private bool PrintMembers(StringBuilder builder) {
				System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("KeyEntry = ");
				builder.Append(KeyEntry);
				return true;
			}
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class SamBalExchange {
		
		/// <summary>
		/// The id of the command
		/// </summary>
		public const byte Id = 5;

		/// <summary>
		/// The CmdCode of this command
		/// </summary>
		public const ushort CmdCode = 2309;

		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.FertigungsAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.RohlingAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.KundenAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 2;

			private readonly ushort _option;
			private readonly byte[] txData;

			/// <summary>
			/// Option
			/// </summary>
			public required ushort option { get => _option; init => _option = value; }

			/// <summary>
			/// Tx Data
			/// </summary>
			public required byte[] TxData { get => txData; init => txData = value; }

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return SamBalExchange.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return BinarySize + TxData.Length;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
				StructHelper.WriteLittleEndian(option, span.Slice(0,2));
				TxData.AsSpan().CopyTo(span.Slice(2));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = span.Length;
				return FromSpan(span);
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new CmdData {
					option = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0,2)),
					TxData = span.Slice(2).ToArray()
				};
			}

			/// <inheritdoc />
			IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
				return GetAccessLevelsFor(componentState);
			}

			/// <summary>
			/// Returns the access level for the given <paramref name="componentState" />, that are needed to access this command
			/// </summary>
			/// <param name="componentState">the component state to determine the access level</param>
			/// <returns>the access level for the given componentState</returns>
			/// <exception cref="ArgumentOutOfRangeException"><paramref name="componentState" /> is invalid</exception>
			public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
				return componentState switch {
					ComponentState.FertigungsAnlage => SamBalExchange.AccessLevelsFertigungsAnlage,
					ComponentState.RohlingAnlage => SamBalExchange.AccessLevelsRohlingAnlage,
					ComponentState.KundenAnlage => SamBalExchange.AccessLevelsKundenAnlage,
					_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
				};
			}

			/// <inheritdoc />
			public bool Equals(CmdData? other) {
				return other is not null && (ReferenceEquals(this, other) || option == other.option && TxData.AsSpan().SequenceEqual(other.TxData));
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				hashCode.Add(option);
				hashCode.AddBytes(TxData);
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("CmdData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			[SetsRequiredMembers]
			private CmdData(CmdData original) {
				_option = original._option;
				txData = original.txData;
			}

			private bool PrintMembers(StringBuilder builder) {
				System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("option = ");
				builder.Append(option);
				builder.Append(", TxData = ");
				builder.Append(TxData);
				return true;
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiBxpRfFeRespData<RespData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 2;

			private readonly ushort nxpStatus;
			private readonly byte[] rxData;

			/// <summary>
			/// NXP Status
			/// </summary>
			public required ushort NxpStatus { get => nxpStatus; init => nxpStatus = value; }

			/// <summary>
			/// Rx Data
			/// </summary>
			public required byte[] RxData { get => rxData; init => rxData = value; }

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return SamBalExchange.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return RespData.BinarySize + RxData.Length;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
				StructHelper.WriteLittleEndian(NxpStatus, span.Slice(0,2));
				RxData.AsSpan().CopyTo(span.Slice(2));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = span.Length;
				return FromSpan(span);
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new RespData {
					NxpStatus = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0,2)),
					RxData = span.Slice(2).ToArray()
				};
			}

			/// <inheritdoc />
			public bool Equals(RespData? other) {
				return other is not null && (ReferenceEquals(this, other) || NxpStatus == other.NxpStatus && RxData.AsSpan().SequenceEqual(other.RxData));
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				hashCode.Add(NxpStatus);
				hashCode.AddBytes(RxData);
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("RespData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			[SetsRequiredMembers]
			private RespData(RespData original) {
				nxpStatus = original.nxpStatus;
				rxData = original.rxData;
			}

			private bool PrintMembers(StringBuilder builder) {
				System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("NxpStatus = ");
				builder.Append(NxpStatus);
				builder.Append(", RxData = ");
				builder.Append(RxData);
				return true;
			}
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class OfflineCryptoEncryptAes128CbcUseTkABxpKey {
		
		/// <summary>
		/// The id of the command
		/// </summary>
		public const byte Id = 16;

		/// <summary>
		/// The CmdCode of this command
		/// </summary>
		public const ushort CmdCode = 2320;

		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.FertigungsAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.RohlingAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.KundenAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 16;

			private readonly Array16 iv;
			private readonly byte[] plainData;

			/// <summary>
			/// IV
			/// </summary>
			public required Array16 Iv { get => iv; init => iv = value; }

			/// <summary>
			/// PlainData
			/// </summary>
			public required byte[] PlainData { get => plainData; init => plainData = value; }

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return OfflineCryptoEncryptAes128CbcUseTkABxpKey.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return BinarySize + PlainData.Length;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
				Iv.ToSpan(span.Slice(0, BinarySize));
				PlainData.AsSpan().CopyTo(span.Slice(BinarySize));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = span.Length;
				return FromSpan(span);
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new CmdData {
					Iv = Array16.FromSpan(span.Slice(0, BinarySize)),
					PlainData = span.Slice(BinarySize).ToArray()
				};
			}

			/// <inheritdoc />
			IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
				return GetAccessLevelsFor(componentState);
			}

			/// <summary>
			/// Returns the access level for the given <paramref name="componentState" />, that are needed to access this command
			/// </summary>
			/// <param name="componentState">the component state to determine the access level</param>
			/// <returns>the access level for the given componentState</returns>
			/// <exception cref="ArgumentOutOfRangeException"><paramref name="componentState" /> is invalid</exception>
			public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
				return componentState switch {
					ComponentState.FertigungsAnlage => OfflineCryptoEncryptAes128CbcUseTkABxpKey.AccessLevelsFertigungsAnlage,
					ComponentState.RohlingAnlage => OfflineCryptoEncryptAes128CbcUseTkABxpKey.AccessLevelsRohlingAnlage,
					ComponentState.KundenAnlage => OfflineCryptoEncryptAes128CbcUseTkABxpKey.AccessLevelsKundenAnlage,
					_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
				};
			}

			/// <inheritdoc />
			public bool Equals(CmdData? other) {
				return other is not null && (ReferenceEquals(this, other) || Iv.Equals(other.Iv) && PlainData.AsSpan().SequenceEqual(other.PlainData));
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				hashCode.Add(Iv);
				hashCode.AddBytes(PlainData);
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("CmdData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			[SetsRequiredMembers]
			private CmdData(CmdData original) {
				iv = original.iv;
				plainData = original.plainData;
			}

			private bool PrintMembers(StringBuilder builder) {
				System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("Iv = ");
				builder.Append(Iv);
				builder.Append(", PlainData = ");
				builder.Append(PlainData);
				return true;
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiBxpRfFeRespData<RespData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 0;

			private readonly byte[] encryptedData;

			/// <summary>
			/// Encrypted Data
			/// </summary>
			public required byte[] EncryptedData { get => encryptedData; init => encryptedData = value; }

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return OfflineCryptoEncryptAes128CbcUseTkABxpKey.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return EncryptedData.Length;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
				EncryptedData.AsSpan().CopyTo(span.Slice(0));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = span.Length;
				return FromSpan(span);
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new RespData {
					EncryptedData = span.Slice(0).ToArray()
				};
			}

			/// <inheritdoc />
			public bool Equals(RespData? other) {
				return other is not null && (ReferenceEquals(this, other) || EncryptedData.AsSpan().SequenceEqual(other.EncryptedData));
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				hashCode.AddBytes(EncryptedData);
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("RespData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			[SetsRequiredMembers]
			private RespData(RespData original) {
				encryptedData = original.encryptedData;
			}

			private bool PrintMembers(StringBuilder builder) {
				System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("EncryptedData = ");
				builder.Append(EncryptedData);
				return true;
			}
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class OfflineCryptoDecryptAes128CbcUseTkABxpKey {
		
		/// <summary>
		/// The id of the command
		/// </summary>
		public const byte Id = 17;

		/// <summary>
		/// The CmdCode of this command
		/// </summary>
		public const ushort CmdCode = 2321;

		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.FertigungsAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.RohlingAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.KundenAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 16;

			private readonly Array16 iv;
			private readonly byte[] encryptedData;

			/// <summary>
			/// IV
			/// </summary>
			public required Array16 Iv { get => iv; init => iv = value; }

			/// <summary>
			/// Encrypted Data
			/// </summary>
			public required byte[] EncryptedData { get => encryptedData; init => encryptedData = value; }

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return OfflineCryptoDecryptAes128CbcUseTkABxpKey.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return BinarySize + EncryptedData.Length;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
				Iv.ToSpan(span.Slice(0, BinarySize));
				EncryptedData.AsSpan().CopyTo(span.Slice(BinarySize));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = span.Length;
				return FromSpan(span);
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new CmdData {
					Iv = Array16.FromSpan(span.Slice(0, BinarySize)),
					EncryptedData = span.Slice(BinarySize).ToArray()
				};
			}

			/// <inheritdoc />
			IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
				return GetAccessLevelsFor(componentState);
			}

			/// <summary>
			/// Returns the access level for the given <paramref name="componentState" />, that are needed to access this command
			/// </summary>
			/// <param name="componentState">the component state to determine the access level</param>
			/// <returns>the access level for the given componentState</returns>
			/// <exception cref="ArgumentOutOfRangeException"><paramref name="componentState" /> is invalid</exception>
			public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
				return componentState switch {
					ComponentState.FertigungsAnlage => OfflineCryptoDecryptAes128CbcUseTkABxpKey.AccessLevelsFertigungsAnlage,
					ComponentState.RohlingAnlage => OfflineCryptoDecryptAes128CbcUseTkABxpKey.AccessLevelsRohlingAnlage,
					ComponentState.KundenAnlage => OfflineCryptoDecryptAes128CbcUseTkABxpKey.AccessLevelsKundenAnlage,
					_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
				};
			}

			/// <inheritdoc />
			public bool Equals(CmdData? other) {
				return other is not null && (ReferenceEquals(this, other) || Iv.Equals(other.Iv) && EncryptedData.AsSpan().SequenceEqual(other.EncryptedData));
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				hashCode.Add(Iv);
				hashCode.AddBytes(EncryptedData);
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("CmdData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			[SetsRequiredMembers]
			private CmdData(CmdData original) {
				iv = original.iv;
				encryptedData = original.encryptedData;
			}

			private bool PrintMembers(StringBuilder builder) {
				System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("Iv = ");
				builder.Append(Iv);
				builder.Append(", EncryptedData = ");
				builder.Append(EncryptedData);
				return true;
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiBxpRfFeRespData<RespData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 0;

			private readonly byte[] plainData;

			/// <summary>
			/// Plain Data
			/// </summary>
			public required byte[] PlainData { get => plainData; init => plainData = value; }

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return OfflineCryptoDecryptAes128CbcUseTkABxpKey.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return PlainData.Length;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
				PlainData.AsSpan().CopyTo(span.Slice(0));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = span.Length;
				return FromSpan(span);
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new RespData {
					PlainData = span.Slice(0).ToArray()
				};
			}

			/// <inheritdoc />
			public bool Equals(RespData? other) {
				return other is not null && (ReferenceEquals(this, other) || PlainData.AsSpan().SequenceEqual(other.PlainData));
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				hashCode.AddBytes(PlainData);
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("RespData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			[SetsRequiredMembers]
			private RespData(RespData original) {
				plainData = original.plainData;
			}

			private bool PrintMembers(StringBuilder builder) {
				System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("PlainData = ");
				builder.Append(PlainData);
				return true;
			}
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class OfflineCryptoCalcCmacUseTkABxpKey {
		
		/// <summary>
		/// The id of the command
		/// </summary>
		public const byte Id = 18;

		/// <summary>
		/// The CmdCode of this command
		/// </summary>
		public const ushort CmdCode = 2322;

		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.FertigungsAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.RohlingAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.KundenAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 0;

			private readonly byte[] data;

			/// <summary>
			/// Data
			/// </summary>
			public required byte[] Data { get => data; init => data = value; }

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return OfflineCryptoCalcCmacUseTkABxpKey.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return Data.Length;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
				Data.AsSpan().CopyTo(span.Slice(0));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = span.Length;
				return FromSpan(span);
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new CmdData {
					Data = span.Slice(0).ToArray()
				};
			}

			/// <inheritdoc />
			IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
				return GetAccessLevelsFor(componentState);
			}

			/// <summary>
			/// Returns the access level for the given <paramref name="componentState" />, that are needed to access this command
			/// </summary>
			/// <param name="componentState">the component state to determine the access level</param>
			/// <returns>the access level for the given componentState</returns>
			/// <exception cref="ArgumentOutOfRangeException"><paramref name="componentState" /> is invalid</exception>
			public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
				return componentState switch {
					ComponentState.FertigungsAnlage => OfflineCryptoCalcCmacUseTkABxpKey.AccessLevelsFertigungsAnlage,
					ComponentState.RohlingAnlage => OfflineCryptoCalcCmacUseTkABxpKey.AccessLevelsRohlingAnlage,
					ComponentState.KundenAnlage => OfflineCryptoCalcCmacUseTkABxpKey.AccessLevelsKundenAnlage,
					_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
				};
			}

			/// <inheritdoc />
			public bool Equals(CmdData? other) {
				return other is not null && (ReferenceEquals(this, other) || Data.AsSpan().SequenceEqual(other.Data));
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				hashCode.AddBytes(Data);
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("CmdData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			[SetsRequiredMembers]
			private CmdData(CmdData original) {
				data = original.data;
			}

			private bool PrintMembers(StringBuilder builder) {
				System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("Data = ");
				builder.Append(Data);
				return true;
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiBxpRfFeRespData<RespData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 16;

			private readonly Array16 cmac;

			/// <summary>
			/// CMAC
			/// </summary>
			public required Array16 Cmac { get => cmac; init => cmac = value; }

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return OfflineCryptoCalcCmacUseTkABxpKey.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return RespData.BinarySize;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
				Cmac.ToSpan(span.Slice(0, BinarySize));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = RespData.BinarySize;
				return FromSpan(span.Slice(0, BinarySize));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length != RespData.BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new RespData {
					Cmac = Array16.FromSpan(span.Slice(0, BinarySize))
				};
			}

			/// <inheritdoc />
			public bool Equals(RespData? other) {
				return other is not null && (ReferenceEquals(this, other) || Cmac.Equals(other.Cmac));
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				hashCode.Add(Cmac);
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("RespData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			[SetsRequiredMembers]
			private RespData(RespData original) {
				cmac = original.cmac;
			}

			private bool PrintMembers(StringBuilder builder) {
				System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("Cmac = ");
				builder.Append(Cmac);
				return true;
			}
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class OfflineCryptoEncryptAes128CbcUseDerivedTkABxpKey {
		
		/// <summary>
		/// The id of the command
		/// </summary>
		public const byte Id = 19;

		/// <summary>
		/// The CmdCode of this command
		/// </summary>
		public const ushort CmdCode = 2323;

		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.FertigungsAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.RohlingAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.KundenAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 48;

			private readonly Array16 iv;
			private readonly Array32 sessionVector;
			private readonly byte[] plainData;

			/// <summary>
			/// IV
			/// </summary>
			public required Array16 Iv { get => iv; init => iv = value; }

			/// <summary>
			/// SessionVector
			/// </summary>
			public required Array32 SessionVector { get => sessionVector; init => sessionVector = value; }

			/// <summary>
			/// PlainData
			/// </summary>
			public required byte[] PlainData { get => plainData; init => plainData = value; }

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return OfflineCryptoEncryptAes128CbcUseDerivedTkABxpKey.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return BinarySize + PlainData.Length;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
				Iv.ToSpan(span.Slice(0,16));
				SessionVector.ToSpan(span.Slice(16,32));
				PlainData.AsSpan().CopyTo(span.Slice(48));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = span.Length;
				return FromSpan(span);
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new CmdData {
					Iv = Array16.FromSpan(span.Slice(0,16)),
					SessionVector = Array32.FromSpan(span.Slice(16,32)),
					PlainData = span.Slice(48).ToArray()
				};
			}

			/// <inheritdoc />
			IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
				return GetAccessLevelsFor(componentState);
			}

			/// <summary>
			/// Returns the access level for the given <paramref name="componentState" />, that are needed to access this command
			/// </summary>
			/// <param name="componentState">the component state to determine the access level</param>
			/// <returns>the access level for the given componentState</returns>
			/// <exception cref="ArgumentOutOfRangeException"><paramref name="componentState" /> is invalid</exception>
			public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
				return componentState switch {
					ComponentState.FertigungsAnlage => OfflineCryptoEncryptAes128CbcUseDerivedTkABxpKey.AccessLevelsFertigungsAnlage,
					ComponentState.RohlingAnlage => OfflineCryptoEncryptAes128CbcUseDerivedTkABxpKey.AccessLevelsRohlingAnlage,
					ComponentState.KundenAnlage => OfflineCryptoEncryptAes128CbcUseDerivedTkABxpKey.AccessLevelsKundenAnlage,
					_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
				};
			}

			/// <inheritdoc />
			public bool Equals(CmdData? other) {
				return other is not null && (ReferenceEquals(this, other) || Iv.Equals(other.Iv) && SessionVector.Equals(other.SessionVector) && PlainData.AsSpan().SequenceEqual(other.PlainData));
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				hashCode.Add(Iv);
				hashCode.Add(SessionVector);
				hashCode.AddBytes(PlainData);
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("CmdData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			[SetsRequiredMembers]
			private CmdData(CmdData original) {
				iv = original.iv;
				sessionVector = original.sessionVector;
				plainData = original.plainData;
			}

			private bool PrintMembers(StringBuilder builder) {
				System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("Iv = ");
				builder.Append(Iv);
				builder.Append(", SessionVector = ");
				builder.Append(SessionVector);
				builder.Append(", PlainData = ");
				builder.Append(PlainData);
				return true;
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiBxpRfFeRespData<RespData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 0;

			private readonly byte[] encryptedData;

			/// <summary>
			/// Encrypted Data
			/// </summary>
			public required byte[] EncryptedData { get => encryptedData; init => encryptedData = value; }

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return OfflineCryptoEncryptAes128CbcUseDerivedTkABxpKey.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return EncryptedData.Length;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
				EncryptedData.AsSpan().CopyTo(span.Slice(0));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = span.Length;
				return FromSpan(span);
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new RespData {
					EncryptedData = span.Slice(0).ToArray()
				};
			}

			/// <inheritdoc />
			public bool Equals(RespData? other) {
				return other is not null && (ReferenceEquals(this, other) || EncryptedData.AsSpan().SequenceEqual(other.EncryptedData));
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				hashCode.AddBytes(EncryptedData);
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("RespData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			[SetsRequiredMembers]
			private RespData(RespData original) {
				encryptedData = original.encryptedData;
			}

			private bool PrintMembers(StringBuilder builder) {
				System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("EncryptedData = ");
				builder.Append(EncryptedData);
				return true;
			}
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class OfflineCryptoDecryptAes128CbcUseDerivedTkABxpKey {
		
		/// <summary>
		/// The id of the command
		/// </summary>
		public const byte Id = 20;

		/// <summary>
		/// The CmdCode of this command
		/// </summary>
		public const ushort CmdCode = 2324;

		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.FertigungsAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.RohlingAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.KundenAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 48;

			private readonly Array16 iv;
			private readonly Array32 sessionVector;
			private readonly byte[] encryptedData;

			/// <summary>
			/// IV
			/// </summary>
			public required Array16 Iv { get => iv; init => iv = value; }

			/// <summary>
			/// SessionVector
			/// </summary>
			public required Array32 SessionVector { get => sessionVector; init => sessionVector = value; }

			/// <summary>
			/// Encrypted Data
			/// </summary>
			public required byte[] EncryptedData { get => encryptedData; init => encryptedData = value; }

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return OfflineCryptoDecryptAes128CbcUseDerivedTkABxpKey.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return BinarySize + EncryptedData.Length;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
				Iv.ToSpan(span.Slice(0,16));
				SessionVector.ToSpan(span.Slice(16,32));
				EncryptedData.AsSpan().CopyTo(span.Slice(48));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = span.Length;
				return FromSpan(span);
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new CmdData {
					Iv = Array16.FromSpan(span.Slice(0,16)),
					SessionVector = Array32.FromSpan(span.Slice(16,32)),
					EncryptedData = span.Slice(48).ToArray()
				};
			}

			/// <inheritdoc />
			IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
				return GetAccessLevelsFor(componentState);
			}

			/// <summary>
			/// Returns the access level for the given <paramref name="componentState" />, that are needed to access this command
			/// </summary>
			/// <param name="componentState">the component state to determine the access level</param>
			/// <returns>the access level for the given componentState</returns>
			/// <exception cref="ArgumentOutOfRangeException"><paramref name="componentState" /> is invalid</exception>
			public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
				return componentState switch {
					ComponentState.FertigungsAnlage => OfflineCryptoDecryptAes128CbcUseDerivedTkABxpKey.AccessLevelsFertigungsAnlage,
					ComponentState.RohlingAnlage => OfflineCryptoDecryptAes128CbcUseDerivedTkABxpKey.AccessLevelsRohlingAnlage,
					ComponentState.KundenAnlage => OfflineCryptoDecryptAes128CbcUseDerivedTkABxpKey.AccessLevelsKundenAnlage,
					_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
				};
			}

			/// <inheritdoc />
			public bool Equals(CmdData? other) {
				return other is not null && (ReferenceEquals(this, other) || Iv.Equals(other.Iv) && SessionVector.Equals(other.SessionVector) && EncryptedData.AsSpan().SequenceEqual(other.EncryptedData));
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				hashCode.Add(Iv);
				hashCode.Add(SessionVector);
				hashCode.AddBytes(EncryptedData);
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("CmdData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			[SetsRequiredMembers]
			private CmdData(CmdData original) {
				iv = original.iv;
				sessionVector = original.sessionVector;
				encryptedData = original.encryptedData;
			}

			private bool PrintMembers(StringBuilder builder) {
				System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("Iv = ");
				builder.Append(Iv);
				builder.Append(", SessionVector = ");
				builder.Append(SessionVector);
				builder.Append(", EncryptedData = ");
				builder.Append(EncryptedData);
				return true;
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiBxpRfFeRespData<RespData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 0;

			private readonly byte[] plainData;

			/// <summary>
			/// Plain Data
			/// </summary>
			public required byte[] PlainData { get => plainData; init => plainData = value; }

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return OfflineCryptoDecryptAes128CbcUseDerivedTkABxpKey.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return PlainData.Length;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
				PlainData.AsSpan().CopyTo(span.Slice(0));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = span.Length;
				return FromSpan(span);
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new RespData {
					PlainData = span.Slice(0).ToArray()
				};
			}

			/// <inheritdoc />
			public bool Equals(RespData? other) {
				return other is not null && (ReferenceEquals(this, other) || PlainData.AsSpan().SequenceEqual(other.PlainData));
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				hashCode.AddBytes(PlainData);
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("RespData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			[SetsRequiredMembers]
			private RespData(RespData original) {
				plainData = original.plainData;
			}

			private bool PrintMembers(StringBuilder builder) {
				System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("PlainData = ");
				builder.Append(PlainData);
				return true;
			}
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class OfflineCryptoCalcCmacUseDerivedTkABxpKey {
		
		/// <summary>
		/// The id of the command
		/// </summary>
		public const byte Id = 21;

		/// <summary>
		/// The CmdCode of this command
		/// </summary>
		public const ushort CmdCode = 2325;

		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.FertigungsAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.RohlingAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		/// <summary>
		/// Access level of this Command in <see cref="BxpRfFe.Access.ComponentState.KundenAnlage"/>
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = new[] {
			AccessLevel.None
		}.ToImmutableHashSet();


		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 32;

			private readonly Array32 sessionVector;
			private readonly byte[] data;

			/// <summary>
			/// SessionVector
			/// </summary>
			public required Array32 SessionVector { get => sessionVector; init => sessionVector = value; }

			/// <summary>
			/// Data
			/// </summary>
			public required byte[] Data { get => data; init => data = value; }

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return OfflineCryptoCalcCmacUseDerivedTkABxpKey.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return BinarySize + Data.Length;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
				SessionVector.ToSpan(span.Slice(0, BinarySize));
				Data.AsSpan().CopyTo(span.Slice(BinarySize));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = span.Length;
				return FromSpan(span);
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static CmdData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new CmdData {
					SessionVector = Array32.FromSpan(span.Slice(0, BinarySize)),
					Data = span.Slice(BinarySize).ToArray()
				};
			}

			/// <inheritdoc />
			IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) {
				return GetAccessLevelsFor(componentState);
			}

			/// <summary>
			/// Returns the access level for the given <paramref name="componentState" />, that are needed to access this command
			/// </summary>
			/// <param name="componentState">the component state to determine the access level</param>
			/// <returns>the access level for the given componentState</returns>
			/// <exception cref="ArgumentOutOfRangeException"><paramref name="componentState" /> is invalid</exception>
			public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
				return componentState switch {
					ComponentState.FertigungsAnlage => OfflineCryptoCalcCmacUseDerivedTkABxpKey.AccessLevelsFertigungsAnlage,
					ComponentState.RohlingAnlage => OfflineCryptoCalcCmacUseDerivedTkABxpKey.AccessLevelsRohlingAnlage,
					ComponentState.KundenAnlage => OfflineCryptoCalcCmacUseDerivedTkABxpKey.AccessLevelsKundenAnlage,
					_ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
				};
			}

			/// <inheritdoc />
			public bool Equals(CmdData? other) {
				return other is not null && (ReferenceEquals(this, other) || SessionVector.Equals(other.SessionVector) && Data.AsSpan().SequenceEqual(other.Data));
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				hashCode.Add(SessionVector);
				hashCode.AddBytes(Data);
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("CmdData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			[SetsRequiredMembers]
			private CmdData(CmdData original) {
				sessionVector = original.sessionVector;
				data = original.data;
			}

			private bool PrintMembers(StringBuilder builder) {
				System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("SessionVector = ");
				builder.Append(SessionVector);
				builder.Append(", Data = ");
				builder.Append(Data);
				return true;
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
		internal sealed record RespData : IApiBxpRfFeRespData<RespData> {
			
			/// <summary>
			/// The size of this struct if it was transmitted binary, in bytes
			/// </summary>
			public const int BinarySize = 16;

			private readonly Array16 cmac;

			/// <summary>
			/// CMAC
			/// </summary>
			public required Array16 Cmac { get => cmac; init => cmac = value; }

			/// <summary>
			/// Returns the command code of this struct
			/// </summary>
			/// <returns>the command code of this struct</returns>
			public ushort GetCmdCode() {
				return OfflineCryptoCalcCmacUseDerivedTkABxpKey.CmdCode;
			}

			/// <summary>
			/// Returns the length of the struct if it was transmitted binary, in bytes
			/// </summary>
			/// <returns>the length of the struct</returns>
			public int GetBinaryLength() {
				return RespData.BinarySize;
			}

			/// <summary>
			/// Converts this instance and writes into the given <paramref name="span" />
			/// </summary>
			/// <param name="span">where this instance should be written to</param>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is longer than this instance</exception>
			public void ToSpan(Span<byte> span) {
				if (span.Length != GetBinaryLength()) {
					throw new ConvertErrorInStructHelper();
				}
				Cmac.ToSpan(span.Slice(0, BinarySize));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <param name="bytesRead">amount of bytes that have been read from <paramref name="span" /> deserializing the instance</param>
			/// <returns>new instance of this struct</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
				if (span.Length < BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				bytesRead = RespData.BinarySize;
				return FromSpan(span.Slice(0, BinarySize));
			}

			/// <summary>
			/// Converts the given <paramref name="span" /> to a new instance of this type
			/// </summary>
			/// <param name="span">the span to deserialize the instance from</param>
			/// <returns>new instance of this</returns>
			/// <exception cref="ConvertErrorInStructHelper"><paramref name="span" /> is shorter or longer than this instance</exception>
			public static RespData FromSpan(ReadOnlySpan<byte> span) {
				if (span.Length != RespData.BinarySize) {
					throw new ConvertErrorInStructHelper();
				}
				return new RespData {
					Cmac = Array16.FromSpan(span.Slice(0, BinarySize))
				};
			}

			/// <inheritdoc />
			public bool Equals(RespData? other) {
				return other is not null && (ReferenceEquals(this, other) || Cmac.Equals(other.Cmac));
			}

			/// <inheritdoc />
			public override int GetHashCode() {
				var hashCode = new HashCode();
				hashCode.Add(Cmac);
				return hashCode.ToHashCode();
			}

			/// <inheritdoc />
			public override string ToString() {
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("RespData");
				stringBuilder.Append(" { ");
				if (PrintMembers(stringBuilder)) {
					stringBuilder.Append(' ');
				}
				stringBuilder.Append('}');
				return stringBuilder.ToString();
			}

			[SetsRequiredMembers]
			private RespData(RespData original) {
				cmac = original.cmac;
			}

			private bool PrintMembers(StringBuilder builder) {
				System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
				builder.Append("Cmac = ");
				builder.Append(Cmac);
				return true;
			}
		}
	
	}
}
