using System;
using System.Runtime.CompilerServices;

namespace blueControlAPI.Resources.ApiStructs.Progadapt.Types;

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
[InlineArray(Array63.BinarySize)]
[CollectionBuilder(typeof(Array63), nameof(FromSpan))]
internal struct Array63 : IData<Array63>, IEquatable<Array63>, ISpanFormattable
{
    public const int BinarySize = 63;

    private byte _element0;

    public readonly int GetBinaryLength() => BinarySize;

    public readonly void ToSpan(Span<byte> span)
    {
        if (span.Length != BinarySize)
            throw new ConvertErrorInStructHelper();

        ((ReadOnlySpan<byte>)this).CopyTo(span);
    }

    public static Array63 FromSpan(ReadOnlySpan<byte> span)
    {
        if (span.Length != BinarySize)
            throw new ConvertErrorInStructHelper();

        Array63 element = new();
        span.CopyTo(element);
        return element;
    }

    public readonly bool Equals(Array63 other)
    {
        return ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);
    }

    public override readonly bool Equals(object? obj)
    {
        return obj is Array63 other && Equals(other);
    }

    public override readonly int GetHashCode()
    {
        HashCode hash = new();
        hash.AddBytes(this);
        return hash.ToHashCode();
    }

    /// Data will be formatted as hex string (Convert.ToHexString)
    public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
    {
        return Convert.TryToHexString(this, destination, out charsWritten);
    }

    /// Data will be formatted as hex string (Convert.ToHexString)
    public readonly string ToString(string? format, IFormatProvider? formatProvider)
    {
        return Convert.ToHexString(this);
    }

    /// Data will be formatted as hex string (Convert.ToHexString)
    public override readonly string ToString()
    {
        return ToString(null, null);
    }
}
