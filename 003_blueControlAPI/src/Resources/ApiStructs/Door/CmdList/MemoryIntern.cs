using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door;
using blueControlAPI.Resources.ApiStructs.Door.Access;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

/// <summary>Generated code</summary>
[GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class MemoryIntern
{
    /// <summary>Corresponds to the Cmd / Resp value from EcuMemioCommand.h</summary>
    public const byte Id = 0x02;
// App Data 
    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class WriteAppData
    {
        /// <summary>Corresponds to the Cmd / Resp value from EcuMemioCommand.h</summary>
        public const byte Id = 0x00;
        /// <summary>Corresponds to CMD MF_WRITE_APPDATA from MemoryIntern.h, generated from the function unknown</summary>
        public const ushort CmdCode = 0x0200;
        /// <summary>Corresponds to the asociated access levels</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create (
        		AccessLevel.A000, AccessLevel.A002
        		, AccessLevel.A012, AccessLevel.A013, AccessLevel.A014, AccessLevel.A015, AccessLevel.A016, AccessLevel.A017, AccessLevel.A018, AccessLevel.A019, AccessLevel.A020, AccessLevel.A021, AccessLevel.A022, AccessLevel.A024, AccessLevel.A025, AccessLevel.A026, AccessLevel.A030, AccessLevel.A034, AccessLevel.A038, AccessLevel.A041, AccessLevel.A042, AccessLevel.A043, AccessLevel.A046, AccessLevel.A050, AccessLevel.A051
        		, AccessLevel.A060, AccessLevel.A068, AccessLevel.A069, AccessLevel.A076, AccessLevel.A077
        		, AccessLevel.A200, AccessLevel.A201, AccessLevel.A205, AccessLevel.A206, AccessLevel.A207, AccessLevel.A208
        		, AccessLevel.A241, AccessLevel.A245, AccessLevel.A252, AccessLevel.A254, AccessLevel.A255, AccessLevel.A256, AccessLevel.A257, AccessLevel.A258, AccessLevel.A259, AccessLevel.A261, AccessLevel.A262, AccessLevel.A263, AccessLevel.A264, AccessLevel.A265, AccessLevel.A267, AccessLevel.A270, AccessLevel.A272
        		, AccessLevel.A300, AccessLevel.A302, AccessLevel.A303, AccessLevel.A311, AccessLevel.A312, AccessLevel.A313, AccessLevel.A314, AccessLevel.A315, AccessLevel.A316, AccessLevel.A317, AccessLevel.A318, AccessLevel.A319, AccessLevel.A325, AccessLevel.A327, AccessLevel.A329, AccessLevel.A330, AccessLevel.A332, AccessLevel.A333
        		, AccessLevel.A350, AccessLevel.A353, AccessLevel.A354, AccessLevel.A355, AccessLevel.A356, AccessLevel.A358, AccessLevel.A359
        		, AccessLevel.A500
        		, AccessLevel.A600, AccessLevel.A601, AccessLevel.A602
        		, AccessLevel.A700, AccessLevel.A701, AccessLevel.A710, AccessLevel.A711, AccessLevel.A712, AccessLevel.A715
        		, AccessLevel.A800, AccessLevel.A801, AccessLevel.A802, AccessLevel.A803
        		, AccessLevel.A903, AccessLevel.A904, AccessLevel.A905, AccessLevel.A906, AccessLevel.A907, AccessLevel.A908
        		, AccessLevel.A9001, AccessLevel.A9002);
        /// <summary>Corresponds to the asociated access levels</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create (
        		AccessLevel.A000, AccessLevel.A002
        		, AccessLevel.A012, AccessLevel.A013, AccessLevel.A014, AccessLevel.A015, AccessLevel.A016, AccessLevel.A017, AccessLevel.A018, AccessLevel.A019, AccessLevel.A020, AccessLevel.A021, AccessLevel.A022, AccessLevel.A024, AccessLevel.A025, AccessLevel.A026, AccessLevel.A030, AccessLevel.A034, AccessLevel.A038, AccessLevel.A041, AccessLevel.A042, AccessLevel.A043, AccessLevel.A046, AccessLevel.A050, AccessLevel.A051
        		, AccessLevel.A060, AccessLevel.A068, AccessLevel.A069, AccessLevel.A076, AccessLevel.A077
        		, AccessLevel.A200, AccessLevel.A206, AccessLevel.A207, AccessLevel.A208
        		, AccessLevel.A500
        		, AccessLevel.A600, AccessLevel.A601, AccessLevel.A602
        		, AccessLevel.A800, AccessLevel.A801, AccessLevel.A802
        		, AccessLevel.A905, AccessLevel.A906, AccessLevel.A907, AccessLevel.A908
        		, AccessLevel.A9002);
        /// <summary>Corresponds to the asociated access levels</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create (
        		AccessLevel.A000, AccessLevel.A002
        		, AccessLevel.A012, AccessLevel.A013, AccessLevel.A014, AccessLevel.A015, AccessLevel.A016, AccessLevel.A017, AccessLevel.A018, AccessLevel.A019, AccessLevel.A020, AccessLevel.A021, AccessLevel.A022, AccessLevel.A024, AccessLevel.A025, AccessLevel.A026, AccessLevel.A030, AccessLevel.A034, AccessLevel.A038, AccessLevel.A041, AccessLevel.A042, AccessLevel.A043, AccessLevel.A046, AccessLevel.A050, AccessLevel.A051
        		, AccessLevel.A060, AccessLevel.A068, AccessLevel.A069, AccessLevel.A076, AccessLevel.A077
        		, AccessLevel.A200, AccessLevel.A206, AccessLevel.A207, AccessLevel.A208
        		, AccessLevel.A500
        		, AccessLevel.A600, AccessLevel.A601, AccessLevel.A602
        		, AccessLevel.A800, AccessLevel.A801, AccessLevel.A802
        		, AccessLevel.A905, AccessLevel.A906, AccessLevel.A907, AccessLevel.A908
        		, AccessLevel.A9002);
    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal sealed record CmdData : IApiDoorCmdData<CmdData>
    {
        /// <summary>The number of bytes this request uses</summary>
        public const int BinarySize = 2;

        /// <summary>Byte Offset to write to </summary>
        public required ushort ByteOffset { get; init; }
        /// <summary>Data to write to byte offset </summary>
        public required byte[] Data { get; init; }

        /// <summary>Get's the Cmd / Resp value from EcuMemioCommand.h for this API</summary>
        public ushort GetCmdCode ()
        {
            return CmdCode;
        }

        /// <inheritdoc />
        public int GetBinaryLength ()
        {
            return 2 + Data.Length;
        }

        /// <inheritdoc />
        public void ToSpan (Span<byte> span)
        {
            if (span.Length != GetBinaryLength ()) {
                throw new ConvertErrorInStructHelper ();
            }

            StructHelper.WriteLittleEndian (ByteOffset, span [ ..2]);
            Data.AsSpan ()
            	.CopyTo (span [2..]);
        }

        /// <summary>Restores this API from a raw binary span, including header</summary>
        public static CmdData FromSpan (ReadOnlySpan<byte> span, out int bytesRead)
        {
            if (span.Length < BinarySize) {
                throw new ConvertErrorInStructHelper ();
            }

            // We will read the whole span
            bytesRead = span.Length;
            return FromSpan (span);
        }

        /// <summary>Restores this API from a raw binary span, excluding header</summary>
        public static CmdData FromSpan (ReadOnlySpan<byte> span)
        {
            if (span.Length < BinarySize) {
                throw new ConvertErrorInStructHelper ();
            }

            return new CmdData
            {
            	ByteOffset = StructHelper.ReadAsLittleEndian<ushort> (span [ ..2]),
            	Data = span [2..]
            	.ToArray ()
            	
            };
        }

        IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor (ComponentState componentState)
        {
          return GetAccessLevelsFor(componentState);
        }

        public static IReadOnlySet<AccessLevel> GetAccessLevelsFor (ComponentState componentState)
        {
            return componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                
                _ => throw new ArgumentOutOfRangeException (nameof(componentState)
                	, componentState
                	, "Unknown Component State")
            };
        }

        /// <inheritdoc />
        public bool Equals (CmdData? other)
        {
            return other is not null
                && (ReferenceEquals (this, other)
                    || ByteOffset == other.ByteOffset && Data.AsSpan ().SequenceEqual (other.Data.AsSpan ()));
        }

        /// <inheritdoc />
        public override int GetHashCode ()
        {
            var hashCode = new HashCode ();
            hashCode.Add (ByteOffset);
            hashCode.AddBytes (Data);
            return hashCode.ToHashCode ();
        }
        
    }
    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal sealed record RespData : IApiDoorRespData<RespData>
    {
        /// <summary>The number of bytes this response uses</summary>
        public const int BinarySize = 0;

        /// <summary>Get's the Cmd / Resp value from EcuMemioCommand.h for this API</summary>
        public ushort GetCmdCode ()
        {
            return CmdCode;
        }

        /// <inheritdoc />
        public int GetBinaryLength ()
        {
            return 0;
        }

        /// <inheritdoc />
        public void ToSpan (Span<byte> span)
        {
            if (span.Length != GetBinaryLength ()) {
                throw new ConvertErrorInStructHelper ();
            }

        }

        /// <summary>Restores this API from a raw binary span, including header</summary>
        public static RespData FromSpan (ReadOnlySpan<byte> span, out int bytesRead)
        {
            if (span.Length < 0) {
                throw new ConvertErrorInStructHelper ();
            }

            // We will read the whole span
            bytesRead = 0;
            return FromSpan(span[..0]);
        }

        /// <summary>Restores this API from a raw binary span, excluding header</summary>
        public static RespData FromSpan (ReadOnlySpan<byte> span)
        {
            if (span.Length != 0) {
                throw new ConvertErrorInStructHelper ();
            }

            return new RespData
            {
            };
        }

        /// <inheritdoc />
        public bool Equals (RespData? other)
        {
            return other is not null;
        }

        /// <inheritdoc />
        public override int GetHashCode ()
        {
            return new HashCode ().ToHashCode ();
        }
        
    }}
