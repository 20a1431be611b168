/*
 * Conversion and bit-packing helpers for the device communication data. They convert between
 * DateTime, a uint count of seconds since ApiConst.MinBlueEvoDate and protobuf Timestamps,
 * clamping to the allowed date range. They read and write little-endian 24-bit values and two
 * 12-bit fields packed into three bytes. CytaZa is a 3-byte inline array with those fields as
 * properties.
 */
using System.Buffers.Binary;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.ApiStructs;

using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;

using Microsoft.AspNetCore.Http;

namespace blueControlAPI.Helper;

using Timestamp = Google.Protobuf.WellKnownTypes.Timestamp; // LinqKit declares a global namespace Timestamp that would hide the type

public static class WhCommHelper
{
    /// <summary>
    /// The uint is widened to long before the multiplication, so the full uint range converts
    /// without overflow.
    /// </summary>
    public static DateTime GetDateTimeFromSeconds2019(uint seconds) => ApiConst.MinBlueEvoDate.AddTicks(seconds * TimeSpan.TicksPerSecond);

    public static uint GetSeconds2019FromDateTime(DateTime? dateTime)
    {
        if (dateTime is not { } value)
            return 0;

        // Null becomes 0, dates before the base also give 0, and very late dates are capped at
        // uint.MaxValue.
        return (uint)Math.Clamp((value - ApiConst.MinBlueEvoDate).Ticks / TimeSpan.TicksPerSecond, 0, uint.MaxValue);
    }

    public static DateTime ToDateTimeUtc(this Timestamp value)
    {
        // A tick is 100 ns, so nanoseconds are divided by 100 and any remainder below 100 ns is
        // dropped.
        return DateTime.UnixEpoch.AddTicks(value.Seconds * TimeSpan.TicksPerSecond).AddTicks(value.Nanos / 100);
    }

    [return: NotNullIfNotNull(nameof(value))]
    public static Timestamp? ToCheckedTimestamp(this DateTime? value) => value?.ToCheckedTimestamp();

    /// <summary>
    /// Timestamp.FromDateTime requires UTC kind, so the kind is set first. The value is also
    /// clamped to the allowed range.
    /// </summary>
    public static Timestamp ToCheckedTimestamp(this DateTime value) => Timestamp.FromDateTime(value.AssumeUtcKind().ClampToEpoch());

    [return: NotNullIfNotNull(nameof(input))]
    public static DateTime? ClampToEpoch(this DateTime? input) => input is { } d ? ClampToEpoch(d) : null;

    public static DateTime ClampToEpoch(this DateTime input) => Clamp(input, ApiConst.MinBlueEvoDate, ApiConst.MaxBlueEvoDate);

    private static DateTime Clamp(DateTime value, DateTime min, DateTime max)
    {
        if (value < min)
            return min;

        if (value > max)
            return max;

        return value;
    }

    /// <summary>
    /// Index 0 is the least significant bit; GetBit(0b100, 2) is true.
    /// </summary>
    public static bool GetBit(byte value, byte index) => ((value >> index) & 1) > 0;

    /// <summary>
    /// Little-endian: bytes 01 02 03 give 0x030201.
    /// </summary>
    public static uint Get24(ReadOnlySpan<byte> array) => (uint)(array[0] | (array[1] << 8) | (array[2] << 16));

    public static void Set24(Span<byte> array, uint value)
    {
        ArgumentOutOfRangeException.ThrowIfGreaterThan(value, 0x00FFFFFFu);

        array[0] = (byte)value;
        array[1] = (byte)(value >> 8);
        array[2] = (byte)(value >> 16);
    }

    /// <summary>
    /// Three bytes hold two 12-bit fields. The lower one is byte 0 plus the low nibble of byte 1,
    /// so bytes 34 12 AB give 0x234.
    /// </summary>
    public static ushort GetLower12(ReadOnlySpan<byte> array) => (ushort)((BinaryPrimitives.ReadUInt16LittleEndian(array[..2]) & 0x0FFF));

    public static void SetLower12(Span<byte> array, ushort value)
    {
        ArgumentOutOfRangeException.ThrowIfGreaterThan(value, (ushort)0x0FFF);
        
        // The high nibble of byte 1 belongs to the upper field; it is shifted into bits 12-15 so
        // that writing two bytes keeps it.
        value = (ushort)((value & 0x0FFF) | ((array[1] & 0xF0) << 8));
        BinaryPrimitives.WriteUInt16LittleEndian(array[..2], value);
    }

    /// <summary>
    /// The upper field is the high nibble of byte 1 plus byte 2, so bytes 34 12 AB give 0xAB1.
    /// </summary>
    public static ushort GetUpper12(ReadOnlySpan<byte> array) => (ushort)(BinaryPrimitives.ReadUInt16LittleEndian(array.Slice(1, 2)) >> 4);

    public static void SetUpper12(Span<byte> array, ushort value)
    {
        ArgumentOutOfRangeException.ThrowIfGreaterThan(value, (ushort)0x0FFF);

        // The low nibble of byte 1 belongs to the lower field and is kept.
        value = (ushort)((value << 4) | (array[1] & 0x0F));
        BinaryPrimitives.WriteUInt16LittleEndian(array.Slice(1, 2), value);
    }

    [InlineArray(BinarySize)]
    public struct CytaZa : IData<CytaZa>
    {
        public const uint MaxValue = 0x00FF_FFFF;
        public const ushort Max12BitValue = 0x0FFF;
        public const int BinarySize = 3;

        private byte _element0;

        /// <inheritdoc />
        public int GetBinaryLength() => BinarySize;

        /// <summary>
        /// The whole 3-byte value; setting it overwrites both 12-bit fields.
        /// </summary>
        public uint Value
        {
            readonly get => Get24(this);
            set => Set24(this, value);
        }

        public ushort Lower12
        {
            readonly get => GetLower12(this);
            set => SetLower12(this, value);
        }

        public ushort Upper12
        {
            readonly get => GetUpper12(this);
            set => SetUpper12(this, value);
        }

        /// <inheritdoc />
        public readonly void ToSpan(Span<byte> span)
        {
            // ToSpan and FromSpan both accept only spans of exactly BinarySize bytes.
            if (span.Length != 3)
                throw new ConvertErrorInStructHelper();
            
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }

        /// <inheritdoc />
        public static CytaZa FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 3)
                throw new ConvertErrorInStructHelper();
            
            CytaZa output = new();
            span.CopyTo(output);
            return output;
        }
    }

    public static async Task<ByteString> ToByteStringAsync(this IFormFile formFile, CancellationToken cancellationToken = default)
    {
        // The upload stream is disposed once it has been read completely into the ByteString.
        await using var stream = formFile.OpenReadStream();
        return await ByteString.FromStreamAsync(stream, cancellationToken);
    }
}
