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
    
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    [InlineArray(16)]
    [CollectionBuilder(typeof(Array16), nameof(FromSpan))]
    internal struct Array16 : IData<Array16>, IData, IEquatable<Array16>, ISpanFormattable
    {
        public const int BinarySize = 16;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 16;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 16)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array16 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 16)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array16();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array16 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array16 other && Equals(other);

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
    [InlineArray(17)]
    [CollectionBuilder(typeof(Array17), nameof(FromSpan))]
    internal struct Array17 : IData<Array17>, IData, IEquatable<Array17>, ISpanFormattable
    {
        public const int BinarySize = 17;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 17;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 17)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array17 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 17)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array17();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array17 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array17 other && Equals(other);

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
    [InlineArray(20)]
    [CollectionBuilder(typeof(Array20), nameof(FromSpan))]
    internal struct Array20 : IData<Array20>, IData, IEquatable<Array20>, ISpanFormattable
    {
        public const int BinarySize = 20;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 20;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 20)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array20 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 20)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array20();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array20 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array20 other && Equals(other);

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
    [InlineArray(21)]
    [CollectionBuilder(typeof(Array21), nameof(FromSpan))]
    internal struct Array21 : IData<Array21>, IData, IEquatable<Array21>, ISpanFormattable
    {
        public const int BinarySize = 21;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 21;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 21)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array21 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 21)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array21();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array21 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array21 other && Equals(other);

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
    [InlineArray(22)]
    [CollectionBuilder(typeof(Array22), nameof(FromSpan))]
    internal struct Array22 : IData<Array22>, IData, IEquatable<Array22>, ISpanFormattable
    {
        public const int BinarySize = 22;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 22;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 22)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array22 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 22)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array22();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array22 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array22 other && Equals(other);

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
    [InlineArray(28)]
    [CollectionBuilder(typeof(Array28), nameof(FromSpan))]
    internal struct Array28 : IData<Array28>, IData, IEquatable<Array28>, ISpanFormattable
    {
        public const int BinarySize = 28;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 28;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 28)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array28 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 28)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array28();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array28 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array28 other && Equals(other);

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
    [InlineArray(29)]
    [CollectionBuilder(typeof(Array29), nameof(FromSpan))]
    internal struct Array29 : IData<Array29>, IData, IEquatable<Array29>, ISpanFormattable
    {
        public const int BinarySize = 29;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 29;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 29)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array29 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 29)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array29();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array29 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array29 other && Equals(other);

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
    [InlineArray(30)]
    [CollectionBuilder(typeof(Array30), nameof(FromSpan))]
    internal struct Array30 : IData<Array30>, IData, IEquatable<Array30>, ISpanFormattable
    {
        public const int BinarySize = 30;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 30;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 30)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array30 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 30)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array30();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array30 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array30 other && Equals(other);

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
    [InlineArray(31)]
    [CollectionBuilder(typeof(Array31), nameof(FromSpan))]
    internal struct Array31 : IData<Array31>, IData, IEquatable<Array31>, ISpanFormattable
    {
        public const int BinarySize = 31;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 31;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 31)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array31 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 31)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array31();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array31 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array31 other && Equals(other);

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
    [InlineArray(32)]
    [CollectionBuilder(typeof(Array32), nameof(FromSpan))]
    internal struct Array32 : IData<Array32>, IData, IEquatable<Array32>, ISpanFormattable
    {
        public const int BinarySize = 32;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 32;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 32)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array32 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 32)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array32();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array32 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array32 other && Equals(other);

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
    [InlineArray(34)]
    [CollectionBuilder(typeof(Array34), nameof(FromSpan))]
    internal struct Array34 : IData<Array34>, IData, IEquatable<Array34>, ISpanFormattable
    {
        public const int BinarySize = 34;
        private byte _element0;
        
        public readonly int GetBinaryLength()
            => 34;
        
        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != 34)
            {
                throw new ConvertErrorInStructHelper();
            }
            ((ReadOnlySpan<byte>)this).CopyTo(span);
        }
        
        public static Array34 FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 34)
            {
                throw new ConvertErrorInStructHelper();
            }
            var result = new Array34();
            span.CopyTo((Span<byte>)result);
            return result;
        }

        public readonly bool Equals(Array34 other)
            => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

        public override readonly bool Equals(object? obj)
            => obj is Array34 other && Equals(other);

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