// Device Data 
    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class WriteDeviceData
    {
        /// <summary>Corresponds to the Cmd / Resp value from EcuMemioCommand.h</summary>
        public const byte Id = 0x01;
        /// <summary>Corresponds to CMD MF_WRITE_DEVDATA from MemoryIntern.h, generated from the function unknown</summary>
        public const ushort CmdCode = 0x0201;
        /// <summary>Corresponds to the asociated access levels</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create (
        		AccessLevel.A000, AccessLevel.A002
        		, AccessLevel.A012, AccessLevel.A013, AccessLevel.A014, AccessLevel.A015, AccessLevel.A016, AccessLevel.A017, AccessLevel.A018, AccessLevel.A019, AccessLevel.A020, AccessLevel.A021, AccessLevel.A022, AccessLevel.A024, AccessLevel.A025, AccessLevel.A026, AccessLevel.A030, AccessLevel.A034, AccessLevel.A038, AccessLevel.A041, AccessLevel.A042, AccessLevel.A043, AccessLevel.A046, AccessLevel.A050, AccessLevel.A051
        		, AccessLevel.A060, AccessLevel.A068, AccessLevel.A069, AccessLevel.A076, AccessLevel.A077
        		, AccessLevel.A200, AccessLevel.A201, AccessLevel.A205, AccessLevel.A206, AccessLevel.A207, AccessLevel.A208
        		, AccessLevel.A241, AccessLevel.A245, AccessLevel.A252, AccessLevel.A254, AccessLevel.A255, AccessLevel.A256, AccessLevel.A257, AccessLevel.A258, AccessLevel.A259, AccessLevel.A261, AccessLevel.A262, AccessLevel.A263, AccessLevel.A264, AccessLevel.A265, AccessLevel.A267, AccessLevel.A270, AccessLevel.A272
        		, AccessLevel.A300, AccessLevel.A302, AccessLevel.A303, AccessLevel.A311, AccessLevel.A312, AccessLevel.A313, AccessLevel.A314, AccessLevel.A315, AccessLevel.A316, AccessLevel.A317, AccessLevel.A318, AccessLevel.A319, AccessLevel.A325, AccessLevel.A327, AccessLevel.A329, AccessLevel.A330, AccessLevel.A332, AccessLevel.A333
        		, AccessLevel.A350, AccessLevel.A353, AccessLevel.A354, AccessLevel.A355, AccessLevel.A356, AccessLevel.A358, AccessLevel.A359
        		, AccessLevel.A500
        		, AccessLevel.A600, AccessLevel.A601, AccessLevel.A602
        		, AccessLevel.A700, AccessLevel.A701, AccessLevel.A710, AccessLevel.A711, AccessLevel.A712, AccessLevel.A715
        		, AccessLevel.A800, AccessLevel.A801, AccessLevel.A802, AccessLevel.A803
        		, AccessLevel.A903, AccessLevel.A904, AccessLevel.A905, AccessLevel.A906, AccessLevel.A907, AccessLevel.A908
        		, AccessLevel.A9001, AccessLevel.A9002);
        /// <summary>Corresponds to the asociated access levels</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create (
        		AccessLevel.A000, AccessLevel.A002
        		, AccessLevel.A012, AccessLevel.A013, AccessLevel.A014, AccessLevel.A015, AccessLevel.A016, AccessLevel.A017, AccessLevel.A018, AccessLevel.A019, AccessLevel.A020, AccessLevel.A021, AccessLevel.A022, AccessLevel.A024, AccessLevel.A025, AccessLevel.A026, AccessLevel.A030, AccessLevel.A034, AccessLevel.A038, AccessLevel.A041, AccessLevel.A042, AccessLevel.A043, AccessLevel.A046, AccessLevel.A050, AccessLevel.A051
        		, AccessLevel.A060, AccessLevel.A068, AccessLevel.A069, AccessLevel.A076, AccessLevel.A077
        		, AccessLevel.A200, AccessLevel.A206, AccessLevel.A207, AccessLevel.A208
        		, AccessLevel.A500
        		, AccessLevel.A600, AccessLevel.A601, AccessLevel.A602
        		, AccessLevel.A800, AccessLevel.A801, AccessLevel.A802
        		, AccessLevel.A905, AccessLevel.A906, AccessLevel.A907, AccessLevel.A908
        		, AccessLevel.A9002);
        /// <summary>Corresponds to the asociated access levels</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create (
        		AccessLevel.A000, AccessLevel.A002
        		, AccessLevel.A012, AccessLevel.A013, AccessLevel.A014, AccessLevel.A015, AccessLevel.A016, AccessLevel.A017, AccessLevel.A018, AccessLevel.A019, AccessLevel.A020, AccessLevel.A021, AccessLevel.A022, AccessLevel.A024, AccessLevel.A025, AccessLevel.A026, AccessLevel.A030, AccessLevel.A034, AccessLevel.A038, AccessLevel.A041, AccessLevel.A042, AccessLevel.A043, AccessLevel.A046, AccessLevel.A050, AccessLevel.A051
        		, AccessLevel.A060, AccessLevel.A068, AccessLevel.A069, AccessLevel.A076, AccessLevel.A077
        		, AccessLevel.A200, AccessLevel.A206, AccessLevel.A207, AccessLevel.A208
        		, AccessLevel.A500
        		, AccessLevel.A600, AccessLevel.A601, AccessLevel.A602
        		, AccessLevel.A800, AccessLevel.A801, AccessLevel.A802
        		, AccessLevel.A905, AccessLevel.A906, AccessLevel.A907, AccessLevel.A908
        		, AccessLevel.A9002);
    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal sealed record CmdData : IApiDoorCmdData<CmdData>
    {
        /// <summary>The number of bytes this request uses</summary>
        public const int BinarySize = 2;

        /// <summary>Byte Offset to write to </summary>
        public required ushort ByteOffset { get; init; }
        /// <summary>Data to write to byte offset </summary>
        public required byte[] Data { get; init; }

        /// <summary>Get's the Cmd / Resp value from EcuMemioCommand.h for this API</summary>
        public ushort GetCmdCode ()
        {
            return CmdCode;
        }

        /// <inheritdoc />
        public int GetBinaryLength ()
        {
            return 2 + Data.Length;
        }

        /// <inheritdoc />
        public void ToSpan (Span<byte> span)
        {
            if (span.Length != GetBinaryLength ()) {
                throw new ConvertErrorInStructHelper ();
            }

            StructHelper.WriteLittleEndian (ByteOffset, span [ ..2]);
            Data.AsSpan ()
            	.CopyTo (span [2..]);
        }

        /// <summary>Restores this API from a raw binary span, including header</summary>
        public static CmdData FromSpan (ReadOnlySpan<byte> span, out int bytesRead)
        {
            if (span.Length < BinarySize) {
                throw new ConvertErrorInStructHelper ();
            }

            // We will read the whole span
            bytesRead = span.Length;
            return FromSpan (span);
        }

        /// <summary>Restores this API from a raw binary span, excluding header</summary>
        public static CmdData FromSpan (ReadOnlySpan<byte> span)
        {
            if (span.Length < BinarySize) {
                throw new ConvertErrorInStructHelper ();
            }

            return new CmdData
            {
            	ByteOffset = StructHelper.ReadAsLittleEndian<ushort> (span [ ..2]),
            	Data = span [2..]
            	.ToArray ()
            	
            };
        }

        IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor (ComponentState componentState)
        {
          return GetAccessLevelsFor(componentState);
        }

        public static IReadOnlySet<AccessLevel> GetAccessLevelsFor (ComponentState componentState)
        {
            return componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                
                _ => throw new ArgumentOutOfRangeException (nameof(componentState)
                	, componentState
                	, "Unknown Component State")
            };
        }

        /// <inheritdoc />
        public bool Equals (CmdData? other)
        {
            return other is not null
                && (ReferenceEquals (this, other)
                    || ByteOffset == other.ByteOffset && Data.AsSpan ().SequenceEqual (other.Data.AsSpan ()));
        }

        /// <inheritdoc />
        public override int GetHashCode ()
        {
            var hashCode = new HashCode ();
            hashCode.Add (ByteOffset);
            hashCode.AddBytes (Data);
            return hashCode.ToHashCode ();
        }
        
    }
    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal sealed record RespData : IApiDoorRespData<RespData>
    {
        /// <summary>The number of bytes this response uses</summary>
        public const int BinarySize = 0;

        /// <summary>Get's the Cmd / Resp value from EcuMemioCommand.h for this API</summary>
        public ushort GetCmdCode ()
        {
            return CmdCode;
        }

        /// <inheritdoc />
        public int GetBinaryLength ()
        {
            return 0;
        }

        /// <inheritdoc />
        public void ToSpan (Span<byte> span)
        {
            if (span.Length != GetBinaryLength ()) {
                throw new ConvertErrorInStructHelper ();
            }

        }

        /// <summary>Restores this API from a raw binary span, including header</summary>
        public static RespData FromSpan (ReadOnlySpan<byte> span, out int bytesRead)
        {
            if (span.Length < 0) {
                throw new ConvertErrorInStructHelper ();
            }

            // We will read the whole span
            bytesRead = 0;
            return FromSpan(span[..0]);
        }

        /// <summary>Restores this API from a raw binary span, excluding header</summary>
        public static RespData FromSpan (ReadOnlySpan<byte> span)
        {
            if (span.Length != 0) {
                throw new ConvertErrorInStructHelper ();
            }

            return new RespData
            {
            };
        }

        /// <inheritdoc />
        public bool Equals (RespData? other)
        {
            return other is not null;
        }

        /// <inheritdoc />
        public override int GetHashCode ()
        {
            return new HashCode ().ToHashCode ();
        }
        
    }}
