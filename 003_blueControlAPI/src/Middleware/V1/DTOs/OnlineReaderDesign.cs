using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="OnlineLeserAufbaueform" />
/// </summary>
public enum OnlineReaderDesign
{
    /// <summary>
    /// Implicit numbering starting at 0.
    /// </summary>
    Reader,

    ReaderWithDisplay,

    ReaderWithPinTerminal,

    ReaderWithTouchTerminal
}
