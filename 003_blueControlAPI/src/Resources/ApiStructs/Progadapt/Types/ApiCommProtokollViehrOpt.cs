using blueControlAPI.Resources.ApiStructs;
using System;
using System.CodeDom.Compiler;

namespace blueControlAPI.Resources.ApiStructs.Progadapt.Types
{
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [System.Runtime.CompilerServices.InlineArray(3)]
    [System.Runtime.CompilerServices.CollectionBuilder(typeof(Array3), nameof(Array3.FromSpan))]
    struct Array3 : IData<Array3>, IEquatable<Array3>, ISpanFormattable
    {
        public const int BinarySize = 3;

        private byte _element0;

        public int GetBinaryLength() => 3;

        public void ToSpan(Span<byte> span)
        {
            if (span.Length != 3) throw new ConvertErrorInStructHelper();
            this[..].CopyTo(span);
        }

        public static Array3 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 3) throw new ConvertErrorInStructHelper();
            var result = default(Array3);
            span.CopyTo(result[..]);
            return result;
        }

        public readonly bool Equals(Array3 other) => this[..].SequenceEqual(other[..]);

        public override readonly bool Equals(object obj) => obj is Array3 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes(this[..]);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider provider)
            => Convert.TryToHexString(this[..], destination, out charsWritten);

        public readonly string ToString(string format, IFormatProvider formatProvider) => Convert.ToHexString(this[..]);

        public override readonly string ToString() => ToString(null, null);
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [System.Runtime.CompilerServices.InlineArray(4)]
    [System.Runtime.CompilerServices.CollectionBuilder(typeof(Array4), nameof(Array4.FromSpan))]
    struct Array4 : IData<Array4>, IEquatable<Array4>, ISpanFormattable
    {
        public const int BinarySize = 4;

        private byte _element0;

        public int GetBinaryLength() => 4;

        public void ToSpan(Span<byte> span)
        {
            if (span.Length != 4) throw new ConvertErrorInStructHelper();
            this[..].CopyTo(span);
        }

        public static Array4 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 4) throw new ConvertErrorInStructHelper();
            var result = default(Array4);
            span.CopyTo(result[..]);
            return result;
        }

        public readonly bool Equals(Array4 other) => this[..].SequenceEqual(other[..]);

        public override readonly bool Equals(object obj) => obj is Array4 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes(this[..]);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider provider)
            => Convert.TryToHexString(this[..], destination, out charsWritten);

        public readonly string ToString(string format, IFormatProvider formatProvider) => Convert.ToHexString(this[..]);

        public override readonly string ToString() => ToString(null, null);
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [System.Runtime.CompilerServices.InlineArray(6)]
    [System.Runtime.CompilerServices.CollectionBuilder(typeof(Array6), nameof(Array6.FromSpan))]
    struct Array6 : IData<Array6>, IEquatable<Array6>, ISpanFormattable
    {
        public const int BinarySize = 6;

        private byte _element0;

        public int GetBinaryLength() => 6;

        public void ToSpan(Span<byte> span)
        {
            if (span.Length != 6) throw new ConvertErrorInStructHelper();
            this[..].CopyTo(span);
        }

        public static Array6 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 6) throw new ConvertErrorInStructHelper();
            var result = default(Array6);
            span.CopyTo(result[..]);
            return result;
        }

        public readonly bool Equals(Array6 other) => this[..].SequenceEqual(other[..]);

        public override readonly bool Equals(object obj) => obj is Array6 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes(this[..]);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider provider)
            => Convert.TryToHexString(this[..], destination, out charsWritten);

        public readonly string ToString(string format, IFormatProvider formatProvider) => Convert.ToHexString(this[..]);

        public override readonly string ToString() => ToString(null, null);
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [System.Runtime.CompilerServices.InlineArray(7)]
    [System.Runtime.CompilerServices.CollectionBuilder(typeof(Array7), nameof(Array7.FromSpan))]
    struct Array7 : IData<Array7>, IEquatable<Array7>, ISpanFormattable
    {
        public const int BinarySize = 7;

        private byte _element0;

        public int GetBinaryLength() => 7;

        public void ToSpan(Span<byte> span)
        {
            if (span.Length != 7) throw new ConvertErrorInStructHelper();
            this[..].CopyTo(span);
        }

        public static Array7 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 7) throw new ConvertErrorInStructHelper();
            var result = default(Array7);
            span.CopyTo(result[..]);
            return result;
        }

        public readonly bool Equals(Array7 other) => this[..].SequenceEqual(other[..]);

        public override readonly bool Equals(object obj) => obj is Array7 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes(this[..]);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider provider)
            => Convert.TryToHexString(this[..], destination, out charsWritten);

        public readonly string ToString(string format, IFormatProvider formatProvider) => Convert.ToHexString(this[..]);

        public override readonly string ToString() => ToString(null, null);
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [System.Runtime.CompilerServices.InlineArray(8)]
    [System.Runtime.CompilerServices.CollectionBuilder(typeof(Array8), nameof(Array8.FromSpan))]
    struct Array8 : IData<Array8>, IEquatable<Array8>, ISpanFormattable
    {
        public const int BinarySize = 8;

        private byte _element0;

        public int GetBinaryLength() => 8;

        public void ToSpan(Span<byte> span)
        {
            if (span.Length != 8) throw new ConvertErrorInStructHelper();
            this[..].CopyTo(span);
        }

        public static Array8 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 8) throw new ConvertErrorInStructHelper();
            var result = default(Array8);
            span.CopyTo(result[..]);
            return result;
        }

        public readonly bool Equals(Array8 other) => this[..].SequenceEqual(other[..]);

        public override readonly bool Equals(object obj) => obj is Array8 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes(this[..]);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider provider)
            => Convert.TryToHexString(this[..], destination, out charsWritten);

        public readonly string ToString(string format, IFormatProvider formatProvider) => Convert.ToHexString(this[..]);

        public override readonly string ToString() => ToString(null, null);
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [System.Runtime.CompilerServices.InlineArray(10)]
    [System.Runtime.CompilerServices.CollectionBuilder(typeof(Array10), nameof(Array10.FromSpan))]
    struct Array10 : IData<Array10>, IEquatable<Array10>, ISpanFormattable
    {
        public const int BinarySize = 10;

        private byte _element0;

        public int GetBinaryLength() => 10;

        public void ToSpan(Span<byte> span)
        {
            if (span.Length != 10) throw new ConvertErrorInStructHelper();
            this[..].CopyTo(span);
        }

        public static Array10 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 10) throw new ConvertErrorInStructHelper();
            var result = default(Array10);
            span.CopyTo(result[..]);
            return result;
        }

        public readonly bool Equals(Array10 other) => this[..].SequenceEqual(other[..]);

        public override readonly bool Equals(object obj) => obj is Array10 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes(this[..]);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider provider)
            => Convert.TryToHexString(this[..], destination, out charsWritten);

        public readonly string ToString(string format, IFormatProvider formatProvider) => Convert.ToHexString(this[..]);

        public override readonly string ToString() => ToString(null, null);
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [System.Runtime.CompilerServices.InlineArray(11)]
    [System.Runtime.CompilerServices.CollectionBuilder(typeof(Array11), nameof(Array11.FromSpan))]
    struct Array11 : IData<Array11>, IEquatable<Array11>, ISpanFormattable
    {
        public const int BinarySize = 11;

        private byte _element0;

        public int GetBinaryLength() => 11;

        public void ToSpan(Span<byte> span)
        {
            if (span.Length != 11) throw new ConvertErrorInStructHelper();
            this[..].CopyTo(span);
        }

        public static Array11 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 11) throw new ConvertErrorInStructHelper();
            var result = default(Array11);
            span.CopyTo(result[..]);
            return result;
        }

        public readonly bool Equals(Array11 other) => this[..].SequenceEqual(other[..]);

        public override readonly bool Equals(object obj) => obj is Array11 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes(this[..]);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider provider)
            => Convert.TryToHexString(this[..], destination, out charsWritten);

        public readonly string ToString(string format, IFormatProvider formatProvider) => Convert.ToHexString(this[..]);

        public override readonly string ToString() => ToString(null, null);
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [System.Runtime.CompilerServices.InlineArray(12)]
    [System.Runtime.CompilerServices.CollectionBuilder(typeof(Array12), nameof(Array12.FromSpan))]
    struct Array12 : IData<Array12>, IEquatable<Array12>, ISpanFormattable
    {
        public const int BinarySize = 12;

        private byte _element0;

        public int GetBinaryLength() => 12;

        public void ToSpan(Span<byte> span)
        {
            if (span.Length != 12) throw new ConvertErrorInStructHelper();
            this[..].CopyTo(span);
        }

        public static Array12 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 12) throw new ConvertErrorInStructHelper();
            var result = default(Array12);
            span.CopyTo(result[..]);
            return result;
        }

        public readonly bool Equals(Array12 other) => this[..].SequenceEqual(other[..]);

        public override readonly bool Equals(object obj) => obj is Array12 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes(this[..]);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider provider)
            => Convert.TryToHexString(this[..], destination, out charsWritten);

        public readonly string ToString(string format, IFormatProvider formatProvider) => Convert.ToHexString(this[..]);

        public override readonly string ToString() => ToString(null, null);
    }
}