// Read App Data 
    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReadAppData
    {
        /// <summary>Corresponds to the Cmd / Resp value from EcuMemioCommand.h</summary>
        public const byte Id = 0x02;
        /// <summary>Corresponds to CMD MF_READ_APPDATA from MemoryIntern.h, generated from the function unknown</summary>
        public const ushort CmdCode = 0x0202;
        /// <summary>Corresponds to the asociated access levels</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create (
        		AccessLevel.A000, AccessLevel.A002
        		, AccessLevel.A012, AccessLevel.A013, AccessLevel.A014, AccessLevel.A015, AccessLevel.A016, AccessLevel.A017, AccessLevel.A018, AccessLevel.A019, AccessLevel.A020, AccessLevel.A021, AccessLevel.A022, AccessLevel.A024, AccessLevel.A025, AccessLevel.A026, AccessLevel.A030, AccessLevel.A034, AccessLevel.A038, AccessLevel.A041, AccessLevel.A042, AccessLevel.A043, AccessLevel.A046, AccessLevel.A050, AccessLevel.A051
        		, AccessLevel.A060, AccessLevel.A068, AccessLevel.A069, AccessLevel.A076, AccessLevel.A077
        		, AccessLevel.A200, AccessLevel.A201, AccessLevel.A205, AccessLevel.A206, AccessLevel.A207, AccessLevel.A208
        		, AccessLevel.A241, AccessLevel.A245, AccessLevel.A252, AccessLevel.A254, AccessLevel.A255, AccessLevel.A256, AccessLevel.A257, AccessLevel.A258, AccessLevel.A259, AccessLevel.A261, AccessLevel.A262, AccessLevel.A263, AccessLevel.A264, AccessLevel.A265, AccessLevel.A267, AccessLevel.A270, AccessLevel.A272
        		, AccessLevel.A300, AccessLevel.A302, AccessLevel.A303, AccessLevel.A311, AccessLevel.A312, AccessLevel.A313, AccessLevel.A314, AccessLevel.A315, AccessLevel.A316, AccessLevel.A317, AccessLevel.A318, AccessLevel.A319, AccessLevel.A325, AccessLevel.A327, AccessLevel.A329, AccessLevel.A330, AccessLevel.A332, AccessLevel.A333
        		, AccessLevel.A350, AccessLevel.A353, AccessLevel.A354, AccessLevel.A355, AccessLevel.A356, AccessLevel.A358, AccessLevel.A359
        		, AccessLevel.A500
        		, AccessLevel.A600, AccessLevel.A601, AccessLevel.A602
        		, AccessLevel.A700, AccessLevel.A701, AccessLevel.A710, AccessLevel.A711, AccessLevel.A712, AccessLevel.A715
        		, AccessLevel.A800, AccessLevel.A801, AccessLevel.A802, AccessLevel.A803
        		, AccessLevel.A903, AccessLevel.A904, AccessLevel.A905, AccessLevel.A906, AccessLevel.A907, AccessLevel.A908
        		, AccessLevel.A9001, AccessLevel.A9002);
        /// <summary>Corresponds to the asociated access levels</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create (
        		AccessLevel.A000, AccessLevel.A002
        		, AccessLevel.A012, AccessLevel.A013, AccessLevel.A014, AccessLevel.A015, AccessLevel.A016, AccessLevel.A017, AccessLevel.A018, AccessLevel.A019, AccessLevel.A020, AccessLevel.A021, AccessLevel.A022, AccessLevel.A024, AccessLevel.A025, AccessLevel.A026, AccessLevel.A030, AccessLevel.A034, AccessLevel.A038, AccessLevel.A041, AccessLevel.A042, AccessLevel.A043, AccessLevel.A046, AccessLevel.A050, AccessLevel.A051
        		, AccessLevel.A060, AccessLevel.A068, AccessLevel.A069, AccessLevel.A076, AccessLevel.A077
        		, AccessLevel.A200, AccessLevel.A206, AccessLevel.A207, AccessLevel.A208
        		, AccessLevel.A500
        		, AccessLevel.A600, AccessLevel.A601, AccessLevel.A602
        		, AccessLevel.A800, AccessLevel.A801, AccessLevel.A802
        		, AccessLevel.A905, AccessLevel.A906, AccessLevel.A907, AccessLevel.A908
        		, AccessLevel.A9002);
        /// <summary>Corresponds to the asociated access levels</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create (
        		AccessLevel.A000, AccessLevel.A002
        		, AccessLevel.A012, AccessLevel.A013, AccessLevel.A014, AccessLevel.A015, AccessLevel.A016, AccessLevel.A017, AccessLevel.A018, AccessLevel.A019, AccessLevel.A020, AccessLevel.A021, AccessLevel.A022, AccessLevel.A024, AccessLevel.A025, AccessLevel.A026, AccessLevel.A030, AccessLevel.A034, AccessLevel.A038, AccessLevel.A041, AccessLevel.A042, AccessLevel.A043, AccessLevel.A046, AccessLevel.A050, AccessLevel.A051
        		, AccessLevel.A060, AccessLevel.A068, AccessLevel.A069, AccessLevel.A076, AccessLevel.A077
        		, AccessLevel.A200, AccessLevel.A206, AccessLevel.A207, AccessLevel.A208
        		, AccessLevel.A500
        		, AccessLevel.A600, AccessLevel.A601, AccessLevel.A602
        		, AccessLevel.A800, AccessLevel.A801, AccessLevel.A802
        		, AccessLevel.A905, AccessLevel.A906, AccessLevel.A907, AccessLevel.A908
        		, AccessLevel.A9002);
    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal sealed record CmdData : IApiDoorCmdData<CmdData>
    {
        /// <summary>The number of bytes this request uses</summary>
        public const int BinarySize = 4;

        /// <summary>Byte Offset to read from </summary>
        public required ushort ByteOffset { get; init; }
        /// <summary>Number of bytes to read</summary>
        public required ushort NumberOfBytes { get; init; }

        /// <summary>Get's the Cmd / Resp value from EcuMemioCommand.h for this API</summary>
        public ushort GetCmdCode ()
        {
            return CmdCode;
        }

        /// <inheritdoc />
        public int GetBinaryLength ()
        {
            return 4;
        }

        /// <inheritdoc />
        public void ToSpan (Span<byte> span)
        {
            if (span.Length != GetBinaryLength ()) {
                throw new ConvertErrorInStructHelper ();
            }

            StructHelper.WriteLittleEndian (ByteOffset, span [ ..2]);
            StructHelper.WriteLittleEndian (NumberOfBytes, span [2..4]);
        }

        /// <summary>Restores this API from a raw binary span, including header</summary>
        public static CmdData FromSpan (ReadOnlySpan<byte> span, out int bytesRead)
        {
            if (span.Length < BinarySize) {
                throw new ConvertErrorInStructHelper ();
            }

            // We will read the whole span
            bytesRead = 4;
            return FromSpan(span[..4]);
        }

        /// <summary>Restores this API from a raw binary span, excluding header</summary>
        public static CmdData FromSpan (ReadOnlySpan<byte> span)
        {
            if (span.Length != 4) {
                throw new ConvertErrorInStructHelper ();
            }

            return new CmdData
            {
            	ByteOffset = StructHelper.ReadAsLittleEndian<ushort> (span [ ..2]),
            	NumberOfBytes = StructHelper.ReadAsLittleEndian<ushort> (span [2..4])
            };
        }

        IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor (ComponentState componentState)
        {
          return GetAccessLevelsFor(componentState);
        }

        public static IReadOnlySet<AccessLevel> GetAccessLevelsFor (ComponentState componentState)
        {
            return componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                
                _ => throw new ArgumentOutOfRangeException (nameof(componentState)
                	, componentState
                	, "Unknown Component State")
            };
        }

        /// <inheritdoc />
        public bool Equals (CmdData? other)
        {
            return other is not null
                && (ReferenceEquals (this, other)
                    || ByteOffset == other.ByteOffset && NumberOfBytes == other.NumberOfBytes);
        }

        /// <inheritdoc />
        public override int GetHashCode ()
        {
            var hashCode = new HashCode ();
            hashCode.Add (ByteOffset);
            hashCode.Add (NumberOfBytes);
            return hashCode.ToHashCode ();
        }
        
    }
    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal sealed record RespData : IApiDoorRespData<RespData>
    {
        /// <summary>The number of bytes this response uses</summary>
        public const int BinarySize = 0;

        /// <summary>Data read from byte offset</summary>
        public required byte[] Data { get; init; }

        /// <summary>Get's the Cmd / Resp value from EcuMemioCommand.h for this API</summary>
        public ushort GetCmdCode ()
        {
            return CmdCode;
        }

        /// <inheritdoc />
        public int GetBinaryLength ()
        {
            return Data.Length;
        }

        /// <inheritdoc />
        public void ToSpan (Span<byte> span)
        {
            if (span.Length != GetBinaryLength ()) {
                throw new ConvertErrorInStructHelper ();
            }

            Data.AsSpan ()
            	.CopyTo (span [0..]);
        }

        /// <summary>Restores this API from a raw binary span, including header</summary>
        public static RespData FromSpan (ReadOnlySpan<byte> span, out int bytesRead)
        {
            if (span.Length < BinarySize) {
                throw new ConvertErrorInStructHelper ();
            }

            // We will read the whole span
            bytesRead = span.Length;
            return FromSpan (span);
        }

        /// <summary>Restores this API from a raw binary span, excluding header</summary>
        public static RespData FromSpan (ReadOnlySpan<byte> span)
        {
            if (span.Length < BinarySize) {
                throw new ConvertErrorInStructHelper ();
            }

            return new RespData
            {
            	Data = span [0..]
            	.ToArray ()
            	
            };
        }

        /// <inheritdoc />
        public bool Equals (RespData? other)
        {
            return other is not null
                && (ReferenceEquals (this, other)
                    || Data.AsSpan ().SequenceEqual (other.Data.AsSpan ()));
        }

        /// <inheritdoc />
        public override int GetHashCode ()
        {
            var hashCode = new HashCode ();
            hashCode.AddBytes (Data);
            return hashCode.ToHashCode ();
        }
        
    }}
