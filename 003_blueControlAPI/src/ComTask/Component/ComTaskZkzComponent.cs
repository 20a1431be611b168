/*
 * Builds a Zkz-typed component whose session support starts disabled, with no session timeout.
 */
namespace blueControlAPI.ComTask.Component;

public class ComTaskZkzComponent(
    long id,
    long lanbeNex,
    int readEventsPollingDelayMilliseconds = ComTaskComponent.DefaultReadEventsPollingDelayMilliseconds) :
    ComTaskComponent(ComTaskComponentType.Zkz, id, lanbeNex, readEventsPollingDelayMilliseconds);
