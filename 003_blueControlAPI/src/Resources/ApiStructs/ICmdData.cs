/*
 * Extends binary data with a command code and a static parser that also reports how many bytes it
 * consumed.
 */
namespace blueControlAPI.Resources.ApiStructs;

public interface ICmdData : IData
{
    ushort GetCmdCode();
}

public interface ICmdData<out T> : ICmdData, IData<T>
{
    static abstract T FromSpan(ReadOnlySpan<byte> span, out int bytesRead);
}
