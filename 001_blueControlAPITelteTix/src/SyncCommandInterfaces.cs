/*
 * Adapts the generated TAP, ZKZ, transponder and firmware-update messages to shared interfaces, so
 * a caller can handle a sync response of either device kind through one contract. Each
 * SyncResponse reports the name of its oneof result case, whether that case is Ok, and whether its
 * error is a no-device-found error. The read-events responses hand out their repeated fields as
 * read-only lists.
 */
using Common = global::blueControlAPI.WhComm.Common;

namespace blueControlAPI.WhComm.Tap {
  public sealed partial class ReadEventsCommand : ICommReadEventsCommand { }
  public sealed partial class MarkEventsAsPickedUpCommand : ICommMarkEventsAsPickedUpCommand { }

  public sealed partial class SyncResponse : ICommSyncResponse {
    /// <summary>
    /// The enum member name of the set case, for example "Ok" when ResultCase is Ok.
    /// </summary>
    public string ResultCaseName => ResultCase.ToString();

    ICommReadEventsResponse ICommSyncResponse.Event => Event;

    IReadEventsNeedsCmacValidationResponse ICommSyncResponse.ReadEventsNeedsCmacValidation => ReadEventsNeedsCmacValidation;

    /// <summary>
    /// Error is null unless the result holds the error case, so the null-conditional makes the
    /// comparison false then. Only an error whose info is NoDeviceFoundError counts as a failed
    /// connection.
    /// </summary>
    public bool IsConnectionFailedResponse => Error?.InfoCase == Common.ErrorResponse.InfoOneofCase.NoDeviceFoundError;

    public bool IsOkResponse => ResultCase == ResultOneofCase.Ok;
  }

  public sealed partial class ReadEventsResponse : ICommReadEventsResponse {
    /// <summary>
    /// IReadOnlyList is covariant, so the list of Event, which implements ICommEvent, serves
    /// directly as a list of ICommEvent.
    /// </summary>
    global::System.Collections.Generic.IReadOnlyList<ICommEvent> ICommReadEventsResponse.EventList => EventList;

    public static partial class Types {
      public sealed partial class Event : ICommEvent { }
    }
  }

  public sealed partial class ReadEventsNeedsCmacValidationResponse : IReadEventsNeedsCmacValidationResponse {
    global::System.Collections.Generic.IReadOnlyList<uint> IReadEventsNeedsCmacValidationResponse.TransactionIdList => TransactionIdList;

    global::System.Collections.Generic.IReadOnlyList<uint> IReadEventsNeedsCmacValidationResponse.ComponentIdList => ComponentIdList;
  }
}

namespace blueControlAPI.WhComm.Zkz {
  public sealed partial class ReadEventsCommand : ICommReadEventsCommand { }
  public sealed partial class MarkEventsAsPickedUpCommand : ICommMarkEventsAsPickedUpCommand { }

  public sealed partial class SyncResponse : ICommSyncResponse {
    public string ResultCaseName => ResultCase.ToString();

    ICommReadEventsResponse ICommSyncResponse.Event => Event;

    /// <summary>
    /// A ZKZ response has no CMAC validation case, so this is always null.
    /// </summary>
    IReadEventsNeedsCmacValidationResponse ICommSyncResponse.ReadEventsNeedsCmacValidation => null;

    /// <summary>
    /// Same rule as the TAP response: only NoDeviceFoundError counts as a failed connection.
    /// </summary>
    public bool IsConnectionFailedResponse => Error?.InfoCase == Common.ErrorResponse.InfoOneofCase.NoDeviceFoundError;

    public bool IsOkResponse => ResultCase == ResultOneofCase.Ok;
  }

  public sealed partial class ReadEventsResponse : ICommReadEventsResponse {
    global::System.Collections.Generic.IReadOnlyList<ICommEvent> ICommReadEventsResponse.EventList => EventList;

    public static partial class Types {
      public sealed partial class Event : ICommEvent { }
    }
  }
}

namespace blueControlAPI.WhComm.Transponder {
  public sealed partial class SyncResponse : IOneOfResult {
    /// <summary>
    /// Transponder and firmware-update results expose only the case name, through IOneOfResult.
    /// </summary>
    public string ResultCaseName => ResultCase.ToString();
  }
}

namespace blueControlAPI.WhComm.Common {
  public sealed partial class UpdateFirmwareResponseOrError : IOneOfResult {
    public string ResultCaseName => ResultCase.ToString();
  }
}
