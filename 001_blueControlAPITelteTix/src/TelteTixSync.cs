#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
namespace blueControlAPI.WhComm {
    public interface IOneOfResult
    {
        /// <summary>
        /// Name of the oneof case that is set; Error is read when that case is the error.
        /// </summary>
        string ResultCaseName { get; }
        global::blueControlAPI.WhComm.Common.ErrorResponse Error { get; }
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

    /// <summary>
    /// Sync response object
    /// </summary>
    public interface ICommSyncResponse : IOneOfResult
    {
        bool HasLanbenex { get; }
        uint Lanbenex { get; set; }
        ulong RequestId { get; }
        /// <summary>
        /// Events read from the component; null when the response carries none.
        /// </summary>
        ICommReadEventsResponse Event { get; }
        /// <summary>
        /// Events held until their CMAC is validated; null when the response carries none.
        /// </summary>
        IReadEventsNeedsCmacValidationResponse ReadEventsNeedsCmacValidation { get; }
        global::blueControlAPI.WhComm.Common.FirmwareUpdateProgress FirmwareUpdateProgress { get; }
        /// <summary>
        /// True when the response carries the Ok case.
        /// </summary>
        bool IsOkResponse { get; }
        /// <summary>
        /// True when the component could not be reached (no device found on its connection).
        /// </summary>
        bool IsConnectionFailedResponse { get; }
    }

    /// <summary>
    /// Read events command of a sync request
    /// </summary>
    public interface ICommReadEventsCommand
    {
    }

    /// <summary>
    /// Mark events as picked up command of a sync request
    /// </summary>
    public interface ICommMarkEventsAsPickedUpCommand
    {
    }
}

#endregion Designer generated code