// Read Device Data 
    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReadDeviceData
    {
        /// <summary>Corresponds to the Cmd / Resp value from EcuMemioCommand.h</summary>
        public const byte Id = 0x03;
        /// <summary>Corresponds to CMD MF_READ_DEVDATA from MemoryIntern.h, generated from the function unknown</summary>
        public const ushort CmdCode = 0x0203;
        /// <summary>Corresponds to the asociated access levels</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create (
        		AccessLevel.A000, AccessLevel.A002
        		, AccessLevel.A012, AccessLevel.A013, AccessLevel.A014, AccessLevel.A015, AccessLevel.A016, AccessLevel.A017, AccessLevel.A018, AccessLevel.A019, AccessLevel.A020, AccessLevel.A021, AccessLevel.A022, AccessLevel.A024, AccessLevel.A025, AccessLevel.A026, AccessLevel.A030, AccessLevel.A034, AccessLevel.A038, AccessLevel.A041, AccessLevel.A042, AccessLevel.A043, AccessLevel.A046, AccessLevel.A050, AccessLevel.A051
        		, AccessLevel.A060, AccessLevel.A068, AccessLevel.A069, AccessLevel.A076, AccessLevel.A077
        		, AccessLevel.A200, AccessLevel.A201, AccessLevel.A205, AccessLevel.A206, AccessLevel.A207, AccessLevel.A208
        		, AccessLevel.A241, AccessLevel.A245, AccessLevel.A252, AccessLevel.A254, AccessLevel.A255, AccessLevel.A256, AccessLevel.A257, AccessLevel.A258, AccessLevel.A259, AccessLevel.A261, AccessLevel.A262, AccessLevel.A263, AccessLevel.A264, AccessLevel.A265, AccessLevel.A267, AccessLevel.A270, AccessLevel.A272
        		, AccessLevel.A300, AccessLevel.A302, AccessLevel.A303, AccessLevel.A311, AccessLevel.A312, AccessLevel.A313, AccessLevel.A314, AccessLevel.A315, AccessLevel.A316, AccessLevel.A317, AccessLevel.A318, AccessLevel.A319, AccessLevel.A325, AccessLevel.A327, AccessLevel.A329, AccessLevel.A330, AccessLevel.A332, AccessLevel.A333
        		, AccessLevel.A350, AccessLevel.A353, AccessLevel.A354, AccessLevel.A355, AccessLevel.A356, AccessLevel.A358, AccessLevel.A359
        		, AccessLevel.A500
        		, AccessLevel.A600, AccessLevel.A601, AccessLevel.A602
        		, AccessLevel.A700, AccessLevel.A701, AccessLevel.A710, AccessLevel.A711, AccessLevel.A712, AccessLevel.A715
        		, AccessLevel.A800, AccessLevel.A801, AccessLevel.A802, AccessLevel.A803
        		, AccessLevel.A903, AccessLevel.A904, AccessLevel.A905, AccessLevel.A906, AccessLevel.A907, AccessLevel.A908
        		, AccessLevel.A9001, AccessLevel.A9002);
        /// <summary>Corresponds to the asociated access levels</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create (
        		AccessLevel.A000, AccessLevel.A002
        		, AccessLevel.A012, AccessLevel.A013, AccessLevel.A014, AccessLevel.A015, AccessLevel.A016, AccessLevel.A017, AccessLevel.A018, AccessLevel.A019, AccessLevel.A020, AccessLevel.A021, AccessLevel.A022, AccessLevel.A024, AccessLevel.A025, AccessLevel.A026, AccessLevel.A030, AccessLevel.A034, AccessLevel.A038, AccessLevel.A041, AccessLevel.A042, AccessLevel.A043, AccessLevel.A046, AccessLevel.A050, AccessLevel.A051
        		, AccessLevel.A060, AccessLevel.A068, AccessLevel.A069, AccessLevel.A076, AccessLevel.A077
        		, AccessLevel.A200, AccessLevel.A206, AccessLevel.A207, AccessLevel.A208
        		, AccessLevel.A500
        		, AccessLevel.A600, AccessLevel.A601, AccessLevel.A602
        		, AccessLevel.A800, AccessLevel.A801, AccessLevel.A802
        		, AccessLevel.A905, AccessLevel.A906, AccessLevel.A907, AccessLevel.A908
        		, AccessLevel.A9002);
        /// <summary>Corresponds to the asociated access levels</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create (
        		AccessLevel.A000, AccessLevel.A002
        		, AccessLevel.A012, AccessLevel.A013, AccessLevel.A014, AccessLevel.A015, AccessLevel.A016, AccessLevel.A017, AccessLevel.A018, AccessLevel.A019, AccessLevel.A020, AccessLevel.A021, AccessLevel.A022, AccessLevel.A024, AccessLevel.A025, AccessLevel.A026, AccessLevel.A030, AccessLevel.A034, AccessLevel.A038, AccessLevel.A041, AccessLevel.A042, AccessLevel.A043, AccessLevel.A046, AccessLevel.A050, AccessLevel.A051
        		, AccessLevel.A060, AccessLevel.A068, AccessLevel.A069, AccessLevel.A076, AccessLevel.A077
        		, AccessLevel.A200, AccessLevel.A206, AccessLevel.A207, AccessLevel.A208
        		, AccessLevel.A500
        		, AccessLevel.A600, AccessLevel.A601, AccessLevel.A602
        		, AccessLevel.A800, AccessLevel.A801, AccessLevel.A802
        		, AccessLevel.A905, AccessLevel.A906, AccessLevel.A907, AccessLevel.A908
        		, AccessLevel.A9002);
    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal sealed record CmdData : IApiDoorCmdData<CmdData>
    {
        /// <summary>The number of bytes this request uses</summary>
        public const int BinarySize = 4;

        /// <summary>Byte Offset to read from </summary>
        public required ushort ByteOffset { get; init; }
        /// <summary>Number of bytes to read</summary>
        public required ushort NumberOfBytes { get; init; }

        /// <summary>Get's the Cmd / Resp value from EcuMemioCommand.h for this API</summary>
        public ushort GetCmdCode ()
        {
            return CmdCode;
        }

        /// <inheritdoc />
        public int GetBinaryLength ()
        {
            return 4;
        }

        /// <inheritdoc />
        public void ToSpan (Span<byte> span)
        {
            if (span.Length != GetBinaryLength ()) {
                throw new ConvertErrorInStructHelper ();
            }

            StructHelper.WriteLittleEndian (ByteOffset, span [ ..2]);
            StructHelper.WriteLittleEndian (NumberOfBytes, span [2..4]);
        }

        /// <summary>Restores this API from a raw binary span, including header</summary>
        public static CmdData FromSpan (ReadOnlySpan<byte> span, out int bytesRead)
        {
            if (span.Length < BinarySize) {
                throw new ConvertErrorInStructHelper ();
            }

            // We will read the whole span
            bytesRead = 4;
            return FromSpan(span[..4]);
        }

        /// <summary>Restores this API from a raw binary span, excluding header</summary>
        public static CmdData FromSpan (ReadOnlySpan<byte> span)
        {
            if (span.Length != 4) {
                throw new ConvertErrorInStructHelper ();
            }

            return new CmdData
            {
            	ByteOffset = StructHelper.ReadAsLittleEndian<ushort> (span [ ..2]),
            	NumberOfBytes = StructHelper.ReadAsLittleEndian<ushort> (span [2..4])
            };
        }

        IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor (ComponentState componentState)
        {
          return GetAccessLevelsFor(componentState);
        }

        public static IReadOnlySet<AccessLevel> GetAccessLevelsFor (ComponentState componentState)
        {
            return componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                
                _ => throw new ArgumentOutOfRangeException (nameof(componentState)
                	, componentState
                	, "Unknown Component State")
            };
        }

        /// <inheritdoc />
        public bool Equals (CmdData? other)
        {
            return other is not null
                && (ReferenceEquals (this, other)
                    || ByteOffset == other.ByteOffset && NumberOfBytes == other.NumberOfBytes);
        }

        /// <inheritdoc />
        public override int GetHashCode ()
        {
            var hashCode = new HashCode ();
            hashCode.Add (ByteOffset);
            hashCode.Add (NumberOfBytes);
            return hashCode.ToHashCode ();
        }
        
    }
    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal sealed record RespData : IApiDoorRespData<RespData>
    {
        /// <summary>The number of bytes this response uses</summary>
        public const int BinarySize = 0;

        /// <summary>Data read from byte offset</summary>
        public required byte[] Data { get; init; }

        /// <summary>Get's the Cmd / Resp value from EcuMemioCommand.h for this API</summary>
        public ushort GetCmdCode ()
        {
            return CmdCode;
        }

        /// <inheritdoc />
        public int GetBinaryLength ()
        {
            return Data.Length;
        }

        /// <inheritdoc />
        public void ToSpan (Span<byte> span)
        {
            if (span.Length != GetBinaryLength ()) {
                throw new ConvertErrorInStructHelper ();
            }

            Data.AsSpan ()
            	.CopyTo (span [0..]);
        }

        /// <summary>Restores this API from a raw binary span, including header</summary>
        public static RespData FromSpan (ReadOnlySpan<byte> span, out int bytesRead)
        {
            if (span.Length < BinarySize) {
                throw new ConvertErrorInStructHelper ();
            }

            // We will read the whole span
            bytesRead = span.Length;
            return FromSpan (span);
        }

        /// <summary>Restores this API from a raw binary span, excluding header</summary>
        public static RespData FromSpan (ReadOnlySpan<byte> span)
        {
            if (span.Length < BinarySize) {
                throw new ConvertErrorInStructHelper ();
            }

            return new RespData
            {
            	Data = span [0..]
            	.ToArray ()
            	
            };
        }

        /// <inheritdoc />
        public bool Equals (RespData? other)
        {
            return other is not null
                && (ReferenceEquals (this, other)
                    || Data.AsSpan ().SequenceEqual (other.Data.AsSpan ()));
        }

        /// <inheritdoc />
        public override int GetHashCode ()
        {
            var hashCode = new HashCode ();
            hashCode.AddBytes (Data);
            return hashCode.ToHashCode ();
        }
        
    }}
