#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
namespace blueControlAPI.TelteTix {
    public interface IOneOfResult
    {
        /// <summary>
        /// Name of the oneof case that is set; Error is read when that case is the error.
        /// </summary>
        string ResultCaseName { get; }
        global::blueControlAPI.TelteTix.Common.ErrorResponse Error { get; }
    }

    /// <summary>
    /// Sync root object
    /// </summary>
    public interface ICommSyncRequest
    {
        uint? Lanbenex { get; set; }
        ulong RequestId { get; set; }
    ICommReadEventsCommand ReadEvents { get; }
        ICommMarkEventsAsPickedUpCommand MarkEventsAsPickedUp { get; }
        /// <summary>
        /// Says which command, ReadEvents or MarkEventsAsPickedUp, the request carries.
        /// </summary>
        global::System.Enum CommandCase { get; }
        /// <summary>
        /// True when the selected command has to run inside a session.
        /// </summary>
        bool NeedsSession { get; }
    }
}

#endregion Designer generated code
