using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;

namespace blueControlAPI.Resources.ApiStructs.Door.Types
{
    [PublicAPI]
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(66)]
    [CollectionBuilder(typeof(Array66), nameof(FromSpan))]
    internal struct Array66: IData<Array66>, IEquatable<Array66>, ISpanFormattable
    {
        public const int BinarySize = 66;
        private byte _element0;
        public readonly int GetBinaryLength()
        {
            return BinarySize;
        }

        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }

        public static Array66 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            Array66 arr = default;
            span.CopyTo((Span<byte>)arr);
            return arr;
        }

        public readonly bool Equals(Array66 other)
        {
            return ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);
        }

        public override readonly bool Equals(object? obj)
        {
            return obj is Array66 other && Equals(other);
        }

        public override readonly int GetHashCode()
        {
            HashCode hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
        {
            return Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
        }

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
        {
            return Convert.ToHexString((ReadOnlySpan<byte>)this);
        }

        public override readonly string ToString()
        {
            return ToString(null, null);
        }
    }

    [PublicAPI]
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(67)]
    [CollectionBuilder(typeof(Array67), nameof(FromSpan))]
    internal struct Array67: IData<Array67>, IEquatable<Array67>, ISpanFormattable
    {
        public const int BinarySize = 67;
        private byte _element0;
        public readonly int GetBinaryLength()
        {
            return BinarySize;
        }

        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }

        public static Array67 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            Array67 arr = default;
            span.CopyTo((Span<byte>)arr);
            return arr;
        }

        public readonly bool Equals(Array67 other)
        {
            return ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);
        }

        public override readonly bool Equals(object? obj)
        {
            return obj is Array67 other && Equals(other);
        }

        public override readonly int GetHashCode()
        {
            HashCode hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
        {
            return Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
        }

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
        {
            return Convert.ToHexString((ReadOnlySpan<byte>)this);
        }

        public override readonly string ToString()
        {
            return ToString(null, null);
        }
    }

    [PublicAPI]
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(68)]
    [CollectionBuilder(typeof(Array68), nameof(FromSpan))]
    internal struct Array68: IData<Array68>, IEquatable<Array68>, ISpanFormattable
    {
        public const int BinarySize = 68;
        private byte _element0;
        public readonly int GetBinaryLength()
        {
            return BinarySize;
        }

        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }

        public static Array68 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            Array68 arr = default;
            span.CopyTo((Span<byte>)arr);
            return arr;
        }

        public readonly bool Equals(Array68 other)
        {
            return ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);
        }

        public override readonly bool Equals(object? obj)
        {
            return obj is Array68 other && Equals(other);
        }

        public override readonly int GetHashCode()
        {
            HashCode hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
        {
            return Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
        }

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
        {
            return Convert.ToHexString((ReadOnlySpan<byte>)this);
        }

        public override readonly string ToString()
        {
            return ToString(null, null);
        }
    }

    [PublicAPI]
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(69)]
    [CollectionBuilder(typeof(Array69), nameof(FromSpan))]
    internal struct Array69: IData<Array69>, IEquatable<Array69>, ISpanFormattable
    {
        public const int BinarySize = 69;
        private byte _element0;
        public readonly int GetBinaryLength()
        {
            return BinarySize;
        }

        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }

        public static Array69 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            Array69 arr = default;
            span.CopyTo((Span<byte>)arr);
            return arr;
        }

        public readonly bool Equals(Array69 other)
        {
            return ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);
        }

        public override readonly bool Equals(object? obj)
        {
            return obj is Array69 other && Equals(other);
        }

        public override readonly int GetHashCode()
        {
            HashCode hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
        {
            return Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
        }

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
        {
            return Convert.ToHexString((ReadOnlySpan<byte>)this);
        }

        public override readonly string ToString()
        {
            return ToString(null, null);
        }
    }

    [PublicAPI]
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(72)]
    [CollectionBuilder(typeof(Array72), nameof(FromSpan))]
    internal struct Array72: IData<Array72>, IEquatable<Array72>, ISpanFormattable
    {
        public const int BinarySize = 72;
        private byte _element0;
        public readonly int GetBinaryLength()
        {
            return BinarySize;
        }

        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }

        public static Array72 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            Array72 arr = default;
            span.CopyTo((Span<byte>)arr);
            return arr;
        }

        public readonly bool Equals(Array72 other)
        {
            return ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);
        }

        public override readonly bool Equals(object? obj)
        {
            return obj is Array72 other && Equals(other);
        }

        public override readonly int GetHashCode()
        {
            HashCode hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
        {
            return Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
        }

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
        {
            return Convert.ToHexString((ReadOnlySpan<byte>)this);
        }

        public override readonly string ToString()
        {
            return ToString(null, null);
        }
    }

    [PublicAPI]
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(80)]
    [CollectionBuilder(typeof(Array80), nameof(FromSpan))]
    internal struct Array80: IData<Array80>, IEquatable<Array80>, ISpanFormattable
    {
        public const int BinarySize = 80;
        private byte _element0;
        public readonly int GetBinaryLength()
        {
            return BinarySize;
        }

        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }

        public static Array80 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            Array80 arr = default;
            span.CopyTo((Span<byte>)arr);
            return arr;
        }

        public readonly bool Equals(Array80 other)
        {
            return ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);
        }

        public override readonly bool Equals(object? obj)
        {
            return obj is Array80 other && Equals(other);
        }

        public override readonly int GetHashCode()
        {
            HashCode hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
        {
            return Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
        }

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
        {
            return Convert.ToHexString((ReadOnlySpan<byte>)this);
        }

        public override readonly string ToString()
        {
            return ToString(null, null);
        }
    }

    [PublicAPI]
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(81)]
    [CollectionBuilder(typeof(Array81), nameof(FromSpan))]
    internal struct Array81: IData<Array81>, IEquatable<Array81>, ISpanFormattable
    {
        public const int BinarySize = 81;
        private byte _element0;
        public readonly int GetBinaryLength()
        {
            return BinarySize;
        }

        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }

        public static Array81 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            Array81 arr = default;
            span.CopyTo((Span<byte>)arr);
            return arr;
        }

        public readonly bool Equals(Array81 other)
        {
            return ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);
        }

        public override readonly bool Equals(object? obj)
        {
            return obj is Array81 other && Equals(other);
        }

        public override readonly int GetHashCode()
        {
            HashCode hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
        {
            return Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
        }

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
        {
            return Convert.ToHexString((ReadOnlySpan<byte>)this);
        }

        public override readonly string ToString()
        {
            return ToString(null, null);
        }
    }

    [PublicAPI]
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(90)]
    [CollectionBuilder(typeof(Array90), nameof(FromSpan))]
    internal struct Array90: IData<Array90>, IEquatable<Array90>, ISpanFormattable
    {
        public const int BinarySize = 90;
        private byte _element0;
        public readonly int GetBinaryLength()
        {
            return BinarySize;
        }

        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }

        public static Array90 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            Array90 arr = default;
            span.CopyTo((Span<byte>)arr);
            return arr;
        }

        public readonly bool Equals(Array90 other)
        {
            return ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);
        }

        public override readonly bool Equals(object? obj)
        {
            return obj is Array90 other && Equals(other);
        }

        public override readonly int GetHashCode()
        {
            HashCode hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
        {
            return Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
        }

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
        {
            return Convert.ToHexString((ReadOnlySpan<byte>)this);
        }

        public override readonly string ToString()
        {
            return ToString(null, null);
        }
    }

    [PublicAPI]
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(100)]
    [CollectionBuilder(typeof(Array100), nameof(FromSpan))]
    internal struct Array100: IData<Array100>, IEquatable<Array100>, ISpanFormattable
    {
        public const int BinarySize = 100;
        private byte _element0;
        public readonly int GetBinaryLength()
        {
            return BinarySize;
        }

        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }

        public static Array100 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            Array100 arr = default;
            span.CopyTo((Span<byte>)arr);
            return arr;
        }

        public readonly bool Equals(Array100 other)
        {
            return ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);
        }

        public override readonly bool Equals(object? obj)
        {
            return obj is Array100 other && Equals(other);
        }

        public override readonly int GetHashCode()
        {
            HashCode hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
        {
            return Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
        }

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
        {
            return Convert.ToHexString((ReadOnlySpan<byte>)this);
        }

        public override readonly string ToString()
        {
            return ToString(null, null);
        }
    }

    [PublicAPI]
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(127)]
    [CollectionBuilder(typeof(Array127), nameof(FromSpan))]
    internal struct Array127: IData<Array127>, IEquatable<Array127>, ISpanFormattable
    {
        public const int BinarySize = 127;
        private byte _element0;
        public readonly int GetBinaryLength()
        {
            return BinarySize;
        }

        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }

        public static Array127 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            Array127 arr = default;
            span.CopyTo((Span<byte>)arr);
            return arr;
        }

        public readonly bool Equals(Array127 other)
        {
            return ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);
        }

        public override readonly bool Equals(object? obj)
        {
            return obj is Array127 other && Equals(other);
        }

        public override readonly int GetHashCode()
        {
            HashCode hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
        {
            return Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
        }

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
        {
            return Convert.ToHexString((ReadOnlySpan<byte>)this);
        }

        public override readonly string ToString()
        {
            return ToString(null, null);
        }
    }

    [PublicAPI]
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(128)]
    [CollectionBuilder(typeof(Array128), nameof(FromSpan))]
    internal struct Array128: IData<Array128>, IEquatable<Array128>, ISpanFormattable
    {
        public const int BinarySize = 128;
        private byte _element0;
        public readonly int GetBinaryLength()
        {
            return BinarySize;
        }

        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }

        public static Array128 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            Array128 arr = default;
            span.CopyTo((Span<byte>)arr);
            return arr;
        }

        public readonly bool Equals(Array128 other)
        {
            return ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);
        }

        public override readonly bool Equals(object? obj)
        {
            return obj is Array128 other && Equals(other);
        }

        public override readonly int GetHashCode()
        {
            HashCode hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
        {
            return Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
        }

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
        {
            return Convert.ToHexString((ReadOnlySpan<byte>)this);
        }

        public override readonly string ToString()
        {
            return ToString(null, null);
        }
    }
}
