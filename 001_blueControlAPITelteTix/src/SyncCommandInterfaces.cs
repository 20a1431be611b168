namespace blueControlAPI.WhComm.Tap {
  public sealed partial class ReadEventsCommand : ICommReadEventsCommand { }
  public sealed partial class MarkEventsAsPickedUpCommand : ICommMarkEventsAsPickedUpCommand { }
}

namespace blueControlAPI.WhComm.Zkz {
  public sealed partial class ReadEventsCommand : ICommReadEventsCommand { }
  public sealed partial class MarkEventsAsPickedUpCommand : ICommMarkEventsAsPickedUpCommand { }
}
