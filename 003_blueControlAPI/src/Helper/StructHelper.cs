using System;
using System.Numerics;

namespace blueControlAPI.Helper
{
    public static partial class StructHelper
    {
        public static byte[] Int16ToLittleEndianBuf(Int16 value)
        {
            return ToLittleEndianBuf(value);
        }
        public static byte[] UInt16ToLittleEndianBuf(UInt16 value)
        {
            return ToLittleEndianBuf(value);
        }

        /// <summary>
        /// The buffer length is the type's own byte count, e.g. 2 for Int16 and 8 for Int64, so -1
        /// as Int16 gives FF FF.
        /// </summary>
        public static byte[] ToLittleEndianBuf<T>(T value) where T : IBinaryInteger<T>
        {
            byte[] buffer = new byte[value.GetByteCount()];
            value.WriteLittleEndian(buffer);
            return buffer;
        }

        public static int LittleEndianBufToInt32(byte[] array)
        {
            // The flag passed on is true only when the buffer is shorter than four bytes, so a
            // longer buffer is read as signed.
            return ReadAsLittleEndian<Int32>(array, array.Length < sizeof(Int32));
        }

        public static UInt32 LittleEndianBufToUInt32(this byte[] array)
        {
            // Always passes true, so every buffer is read as unsigned, whatever its length.
            return ReadAsLittleEndian<UInt32>(array, true);
        }

        public static Int64 LittleEndianBufToInt64(this byte[] array)
        {
            // The flag passed on is true only when the buffer is shorter than eight bytes.
            return ReadAsLittleEndian<Int64>(array, array.Length < sizeof(Int64));
        }

        public static byte[] UInt32ToLittleEndianBuf(this UInt32 value)
        {
            return ToLittleEndianBuf(value);
        }

        public static byte[] Int64ToLittleEndianBuf(this Int64 value)
        {
            return ToLittleEndianBuf(value);
        }

        /// <summary>
        /// Reads a little-endian integer; isUnsigned decides whether a buffer shorter than the type
        /// is zero- (true) or sign-extended (false).
        /// </summary>
        public static T ReadAsLittleEndian<T>(this ReadOnlySpan<byte> source, bool isUnsigned) where T : IBinaryInteger<T>
        {
            return T.ReadLittleEndian(source, isUnsigned);
        }

        /// <summary>
        /// Reads a little-endian integer, zero-extended for an unsigned type and sign-extended for a signed one.
        /// </summary>
        public static T ReadAsLittleEndian<T>(this ReadOnlySpan<byte> source) where T : IBinaryInteger<T>
        {
            return T.ReadLittleEndian(source, !T.IsNegative(T.Zero - T.One));
        }

        /// <summary>
        /// Reads a big-endian integer; bigEndian is the isUnsigned flag of
        /// <see cref="IBinaryInteger{TSelf}.ReadBigEndian(ReadOnlySpan{byte}, bool)"/>, so a buffer
        /// shorter than the type is zero-extended when true.
        /// </summary>
        public static T ReadAsBigEndian<T>(ReadOnlySpan<byte> source, bool bigEndian) where T : IBinaryInteger<T>
        {
            return T.ReadBigEndian(source, bigEndian);
        }

        /// <summary>
        /// Returns the number of bytes written; the span must hold at least the type's byte count.
        /// </summary>
        public static int WriteLittleEndian<T>(this T value, Span<byte> span) where T : IBinaryInteger<T>
        {
            return value.WriteLittleEndian(span);
        }

        /// <summary>
        /// Returns the index of the first match, or -1 when nothing matches or the span is empty.
        /// </summary>
        public static int FindIndex<T>(this ReadOnlySpan<T> items, Predicate<T> predicate)
        {
            for (int i = 0; i < items.Length; i++)
            {
                if (predicate(items[i]))
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