// Intialize With Default Data 
    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class InitializeWithDefaultData
    {
        /// <summary>Corresponds to the Cmd / Resp value from EcuMemioCommand.h</summary>
        public const byte Id = 0x04;
        /// <summary>Corresponds to CMD MF_INIT_WITH_DEFAULT from MemoryIntern.h, generated from the function unknown</summary>
        public const ushort CmdCode = 0x0204;
        /// <summary>Corresponds to the asociated access levels</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create<AccessLevel> ();
        /// <summary>Corresponds to the asociated access levels</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create<AccessLevel> ();
        /// <summary>Corresponds to the asociated access levels</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create<AccessLevel> ();
    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal sealed record CmdData : IApiDoorCmdData<CmdData>
    {
        /// <summary>The number of bytes this request uses</summary>
        public const int BinarySize = 0;

        /// <summary>Get's the Cmd / Resp value from EcuMemioCommand.h for this API</summary>
        public ushort GetCmdCode ()
        {
            return CmdCode;
        }

        /// <inheritdoc />
        public int GetBinaryLength ()
        {
            return 0;
        }

        /// <inheritdoc />
        public void ToSpan (Span<byte> span)
        {
            if (span.Length != GetBinaryLength ()) {
                throw new ConvertErrorInStructHelper ();
            }

        }

        /// <summary>Restores this API from a raw binary span, including header</summary>
        public static CmdData FromSpan (ReadOnlySpan<byte> span, out int bytesRead)
        {
            if (span.Length < 0) {
                throw new ConvertErrorInStructHelper ();
            }

            // We will read the whole span
            bytesRead = 0;
            return FromSpan(span[..0]);
        }

        /// <summary>Restores this API from a raw binary span, excluding header</summary>
        public static CmdData FromSpan (ReadOnlySpan<byte> span)
        {
            if (span.Length != 0) {
                throw new ConvertErrorInStructHelper ();
            }

            return new CmdData
            {
            };
        }

        IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor (ComponentState componentState)
        {
          return GetAccessLevelsFor(componentState);
        }

        public static IReadOnlySet<AccessLevel> GetAccessLevelsFor (ComponentState componentState)
        {
            return componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                
                _ => throw new ArgumentOutOfRangeException (nameof(componentState)
                	, componentState
                	, "Unknown Component State")
            };
        }

        /// <inheritdoc />
        public bool Equals (CmdData? other)
        {
            return other is not null;
        }

        /// <inheritdoc />
        public override int GetHashCode ()
        {
            return new HashCode ().ToHashCode ();
        }
        
    }
    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal sealed record RespData : IApiDoorRespData<RespData>
    {
        /// <summary>The number of bytes this response uses</summary>
        public const int BinarySize = 0;

        /// <summary>Get's the Cmd / Resp value from EcuMemioCommand.h for this API</summary>
        public ushort GetCmdCode ()
        {
            return CmdCode;
        }

        /// <inheritdoc />
        public int GetBinaryLength ()
        {
            return 0;
        }

        /// <inheritdoc />
        public void ToSpan (Span<byte> span)
        {
            if (span.Length != GetBinaryLength ()) {
                throw new ConvertErrorInStructHelper ();
            }

        }

        /// <summary>Restores this API from a raw binary span, including header</summary>
        public static RespData FromSpan (ReadOnlySpan<byte> span, out int bytesRead)
        {
            if (span.Length < 0) {
                throw new ConvertErrorInStructHelper ();
            }

            // We will read the whole span
            bytesRead = 0;
            return FromSpan(span[..0]);
        }

        /// <summary>Restores this API from a raw binary span, excluding header</summary>
        public static RespData FromSpan (ReadOnlySpan<byte> span)
        {
            if (span.Length != 0) {
                throw new ConvertErrorInStructHelper ();
            }

            return new RespData
            {
            };
        }

        /// <inheritdoc />
        public bool Equals (RespData? other)
        {
            return other is not null;
        }

        /// <inheritdoc />
        public override int GetHashCode ()
        {
            return new HashCode ().ToHashCode ();
        }
        
    }}}
