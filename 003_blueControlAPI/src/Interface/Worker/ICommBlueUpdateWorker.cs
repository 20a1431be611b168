using blueControlAPI.WhComm.BlueUpdate;
using Google.Protobuf;

namespace blueControlAPI.Interface.Worker;

/// <summary>
/// The whole bundle is passed in memory as a ByteString. Cancellation defaults to none.
/// </summary>
public interface ICommBlueUpdateWorker
{
    /// <summary>
    /// Liest den Inhalt eines .blue-Updatepakets, welches bis heute unter den Endungen .3cc, .bxf, .rxf, .txf und .tbc bekannt ist.
    /// </summary>
    Task<IReadOnlyList<BlueUpdateFile>> ReadUpdateBundleAsync(ByteString bundleData, CancellationToken cancellationToken = default);
}
