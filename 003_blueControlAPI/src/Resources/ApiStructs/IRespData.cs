/*
 * Response counterpart of ICmdData, with the same command code and the same byte-counting static
 * parser.
 */
namespace blueControlAPI.Resources.ApiStructs;

public interface IRespData : IData
{
    ushort GetCmdCode();
}

public interface IRespData<out T> : IRespData, IData<T>
{
    static abstract T FromSpan(ReadOnlySpan<byte> span, out int bytesRead);
}
