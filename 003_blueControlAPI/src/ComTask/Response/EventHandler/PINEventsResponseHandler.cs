/*
 * Turns PIN-related events read from TAP door components and ZKZ devices into updates to an
 * identification medium's stored PIN state and into alarms. The constructor builds a fixed list of
 * handlers from the factory. Each handler pairs a predicate on the event with an async action.
 * HandleEvent picks the one handler that claims a response and casts the response to the TAP or
 * ZKZ shape that handler expects. The actions call either the locking-media manager (set PIN,
 * reset or increase attempts, lock) or the alarm manager.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using static blueControlAPI.WhComm.Events.TapEvents.Types;

namespace blueControlAPI.ComTask.Response.EventHandler;

/// <summary>
/// <para>This class is responsible for handling read events responses that have to do with pin events like changing pin, resetting attempts, blocking and so on.<br/>
/// The implementation follow the SRP because all the pin related event handling is done in this class.</para>
/// </summary>
// ReSharper disable once UnusedType.Global
internal class PINEventsResponseHandler : IComTaskEventHandler
{
    private readonly ILogger<PINEventsResponseHandler> _logger;
    /// <summary>
    /// Builds the handler list in RegisterHandlers, so it must be assigned before that call.
    /// </summary>
    private readonly EventHandlerFactory _handlerFactory;

    /// <summary>
    /// Read only inside the handler lambdas, when an event is handled rather than at registration.
    /// </summary>
    private readonly ISchliessmedienManager _schliessmedienManager;
    private readonly IAlarmeManager _alarmeManager;
    
    public PINEventsResponseHandler(
        EventHandlerFactory handlerFactory,
        ISchliessmedienManager schliessmedienManager,
        IAlarmeManager alarmeManager, 
        ILogger<PINEventsResponseHandler> logger)
    {
        _handlerFactory = handlerFactory ?? throw new ArgumentNullException(nameof(handlerFactory));
        _schliessmedienManager = schliessmedienManager ?? throw new ArgumentNullException(nameof(schliessmedienManager));
        _alarmeManager = alarmeManager ?? throw new ArgumentNullException(nameof(alarmeManager));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        
        // Must run last: RegisterHandlers calls _handlerFactory directly, so that field has to be
        // set already.
        Handlers = RegisterHandlers();
    }

    public async Task HandleEvent(WhComm.ICommReadEventsResponse responseEvent, long? tuerkomponenteId, long? zkzId, IApiEnvironment apiEnvironment)
    {
        // SingleOrDefault throws if two registered handlers claim the same response, so the
        // predicates must not overlap for one response.
        var handler = Handlers.SingleOrDefault(h => h.HasAuthority(responseEvent));

        // A response that no PIN handler claims is ignored without logging.
        if (handler is null) return;
        
        switch (handler)
        {
            case EventHandlerFactory.ITapEventHandler tapEventHandler:
            {
                // TAP handlers need the door component ID; a null here throws instead of handling
                // the event without a component.
                var dcId = tuerkomponenteId ?? throw new InvalidOperationException("Door component ID must be provided for TAP event handling.");
                // The cast assumes a handler that matched a TAP event got a TAP response; any
                // other response type throws InvalidCastException.
                await tapEventHandler.HandleResponseAsync((WhComm.Tap.ReadEventsResponse)responseEvent, dcId, apiEnvironment);
                break;
            }
            case EventHandlerFactory.IZkzEventHandler zkzEventHandler:
            {
                var zkzDeviceId = zkzId ?? throw new InvalidOperationException("ZKZ ID must be provided for ZKZ event handling.");
                await zkzEventHandler.HandleResponseAsync((WhComm.Zkz.ReadEventsResponse)responseEvent, zkzDeviceId, apiEnvironment);
                break;
            }
            default:
                // A handler that implements neither the TAP nor the ZKZ interface is logged and
                // skipped, so the event is dropped without throwing.
                _logger.LogError("Event handler '{handler}' not properly wired up.", handler.GetType().Name);
                break;
        }
    }
    
    /// <summary>
    /// Filled once per instance and never changed; the order of entries does not matter because
    /// SingleOrDefault requires a unique match.
    /// </summary>
    private IReadOnlyList<EventHandlerFactory.IEventHandler> Handlers { get; init; }

    /// <summary>
    /// Each event type is registered twice, once for TAP and once for ZKZ, because the two sources
    /// use separate status enums. From how the lambdas use their arguments, the parameters are
    /// (time, event, door component, identification medium, unused).
    /// </summary>
    private List<EventHandlerFactory.IEventHandler> RegisterHandlers() =>
        // ReSharper disable ConvertToLambdaExpression
        [
            _handlerFactory.CreateTapEventInformationHandler(
                e => e.Status == EventInformation.Types.Status.InfoNewPinCode,
                async (_, e, _, identMedium, _) =>
                {
                    // The device sends a new PIN as hash data rather than plain digits; the PIN
                    // hash, silent-alarm hash and salt are stored together as byte arrays.
                    var data = e.InfoNewPinCodeData.PinCodeHashData;
                    await _schliessmedienManager.SetNewPinAsync(identMedium, data.Hash.ToByteArray(), data.SilentAlarmHash.ToByteArray(), data.Salt.ToByteArray());
                }),
            _handlerFactory.CreateZkzEventInformationHandler(
                e => e.Status == global::blueControlAPI.WhComm.Events.ZkzEvents.Types.EventInformation.Types.Status.InfoNewPinCode,
                async (_, e, _, identMedium, _) =>
                {
                    var data = e.InfoNewPinCodeData.PinCodeHashData;
                    await _schliessmedienManager.SetNewPinAsync(identMedium, data.Hash.ToByteArray(), data.SilentAlarmHash.ToByteArray(), data.Salt.ToByteArray());
                }),
            _handlerFactory.CreateTapEventInformationHandler(
                e => e.Status == EventInformation.Types.Status.InfoPinCodeRetryCounterReset,
                async (_, _, _, identMedium, _) =>
                {
                    // Only the retry counter is reset here; the PIN itself is not changed.
                    await _schliessmedienManager.ResetPinAttemptsAsync(identMedium);
                }),
            _handlerFactory.CreateZkzEventInformationHandler(
                e => e.Status == global::blueControlAPI.WhComm.Events.ZkzEvents.Types.EventInformation.Types.Status.InfoPinCodeRetryCounterReset,
                async (_, _, _, identMedium, _) =>
                {
                    await _schliessmedienManager.ResetPinAttemptsAsync(identMedium);
                }),
            _handlerFactory.CreateTapEventInformationHandler(
                e => e.Status == EventInformation.Types.Status.InfoSilentAlarm,
                async (time, _, dc, identMedium, _) =>
                {
                    // The alarm carries the door component ID, the medium ID and the time from the
                    // event.
                    await _alarmeManager.AlarmEventAsync(global::blueControlAPI.Helper.GlobalEnums.Alarmtypen.StillerAlarm, dc.Id, identMedium.Id, null, string.Empty, time);
                }),
            _handlerFactory.CreateZkzEventInformationHandler(
                e => e.Status == global::blueControlAPI.WhComm.Events.ZkzEvents.Types.EventInformation.Types.Status.InfoSilentAlarm,
                async (time, _, dc, identMedium, _) =>
                {
                    await _alarmeManager.AlarmEventAsync(global::blueControlAPI.Helper.GlobalEnums.Alarmtypen.StillerAlarm, dc.Id, identMedium.Id, null, string.Empty, time);
                }),
            _handlerFactory.CreateEventErrorHandler(
                e => e.Status == EventError.Types.Status.ErrorPinCode,
                async (time, e, dc, identMedium, _) =>
                {
                    // Other sub-statuses of ErrorPinCode are ignored. PinCodeWrong counts one
                    // failed attempt; PinCodeRetry means the limit was reached.
                    if (e.SubStatus is EventError.Types.SubStatus.PinCodeWrong or EventError.Types.SubStatus.PinCodeRetry)
                    {
                        if (e.SubStatus == EventError.Types.SubStatus.PinCodeWrong)
                            await _schliessmedienManager.IncreasePinCodeAttemptCounterAsync(identMedium);

                        // Pin wrong, lock pin code
                        if (e.SubStatus == EventError.Types.SubStatus.PinCodeRetry)
                        {
                            // The lock is stored before the alarm is raised, so the medium is
                            // locked even if raising the alarm fails.
                            await _schliessmedienManager.LockPinCodeAsync(identMedium);
                            await _alarmeManager.AlarmEventAsync(global::blueControlAPI.Helper.GlobalEnums.Alarmtypen.AlarmPinCodeMaximumAttemptsExceeded, dc.Id, identMedium.Id, null, string.Empty, time);
                        }
                    }
                }),
            _handlerFactory.CreateAccessBlockedHandler(
                e => e.LockedInvalidPinCode1Time,
                async (_, _, _, identMedium, _) =>
                {
                    // A single invalid PIN only increases the counter, without locking or raising
                    // an alarm.
                    await _schliessmedienManager.IncreasePinCodeAttemptCounterAsync(identMedium);
                }),
            _handlerFactory.CreateAccessBlockedHandler(
                e => e.LockedInvalidPinCode3Times,
                async (time, _, dc, identMedium, _) =>
                {
                    // Three invalid PINs are handled like the PinCodeRetry case above: lock, then
                    // raise the maximum-attempts alarm.
                    await _schliessmedienManager.LockPinCodeAsync(identMedium);
                    await _alarmeManager.AlarmEventAsync(global::blueControlAPI.Helper.GlobalEnums.Alarmtypen.AlarmPinCodeMaximumAttemptsExceeded, dc.Id, identMedium.Id, null, string.Empty, time);
                })
        ];
    // ReSharper restore ConvertToLambdaExpression
}
