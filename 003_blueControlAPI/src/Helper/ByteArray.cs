/*
 * Hex and bit string helpers for byte arrays, spans and protobuf ByteStrings. Spaced hex output
 * uses two uppercase hex digits per byte with single spaces between bytes. Its length helper and
 * writer are shared by the string methods and the formattable struct, so the same text can also be
 * written straight into a caller's buffer. FromHexString parses such text back and returns null
 * instead of throwing on malformed input.
 */
using System.Globalization;
using System.Numerics;
using System.Runtime.CompilerServices;
using Google.Protobuf;

namespace blueControlAPI.Helper;

public static class ByteArray
{
    public readonly struct SpacedHexStringFormattable(byte[] bytes) : ISpanFormattable
    {
        private readonly byte[] _bytes = bytes;

        /// <summary>
        /// n bytes need 3n − 1 chars, e.g. 3 bytes give 8 chars such as "01 AB FF"; a null array
        /// converts to an empty span and gives 0.
        /// </summary>
        public int CharsLength => SpacedHexCharsLength(_bytes);

        public bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider provider)
        {
            var length = CharsLength;
            // Handled before writing because the writer always touches the first byte and would
            // fail on an empty array.
            if (length is 0)
            {
                charsWritten = 0;
                return true;
            }

            if (destination.Length < length)
            {
                charsWritten = 0;
                return false;
            }

            ToSpacedHexChars(destination, _bytes);
            charsWritten = length;
            return true;
        }

        /// <summary>
        /// Format and provider are ignored; the output is always the spaced hex text.
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider) => ToSpacedHexString(_bytes);
        public override string ToString() => ToSpacedHexString(_bytes);
    }

    public static string ToHexString(this ByteString bytes) => Convert.ToHexString(bytes.Span);
    public static string ToHexString(this byte[] bytes) => bytes is null or { Length: 0 } ? string.Empty : Convert.ToHexString(bytes);

    public static string ToSpacedHexString(ByteString bytes) => ToSpacedHexString(bytes.Span);
    public static string ToSpacedHexString(ReadOnlySpan<byte> bytes) => string.Create(SpacedHexCharsLength(bytes), bytes, ToSpacedHexChars);

    private static int SpacedHexCharsLength(ReadOnlySpan<byte> bytes) => bytes.Length >= 1 ? bytes.Length * 3 - 1 : 0;
    private static void ToSpacedHexChars(Span<char> str, ReadOnlySpan<byte> bytes)
    {
        // The first byte is written without a leading separator; each later byte i gets a space at
        // 3i − 1 and its digits at 3i and 3i + 1. string.Create returns an empty string without
        // calling this writer when the length is 0.
        _ = Convert.TryToHexString(bytes.Slice(0, 1), str.Slice(0, 2), out _);
        for (var i = 1; i < bytes.Length; i++)
        {
            str[i * 3 - 1] = ' ';
            _ = Convert.TryToHexString(bytes.Slice(i, 1), str.Slice(i * 3, 2), out _);
        }
    }

    public static byte[] FromHexString(this ReadOnlySpan<char> hex)
    {
        // The "0x" prefix is optional and matched case-insensitively. A bare prefix returns null,
        // whereas empty or all-space input returns an empty array.
        hex = hex.Trim(' ');
        if (hex.StartsWith("0x".AsSpan(), StringComparison.OrdinalIgnoreCase))
        {
            hex = hex[2..].TrimStart(' ');
            if (hex.IsEmpty) return null;
        }
        var spaces = hex.Count(' ');
        var count = hex.Length - spaces;
        if (count == 0) return Array.Empty<byte>();
        // An odd number of hex digits cannot form whole bytes, so null is returned.
        if (count % 2 != 0) return null;
        if (spaces == 0)
        {
            return TryConvertFromString(hex);
        }
        var bytes = new byte[count / 2];
        // Digits must come in adjacent pairs: "0A 1B" gives {0x0A, 0x1B}, but "A B" fails because
        // the slice "A " does not parse. Any non-hex character also yields null.
        for (int i = 0, pos = 0; pos < hex.Length;)
        {
            if (hex[pos] == ' ') { pos++; continue; }
            var slice = hex.Slice(pos, 2);
            if (!byte.TryParse(slice, NumberStyles.AllowHexSpecifier, null, out bytes[i])) return null;
            i++;
            pos += 2;
        }
        return bytes;
    }

    internal static byte[] TryConvertFromString(ReadOnlySpan<char> readOnlySpan)
    {
        try
        {
            return Convert.FromHexString(readOnlySpan);
        }
        catch (FormatException)
        {
            return null;
        }
    }

    public static string ToBitString(byte[] ba, string separator = " ")
    {
        if (ba.Length == 0) return string.Empty;
        // Each byte becomes eight binary digits through the "b8" format, and separators go only
        // between bytes, e.g. {5, 255} gives "00000101 11111111", which is 8·2 + 1 = 17 chars.
        return string.Create(ba.Length * 8 + (ba.Length - 1) * separator.Length, (ba, separator), (span, t) =>
        {
            var (ba, separator) = t;
            var i = 0;
            for (var j = 0; j < ba.Length; j++)
            {
                if (j != 0)
                {
                    separator.AsSpan().CopyTo(span.Slice(i));
                    i += separator.Length;
                }
                _ = ba[j].TryFormat(span.Slice(i, 8), out var charsWritten, "b8");
                i += charsWritten;
            }
        });
    }
}
