/*
 * Binary serialization contract: size the buffer with GetBinaryLength, write with ToSpan, and read
 * back with the static FromSpan.
 */
namespace blueControlAPI.Resources.ApiStructs;

public interface IData
{
    int GetBinaryLength();

    void ToSpan(Span<byte> span);
}

public interface IData<out T> : IData
{
    static abstract T FromSpan(ReadOnlySpan<byte> span);
}
