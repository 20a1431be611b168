/*
 * Decodes Base64 text into a byte array only after Base64.IsValid confirms the input and supplies
 * the exact decoded length.
 */
using System;
using System.Buffers.Text;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Helper;

public static class SpanHelper
{
    internal static ReadOnlySpan<char> Base64Alphabet
        => "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";

    public static bool TryReadAsBase64Chars(this ReadOnlySpan<char> input, [MaybeNullWhen(false)] out byte[] value)
    {
        if (!Base64.IsValid(input, out int decodedBytesLength))
        {
            value = null;
            return false;
        }

        value = new byte[decodedBytesLength];
        // Succeeds only when decoding fills that whole array.
        return Convert.TryFromBase64Chars(input, value, out int bytesRead) && bytesRead == decodedBytesLength;
    }
}
