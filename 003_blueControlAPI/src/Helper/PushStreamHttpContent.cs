using System.Net;

namespace blueControlAPI.Helper;

/// <summary>
/// Response content whose body is written by a callback, so large data can be streamed without
/// being buffered first.
/// </summary>
public class PushStreamHttpContent : HttpContent
{
    private Func<Stream, Task> streamWriterCallback;

    /// <inheritdoc />
    /// <summary>
    /// Initializes a new instance of the <see cref="PushStreamHttpContent"/> class.
    /// </summary>
    /// <param name="streamWriterCallback">
    /// A callback that can write to a <see cref="T:System.IO.Stream" /> that represents the HTTP entity body.
    /// </param>
    public PushStreamHttpContent(Func<Stream, Task> streamWriterCallback)
    {
        this.streamWriterCallback = streamWriterCallback;
    }

    /// <inheritdoc />
    protected override async Task SerializeToStreamAsync(Stream stream, TransportContext? context)
    {
        // The flush comes before the callback so that anything already buffered reaches the stream
        // first.
        await stream.FlushAsync().ConfigureAwait(false);
        await streamWriterCallback(stream).ConfigureAwait(false);
    }

    /// <inheritdoc />
    protected override bool TryComputeLength(out long length)
    {
        // The length is unknown, so no Content-Length is set and the body goes out chunked.
        length = -1;
        return false;
    }
}
