using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;



namespace blueControlAPI.Resources.ApiStructs.Door.Types;

[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
[InlineArray(Array292.BinarySize)]
[CollectionBuilder(typeof(Array292), nameof(Array292.FromSpan))]
internal struct Array292 : IData<Array292>
{
    public const int BinarySize = 292;
    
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

    public static Array292 FromSpan(ReadOnlySpan<Byte> span)
    {
        if (span.Length != BinarySize)
        {
            throw new ConvertErrorInStructHelper();
        }
        
        Array292 newBlockBy = default;
        span.CopyTo((Span<byte>)newBlockBy);
        return newBlockBy;
    }
    
    public readonly bool Equals(Array292 other) => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

    
    public override readonly bool Equals(object? obj) => obj is Array292 other && Equals(other);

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
