using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;



namespace blueControlAPI.Resources.ApiStructs.Door.Types;

[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
[InlineArray(Array212.BinarySize)]
[CollectionBuilder(typeof(Array212), nameof(Array212.FromSpan))]
internal struct Array212 : IData<Array212>
{
    public const int BinarySize = 212;
    
    private byte _element0;
    
    public readonly int GetBinaryLength() => BinarySize;
    
    public readonly void ToSpan(Span<Byte> span)
    {
        if (span.Length != BinarySize)
        {
            throw new ConvertErrorInStructHelper();
        }
        
        ((ReadOnlySpan<byte>)this).CopyTo(span);
    }

    public static Array212 FromSpan(ReadOnlySpan<Byte> span)
    {
        if (span.Length != BinarySize)
        {
            throw new ConvertErrorInStructHelper();
        }
        
        Array212 newBlockBy = default;
        span.CopyTo((Span<byte>)newBlockBy);
        return newBlockBy;
    }
    
    public readonly bool Equals(Array212 other) => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

    
    public override readonly bool Equals(object? obj) => obj is Array212 other && Equals(other);

    public override readonly int GetHashCode()
    {
        var hashCode = new HashCode();
        hashCode.AddBytes((ReadOnlySpan<byte>)this);
        return hashCode.ToHashCode();
    }

    public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
        => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);


    public readonly string ToString(string? format, IFormatProvider? formatProvider)
        => Convert.ToHexString((ReadOnlySpan<byte>)this);
    
    public override readonly string? ToString() => ToString(null, null);
}
