#nullable enable

using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs;
using blueControlAPI.Resources.ApiStructs.Door;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System.Buffers.Binary;
using System.CodeDom.Compiler;
using System.Collections.Immutable;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

#region struct

/// <summary>
/// Generated Source for struct HardwareZylinder21
/// </summary>
[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static partial class HardwareZylinder21
{
    /// <summary>
    /// Generated Id for struct HardwareZylinder21
    /// </summary>
    public const byte Id = 0x81;

    #region Command EnableRtcInterrupt

    /// <summary>
    /// Generated Source for Command EnableRtcInterrupt in the struct HardwareZylinder21
    /// </summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class EnableRtcInterrupt
    {
        /// <summary>
        /// Generated Id for Command EnableRtcInterrupt
        /// </summary>
        public const byte Id = 0x1;

        /// <summary>
        /// Generated cmd Code for Command EnableRtcInterrupt
        /// </summary>
        public const ushort CmdCode = 0x8101;

        #region Access Level

        /// <summary>
        /// All AccessLevels for FertigungsAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];

        /// <summary>
        /// All AccessLevels for RohlingAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];

        /// <summary>
        /// All AccessLevels for KundenAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];

        #endregion

        #region Data Structs (CmdData)

        #region CmdData


        /// <summary>
        /// Generated code for the CmdData part of the Command EnableRtcInterrupt part of the struct HardwareZylinder21
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            #region CmdData Binary Deserializer

            /// <summary>
            /// Size of the binary representation of the struct CmdData in bytes
            /// </summary>
            public const int BinarySize = 8;

            /// <summary>
            /// Converts the current instance of the <see cref="CmdData"/> struct to its binary representation and writes it into the specified <paramref name="span"/>.
            /// </summary>
            /// <param name="span">The span of bytes to which the binary representation of the <see cref="CmdData"/> struct will be written.
            /// Must have a length of exactly <see cref="BinarySize"/>.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span does not match the expected binary size.</exception>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian(TimeResolution, span[0..4]);
                StructHelper.WriteLittleEndian(TimeInterval, span[4..8]);
            }

            /// <summary>
            /// Converts a span of bytes into a new instance of the <see cref="CmdData"/> struct.
            /// </summary>
            /// <param name="span">The span of bytes containing the binary representation of the <see cref="CmdData"/> struct. Must have a length equal to or greater than <see cref="BinarySize"/>.</param>
            /// <param name="bytesRead">When this method returns, contains the number of bytes read from the beginning of the span.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span is less than the expected binary size.</exception>
            /// <returns>A new instance of the <see cref="CmdData"/> struct initialized with values from the provided span.</returns>
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;

                return FromSpan(span[0..BinarySize]);
            }

            /// <summary>
            /// Converts a span of bytes into a new instance of the <see cref="CmdData"/> struct.
            /// </summary>
            /// <param name="span">The span of bytes containing the binary representation of the <see cref="CmdData"/> struct. Must have a length equal to <see cref="BinarySize"/>.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span does not match the expected binary size.</exception>
            /// <returns>A new instance of the <see cref="CmdData"/> struct initialized with values from the provided span.</returns>
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    TimeResolution = StructHelper.ReadAsLittleEndian<uint>(span[0..4]),
                    TimeInterval = StructHelper.ReadAsLittleEndian<uint>(span[4..8])
                };
            }

            #endregion

            #region CmdData Member

            /// <summary>
            /// Generated Member CmdCode for the CmdData part of the Command EnableRtcInterrupt part of the struct HardwareZylinder21
            /// </summary>
            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            /// <summary>
            /// Gets the length of the struct in bytes.
            /// </summary>
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            #region TimeResolution

            /// <summary>
            /// Generated Member TimeResolution for the CmdData part of the Command EnableRtcInterrupt part of the struct HardwareZylinder21
            /// </summary>
            public required uint TimeResolution { get; init; }

            #endregion

            #region TimeInterval

            /// <summary>
            /// Generated Member TimeInterval for the CmdData part of the Command EnableRtcInterrupt part of the struct HardwareZylinder21
            /// </summary>
            public required uint TimeInterval { get; init; }

            #endregion

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
            };

            /// <summary>
            /// Compares the members of this instance with those of <paramref name="other"/>.
            /// </summary>
            public bool Equals(CmdData? other)
            {
                return other is not null && (ReferenceEquals(this, other) || TimeResolution == other.TimeResolution && TimeInterval == other.TimeInterval);
            }

            /// <summary>
            /// Gets a hash code over all members.
            /// </summary>
            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(TimeResolution);
                hash.Add(TimeInterval);
                return hash.ToHashCode();
            }

            #endregion
        }

        #endregion

        #region RespData

        /// <summary>
        /// Generated code for the RespData part of the Command EnableRtcInterrupt part of the struct HardwareZylinder21
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            #region RespData Binary Serializer

            /// <summary>
            /// Size of the binary representation of the struct RespData in bytes
            /// </summary>
            public const int BinarySize = 0;

            /// <summary>
            /// Converts the current instance of the <see cref="RespData"/> struct to its binary representation and writes it into the specified <paramref name="span"/>.
            /// </summary>
            /// <param name="span">The span of bytes to which the binary representation of the <see cref="RespData"/> struct will be written.
            /// Must have a length of exactly <see cref="BinarySize"/>.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span does not match the expected binary size.</exception>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
            }

            /// <summary>
            /// Converts a span of bytes into a new instance of the <see cref="RespData"/> struct.
            /// </summary>
            /// <param name="span">The span of bytes containing the binary representation of the <see cref="RespData"/> struct. Must have a length equal to or greater than <see cref="BinarySize"/>.</param>
            /// <param name="bytesRead">When this method returns, contains the number of bytes read from the beginning of the span.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span is less than the expected binary size.</exception>
            /// <returns>A new instance of the <see cref="RespData"/> struct initialized with values from the provided span.</returns>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;

                return FromSpan(span[0..BinarySize]);
            }

            /// <summary>
            /// Converts a span of bytes into a new instance of the <see cref="RespData"/> struct.
            /// </summary>
            /// <param name="span">The span of bytes containing the binary representation of the <see cref="RespData"/> struct. Must have a length equal to <see cref="BinarySize"/>.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span does not match the expected binary size.</exception>
            /// <returns>A new instance of the <see cref="RespData"/> struct initialized with values from the provided span.</returns>
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                };
            }

            #endregion

            #region RespData Member

            /// <summary>
            /// Generated Member CmdCode for the RespData part of the Command EnableRtcInterrupt part of the struct HardwareZylinder21
            /// </summary>
            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            /// <summary>
            /// Gets the length of the struct in bytes.
            /// </summary>
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            /// <summary>
            /// Compares the members of this instance with those of <paramref name="other"/>.
            /// </summary>
            public bool Equals(RespData? other)
            {
                return other is not null;
            }

            /// <summary>
            /// Gets a hash code over all members.
            /// </summary>
            public override int GetHashCode()
            {
                var hash = new HashCode();
                return hash.ToHashCode();
            }

            #endregion
        }

        #endregion

        #endregion
    }

    #endregion

    #region Command DisableRtcInterrupt

    /// <summary>
    /// Generated Source for Command DisableRtcInterrupt in the struct HardwareZylinder21
    /// </summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class DisableRtcInterrupt
    {
        /// <summary>
        /// Generated Id for Command DisableRtcInterrupt
        /// </summary>
        public const byte Id = 0x2;

        /// <summary>
        /// Generated cmd Code for Command DisableRtcInterrupt
        /// </summary>
        public const ushort CmdCode = 0x8102;

        #region Access Level

        /// <summary>
        /// All AccessLevels for FertigungsAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];

        /// <summary>
        /// All AccessLevels for RohlingAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];

        /// <summary>
        /// All AccessLevels for KundenAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];

        #endregion

        #region Data Structs (CmdData)

        #region CmdData


        /// <summary>
        /// Generated code for the CmdData part of the Command DisableRtcInterrupt part of the struct HardwareZylinder21
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            #region CmdData Binary Deserializer

            /// <summary>
            /// Size of the binary representation of the struct CmdData in bytes
            /// </summary>
            public const int BinarySize = 0;

            /// <summary>
            /// Converts the current instance of the <see cref="CmdData"/> struct to its binary representation and writes it into the specified <paramref name="span"/>.
            /// </summary>
            /// <param name="span">The span of bytes to which the binary representation of the <see cref="CmdData"/> struct will be written.
            /// Must have a length of exactly <see cref="BinarySize"/>.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span does not match the expected binary size.</exception>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();

            }

            /// <summary>
            /// Converts a span of bytes into a new instance of the <see cref="CmdData"/> struct.
            /// </summary>
            /// <param name="span">The span of bytes containing the binary representation of the <see cref="CmdData"/> struct. Must have a length equal to or greater than <see cref="BinarySize"/>.</param>
            /// <param name="bytesRead">When this method returns, contains the number of bytes read from the beginning of the span.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span is less than the expected binary size.</exception>
            /// <returns>A new instance of the <see cref="CmdData"/> struct initialized with values from the provided span.</returns>
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;

                return FromSpan(span[0..BinarySize]);
            }

            /// <summary>
            /// Converts a span of bytes into a new instance of the <see cref="CmdData"/> struct.
            /// </summary>
            /// <param name="span">The span of bytes containing the binary representation of the <see cref="CmdData"/> struct. Must have a length equal to <see cref="BinarySize"/>.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span does not match the expected binary size.</exception>
            /// <returns>A new instance of the <see cref="CmdData"/> struct initialized with values from the provided span.</returns>
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                };
            }

            #endregion

            #region CmdData Member

            /// <summary>
            /// Generated Member CmdCode for the CmdData part of the Command DisableRtcInterrupt part of the struct HardwareZylinder21
            /// </summary>
            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            /// <summary>
            /// Gets the length of the struct in bytes.
            /// </summary>
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
            };

            /// <summary>
            /// Compares the members of this instance with those of <paramref name="other"/>.
            /// </summary>
            public bool Equals(CmdData? other)
            {
                return other is not null;
            }

            /// <summary>
            /// Gets a hash code over all members.
            /// </summary>
            public override int GetHashCode()
            {
                var hash = new HashCode();
                return hash.ToHashCode();
            }

            #endregion
        }

        #endregion

        #region RespData

        /// <summary>
        /// Generated code for the RespData part of the Command DisableRtcInterrupt part of the struct HardwareZylinder21
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            #region RespData Binary Serializer

            /// <summary>
            /// Size of the binary representation of the struct RespData in bytes
            /// </summary>
            public const int BinarySize = 0;

            /// <summary>
            /// Converts the current instance of the <see cref="RespData"/> struct to its binary representation and writes it into the specified <paramref name="span"/>.
            /// </summary>
            /// <param name="span">The span of bytes to which the binary representation of the <see cref="RespData"/> struct will be written.
            /// Must have a length of exactly <see cref="BinarySize"/>.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span does not match the expected binary size.</exception>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
            }

            /// <summary>
            /// Converts a span of bytes into a new instance of the <see cref="RespData"/> struct.
            /// </summary>
            /// <param name="span">The span of bytes containing the binary representation of the <see cref="RespData"/> struct. Must have a length equal to or greater than <see cref="BinarySize"/>.</param>
            /// <param name="bytesRead">When this method returns, contains the number of bytes read from the beginning of the span.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span is less than the expected binary size.</exception>
            /// <returns>A new instance of the <see cref="RespData"/> struct initialized with values from the provided span.</returns>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;

                return FromSpan(span[0..BinarySize]);
            }

            /// <summary>
            /// Converts a span of bytes into a new instance of the <see cref="RespData"/> struct.
            /// </summary>
            /// <param name="span">The span of bytes containing the binary representation of the <see cref="RespData"/> struct. Must have a length equal to <see cref="BinarySize"/>.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span does not match the expected binary size.</exception>
            /// <returns>A new instance of the <see cref="RespData"/> struct initialized with values from the provided span.</returns>
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                };
            }

            #endregion

            #region RespData Member

            /// <summary>
            /// Generated Member CmdCode for the RespData part of the Command DisableRtcInterrupt part of the struct HardwareZylinder21
            /// </summary>
            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            /// <summary>
            /// Gets the length of the struct in bytes.
            /// </summary>
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            /// <summary>
            /// Compares the members of this instance with those of <paramref name="other"/>.
            /// </summary>
            public bool Equals(RespData? other)
            {
                return other is not null;
            }

            /// <summary>
            /// Gets a hash code over all members.
            /// </summary>
            public override int GetHashCode()
            {
                var hash = new HashCode();
                return hash.ToHashCode();
            }

            #endregion
        }

        #endregion

        #endregion
    }

    #endregion

    #region Command ReadRtcRegister

    /// <summary>
    /// Generated Source for Command ReadRtcRegister in the struct HardwareZylinder21
    /// </summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReadRtcRegister
    {
        /// <summary>
        /// Generated Id for Command ReadRtcRegister
        /// </summary>
        public const byte Id = 0x3;

        /// <summary>
        /// Generated cmd Code for Command ReadRtcRegister
        /// </summary>
        public const ushort CmdCode = 0x8103;

        #region Access Level

        /// <summary>
        /// All AccessLevels for FertigungsAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];

        /// <summary>
        /// All AccessLevels for RohlingAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];

        /// <summary>
        /// All AccessLevels for KundenAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];

        #endregion

        #region Data Structs (CmdData)

        #region CmdData


        /// <summary>
        /// Generated code for the CmdData part of the Command ReadRtcRegister part of the struct HardwareZylinder21
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            #region CmdData Binary Deserializer

            /// <summary>
            /// Size of the binary representation of the struct CmdData in bytes
            /// </summary>
            public const int BinarySize = 4;

            /// <summary>
            /// Converts the current instance of the <see cref="CmdData"/> struct to its binary representation and writes it into the specified <paramref name="span"/>.
            /// </summary>
            /// <param name="span">The span of bytes to which the binary representation of the <see cref="CmdData"/> struct will be written.
            /// Must have a length of exactly <see cref="BinarySize"/>.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span does not match the expected binary size.</exception>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian(OffsetRegister, span[0..2]);
                StructHelper.WriteLittleEndian(NumberofRegisters, span[2..4]);
            }

            /// <summary>
            /// Converts a span of bytes into a new instance of the <see cref="CmdData"/> struct.
            /// </summary>
            /// <param name="span">The span of bytes containing the binary representation of the <see cref="CmdData"/> struct. Must have a length equal to or greater than <see cref="BinarySize"/>.</param>
            /// <param name="bytesRead">When this method returns, contains the number of bytes read from the beginning of the span.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span is less than the expected binary size.</exception>
            /// <returns>A new instance of the <see cref="CmdData"/> struct initialized with values from the provided span.</returns>
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;

                return FromSpan(span[0..BinarySize]);
            }

            /// <summary>
            /// Converts a span of bytes into a new instance of the <see cref="CmdData"/> struct.
            /// </summary>
            /// <param name="span">The span of bytes containing the binary representation of the <see cref="CmdData"/> struct. Must have a length equal to <see cref="BinarySize"/>.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span does not match the expected binary size.</exception>
            /// <returns>A new instance of the <see cref="CmdData"/> struct initialized with values from the provided span.</returns>
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    OffsetRegister = StructHelper.ReadAsLittleEndian<ushort>(span[0..2]),
                    NumberofRegisters = StructHelper.ReadAsLittleEndian<ushort>(span[2..4])
                };
            }

            #endregion

            #region CmdData Member

            /// <summary>
            /// Generated Member CmdCode for the CmdData part of the Command ReadRtcRegister part of the struct HardwareZylinder21
            /// </summary>
            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            /// <summary>
            /// Gets the length of the struct in bytes.
            /// </summary>
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            #region OffsetRegister

            /// <summary>
            /// Generated Member OffsetRegister for the CmdData part of the Command ReadRtcRegister part of the struct HardwareZylinder21
            /// </summary>
            public required ushort OffsetRegister { get; init; }

            #endregion

            #region NumberofRegisters

            /// <summary>
            /// Generated Member NumberofRegisters for the CmdData part of the Command ReadRtcRegister part of the struct HardwareZylinder21
            /// </summary>
            public required ushort NumberofRegisters { get; init; }

            #endregion

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
            };

            /// <summary>
            /// Compares the members of this instance with those of <paramref name="other"/>.
            /// </summary>
            public bool Equals(CmdData? other)
            {
                return other is not null && (ReferenceEquals(this, other) || OffsetRegister == other.OffsetRegister && NumberofRegisters == other.NumberofRegisters);
            }

            /// <summary>
            /// Gets a hash code over all members.
            /// </summary>
            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(OffsetRegister);
                hash.Add(NumberofRegisters);
                return hash.ToHashCode();
            }

            #endregion
        }

        #endregion

        #region RespData

        /// <summary>
        /// Generated code for the RespData part of the Command ReadRtcRegister part of the struct HardwareZylinder21
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            #region RespData Binary Serializer

            /// <summary>
            /// Size of the binary representation of the struct RespData in bytes
            /// </summary>
            public const int BinarySize = 0;

            /// <summary>
            /// Converts the current instance of the <see cref="RespData"/> struct to its binary representation and writes it into the specified <paramref name="span"/>.
            /// </summary>
            /// <param name="span">The span of bytes to which the binary representation of the <see cref="RespData"/> struct will be written.
            /// Must have a length of exactly <see cref="BinarySize"/>.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span does not match the expected binary size.</exception>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                RtcRegister.AsSpan().CopyTo(span[..]);
            }

            /// <summary>
            /// Converts a span of bytes into a new instance of the <see cref="RespData"/> struct.
            /// </summary>
            /// <param name="span">The span of bytes containing the binary representation of the <see cref="RespData"/> struct. Must have a length equal to or greater than <see cref="BinarySize"/>.</param>
            /// <param name="bytesRead">When this method returns, contains the number of bytes read from the beginning of the span.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span is less than the expected binary size.</exception>
            /// <returns>A new instance of the <see cref="RespData"/> struct initialized with values from the provided span.</returns>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < (span.Length - 0)) throw new ConvertErrorInStructHelper();
                bytesRead = span.Length;

                return FromSpan(span);
            }

            /// <summary>
            /// Converts a span of bytes into a new instance of the <see cref="RespData"/> struct.
            /// </summary>
            /// <param name="span">The span of bytes containing the binary representation of the <see cref="RespData"/> struct. Must have a length equal to <see cref="BinarySize"/>.</param>
            /// <exception cref="ConvertErrorInStructHelper">Thrown if the length of the provided span does not match the expected binary size.</exception>
            /// <returns>A new instance of the <see cref="RespData"/> struct initialized with values from the provided span.</returns>
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < (span.Length - 0)) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    RtcRegister = span[0..].ToArray()
                };
            }

            #endregion

            #region RespData Member

            /// <summary>
            /// Generated Member CmdCode for the RespData part of the Command ReadRtcRegister part of the struct HardwareZylinder21
            /// </summary>
            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            #region RtcRegister

            /// <summary>
            /// Generated Member RtcRegister for the RespData part of the Command ReadRtcRegister part of the struct HardwareZylinder21
            /// </summary>
            public required byte[] RtcRegister { get; init; }

            #endregion

            /// <summary>
            /// Gets the length of the struct in bytes.
            /// </summary>
            public int GetBinaryLength()
            {
                return RtcRegister.Length;
            }

            /// <summary>
            /// Compares the members of this instance with those of <paramref name="other"/>.
            /// </summary>
            public bool Equals(RespData? other)
            {
                return other is not null && (ReferenceEquals(this, other) || RtcRegister.AsSpan().SequenceEqual(other.RtcRegister));
            }

            /// <summary>
            /// Gets a hash code over all members.
            /// </summary>
            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.AddBytes(RtcRegister);
                return hash.ToHashCode();
            }

            #endregion
        }

        #endregion

        #endregion
    }

    #endregion

    #region Command WriteRtcRegister

    /// <summary>
    /// Generated Source for Command WriteRtcRegister in the struct HardwareZylinder21
    /// </summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class WriteRtcRegister
    {
        /// <summary>
        /// Generated Id for Command WriteRtcRegister
        /// </summary>
        public const byte Id = 0x4;

        /// <summary>
        /// Generated cmd Code for Command WriteRtcRegister
        /// </summary>
        public const ushort CmdCode = 0x8104;

        #region Access Level

        /// <summary>
        /// All AccessLevels for FertigungsAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];

        /// <summary>
        /// All AccessLevels for RohlingAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];

        /// <summary>
        /// All AccessLevels for KundenAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];

        #endregion
    }

    #endregion
}

#endregion
