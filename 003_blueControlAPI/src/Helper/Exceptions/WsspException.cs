/*
 * Exception carrying a list of WSSPErrorDetails; its Message adds one line per entry after the
 * base message.
 */
using System.Text;
using blueControlAPI.WhComm.Common;

namespace blueControlAPI.Helper.Exceptions;

public class WsspException(string message, IReadOnlyList<WSSPErrorDetails> wsspErrorList)
    : Exception(message)
{
    public IReadOnlyList<WSSPErrorDetails> WsspErrorList { get; } = wsspErrorList;

    public override string Message
    {
        get
        {
            StringBuilder text = new();
            text.Append(base.Message + "\r\n");
            foreach (WSSPErrorDetails wsspError in WsspErrorList)
            {
                // Prints the status code as 8 lowercase hex digits, so 255 gives "Code:
                // 0x000000ff: …". The first entry follows a blank line, and an empty list leaves
                // the base message with a trailing CRLF.
                text.Append($"\r\nCode: 0x{wsspError.WsspStatusCode:x8}: {wsspError.WsspStatusText}");
            }

            return text.ToString();
        }
    }
}
