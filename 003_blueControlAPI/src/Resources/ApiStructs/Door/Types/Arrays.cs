using blueControlAPI.Resources.ApiStructs.Common;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace blueControlAPI.Resources.ApiStructs.Door.Types
{
    // Fixed-length byte arrays for door binary structs
    // Uses C# 12+ InlineArray for fixed buffers with IData implementation

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(2)]
    [CollectionBuilder(typeof(Array2), nameof(FromSpan))]
    internal struct Array2 : IData<Array2>, IData, IEquatable<Array2>, ISpanFormattable
    {
        public const int BinarySize = 2;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 2;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 2)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array2 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 2)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array2();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array2 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array2 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
            => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
            => Convert.ToHexString((ReadOnlySpan<byte>)this);

        public override readonly string ToString()
            => ToString(null, null);
    }
    
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(3)]
    [CollectionBuilder(typeof(Array3), nameof(FromSpan))]
    internal struct Array3 : IData<Array3>, IData, IEquatable<Array3>, ISpanFormattable
    {
        public const int BinarySize = 3;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 3;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 3)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array3 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 3)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array3();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array3 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array3 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
            => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
            => Convert.ToHexString((ReadOnlySpan<byte>)this);

        public override readonly string ToString()
            => ToString(null, null);
    }
    
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(4)]
    [CollectionBuilder(typeof(Array4), nameof(FromSpan))]
    internal struct Array4 : IData<Array4>, IData, IEquatable<Array4>, ISpanFormattable
    {
        public const int BinarySize = 4;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 4;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 4)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array4 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 4)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array4();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array4 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array4 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
            => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
            => Convert.ToHexString((ReadOnlySpan<byte>)this);

        public override readonly string ToString()
            => ToString(null, null);
    }
    
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(5)]
    [CollectionBuilder(typeof(Array5), nameof(FromSpan))]
    internal struct Array5 : IData<Array5>, IData, IEquatable<Array5>, ISpanFormattable
    {
        public const int BinarySize = 5;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 5;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 5)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array5 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 5)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array5();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array5 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array5 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
            => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
            => Convert.ToHexString((ReadOnlySpan<byte>)this);

        public override readonly string ToString()
            => ToString(null, null);
    }
    
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(6)]
    [CollectionBuilder(typeof(Array6), nameof(FromSpan))]
    internal struct Array6 : IData<Array6>, IData, IEquatable<Array6>, ISpanFormattable
    {
        public const int BinarySize = 6;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 6;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 6)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array6 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 6)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array6();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array6 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array6 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
            => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
            => Convert.ToHexString((ReadOnlySpan<byte>)this);

        public override readonly string ToString()
            => ToString(null, null);
    }
    
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(7)]
    [CollectionBuilder(typeof(Array7), nameof(FromSpan))]
    internal struct Array7 : IData<Array7>, IData, IEquatable<Array7>, ISpanFormattable
    {
        public const int BinarySize = 7;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 7;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 7)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array7 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 7)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array7();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array7 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array7 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
            => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
            => Convert.ToHexString((ReadOnlySpan<byte>)this);

        public override readonly string ToString()
            => ToString(null, null);
    }
    
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(8)]
    [CollectionBuilder(typeof(Array8), nameof(FromSpan))]
    internal struct Array8 : IData<Array8>, IData, IEquatable<Array8>, ISpanFormattable
    {
        public const int BinarySize = 8;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 8;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 8)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array8 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 8)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array8();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array8 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array8 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
            => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
            => Convert.ToHexString((ReadOnlySpan<byte>)this);

        public override readonly string ToString()
            => ToString(null, null);
    }
    
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(10)]
    [CollectionBuilder(typeof(Array10), nameof(FromSpan))]
    internal struct Array10 : IData<Array10>, IData, IEquatable<Array10>, ISpanFormattable
    {
        public const int BinarySize = 10;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => BinarySize;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array10 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array10();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array10 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array10 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
            => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
            => Convert.ToHexString((ReadOnlySpan<byte>)this);

        public override readonly string ToString()
            => ToString(null, null);
    }
    
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(11)]
    [CollectionBuilder(typeof(Array11), nameof(FromSpan))]
    internal struct Array11 : IData<Array11>, IData, IEquatable<Array11>, ISpanFormattable
    {
        public const int BinarySize = 11;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => BinarySize;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array11 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array11();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array11 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array11 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
            => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
            => Convert.ToHexString((ReadOnlySpan<byte>)this);

        public override readonly string ToString()
            => ToString(null, null);
    }
    
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(12)]
    [CollectionBuilder(typeof(Array12), nameof(FromSpan))]
    internal struct Array12 : IData<Array12>, IData, IEquatable<Array12>, ISpanFormattable
    {
        public const int BinarySize = 12;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => BinarySize;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array12 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array12();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array12 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array12 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
            => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
            => Convert.ToHexString((ReadOnlySpan<byte>)this);

        public override readonly string ToString()
            => ToString(null, null);
    }
    
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(14)]
    [CollectionBuilder(typeof(Array14), nameof(FromSpan))]
    internal struct Array14 : IData<Array14>, IData, IEquatable<Array14>, ISpanFormattable
    {
        public const int BinarySize = 14;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => BinarySize;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array14 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array14();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array14 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array14 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
            => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
            => Convert.ToHexString((ReadOnlySpan<byte>)this);

        public override readonly string ToString()
            => ToString(null, null);
    }
    
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(15)]
    [CollectionBuilder(typeof(Array15), nameof(FromSpan))]
    internal struct Array15 : IData<Array15>, IData, IEquatable<Array15>, ISpanFormattable
    {
        public const int BinarySize = 15;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => BinarySize;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array15 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array15();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array15 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array15 other && Equals(other);

        public override readonly int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes((ReadOnlySpan<byte>)this);
            return hash.ToHashCode();
        }

        public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
            => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);

        public readonly string ToString(string? format, IFormatProvider? formatProvider)
            => Convert.ToHexString((ReadOnlySpan<byte>)this);

        public override readonly string ToString()
            => ToString(null, null);
    }
}
