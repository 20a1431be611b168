/*
 * Builds TAP sync requests. Each method wraps a protobuf SyncRequest carrying one command in a
 * ComTaskSyncRequest. Addressing is done in one of two ways: it is handed to an optional
 * IComTaskConnection through SetSyncRequestConnection, or the method writes the target into both
 * the wrapper's long LanbeNex and the protobuf's uint Lanbenex. The event pick-up builder checks a
 * previous read-events response and acknowledges that response's event type under its pick-up
 * session id. Apart from the logger used for the locker-name size warning, the factory holds no
 * state, so calls can come in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using blueControlAPI.ComTask.Connection;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Tap;
using Google.Protobuf;
using Microsoft.Extensions.Logging;
using MasterData = blueControlAPI.WhComm.Tap.MasterData;
using UpdateAttachedComponentFirmwareCommand =
    blueControlAPI.WhComm.Tap.UpdateAttachedComponentFirmwareCommand;

namespace blueControlAPI.ComTask.Request.Factory;

public partial class ComTaskTapSyncRequestFactory : IComTaskTapSyncRequestFactory, IComTaskSyncRequestFactory
{
    /// <summary>
    /// Used only by the source-generated LogTapLockerNameListTooLong warning.
    /// </summary>
    private readonly ILogger<ComTaskTapSyncRequestFactory> _logger;

    public ComTaskTapSyncRequestFactory(ILogger<ComTaskTapSyncRequestFactory> logger)
    {
        _logger = logger;
    }

    /// <inheritdoc/>
    public ComTaskSyncRequest MakeSetTimeRequest(
        IComTaskConnection? connection = null,
        long? lanbeNex = null
    )
    {
        var request = new ComTaskSyncRequest(new SyncRequest { SetTimeUtc = new SetTimeUtcCommand() });
        // With no connection the request is returned without connection details; lanbeNex is only
        // used through the connection.
        connection?.SetSyncRequestConnection(request, lanbeNex);
        return request;
    }

    /// <inheritdoc/>
    public ComTaskSyncRequest MakeTestComServerRequest(
        IComTaskConnection? connection = null,
        long? lanbeNex = null
    )
    {
        // Same pattern as MakeSetTimeRequest: build the command, then let the optional connection
        // add the target.
        var request = new ComTaskSyncRequest(
            new SyncRequest { TestComServer = new TestComServerCommand() }
        );
        connection?.SetSyncRequestConnection(request, lanbeNex);
        return request;
    }

    /// <inheritdoc/>
    public ComTaskSyncRequest MakeReadComponentInfoRequest(
        IComTaskConnection? connection = null,
        long? lanbeNex = null
    )
    {
        var request = new ComTaskSyncRequest(
            new SyncRequest { ReadComponentInfo = new ReadComponentInfoCommand() }
        );
        connection?.SetSyncRequestConnection(request, lanbeNex);
        return request;
    }

    /// <inheritdoc/>
    public ComTaskSyncRequest MakeReadEventsRequest<TEventType>(TEventType eventType)
        where TEventType : Enum
    {
        // Only TAP event types can be read from a TAP component.
        if (eventType is not TapEventType tapEventType)
        {
            // The check is a type pattern on the boxed enum, so a value of any other enum type is
            // rejected even if its number matches a TapEventType member.
            throw new ArgumentException(
                $"Unexpected event type {eventType} ({typeof(TEventType).Name}) for a TAP read events request.",
                nameof(eventType)
            );
        }

        // No connection or LanbeNex is set here, so the request leaves this method unaddressed.
        return new ComTaskSyncRequest(
            new SyncRequest { ReadEvents = new ReadEventsCommand { Type = tapEventType } }
        );
    }

    /// <inheritdoc/>
    public ComTaskSyncRequest MakeEventPickUpRequest(ICommSyncResponse eventResponse)
    {
        // Check input, get list of types and the pick up session id
        if (
            eventResponse is not SyncResponse
            {
                // The pattern needs a SyncResponse whose Event and EventList are non-null, with at
                // least one entry; any other response type, or an empty list, falls through to the
                // throw.
                Event: { EventList: { Count: > 0 } eventList, PickUpSessionId: var pickUpSessionId }
            }
        )
        {
            throw new ArgumentException(
                "Invalid event response for MakeEventPickUpRequest.",
                nameof(eventResponse)
            );
        }

        // The first event decides the acknowledged type; any event kind other than time, update
        // or TAP events (including an unset oneof) throws.
        TapEventType tapEventType = eventList[0].EventCase switch
        {
            ReadEventsResponse.Types.Event.EventOneofCase.Time => TapEventType.Time,
            ReadEventsResponse.Types.Event.EventOneofCase.Update => TapEventType.Update,
            ReadEventsResponse.Types.Event.EventOneofCase.TapEvents => TapEventType.TapEvents,
            _ => throw new ArgumentException(
                $"Unexpected event type {eventList[0].EventCase} ({eventList[0].EventCase:D}) in response.",
                nameof(eventResponse)
            ),
        };

        // A single MarkEventsAsPickedUp command acknowledges only one type, so mixed lists are
        // refused. For example, [Time, Time] passes and [Time, Update] throws. Because of the
        // Count check, one-entry lists skip the scan.
        if (
            eventList.Count > 1
            && eventList.Any(e => e.EventCase != eventList[0].EventCase)
        )
        {
            throw new ArgumentException(
                $"Invalid event response (contains {eventList[0].EventCase} ({eventList[0].EventCase:D}) and another event-type).",
                nameof(eventResponse)
            );
        }

        // The acknowledgement carries only the session id and the type, not the individual events,
        // so the device is told to mark everything of that type in that session.
        var request = new ComTaskSyncRequest(
            new SyncRequest
            {
                MarkEventsAsPickedUp = new MarkEventsAsPickedUpCommand
                {
                    PickUpSessionId = pickUpSessionId,
                    Type = tapEventType,
                },
            }
        );

        return request;
    }

    /// <inheritdoc/>
    public static ComTaskSyncRequest MakeUpdateFirmwareRequest(byte[] updateData)
    {
        // ByteString.CopyFrom copies the bytes, so changing updateData afterwards does not change
        // the request. No target is set, so the caller must address it.
        var request = new ComTaskSyncRequest(
            new SyncRequest
            {
                UpdateFirmwareCommand = new UpdateFirmwareCommand
                {
                    UpdateFile = ByteString.CopyFrom(updateData),
                },
            }
        );

        return request;
    }

    /// <inheritdoc/>
    public static ComTaskSyncRequest MakeUpdateAttachedComponentFirmwareRequest(
        UpdateAttachedComponentFirmwareCommand.Types.AttachedComponentType attachedComponentType,
        long attachedComponentLanbeNex,
        byte[] updateData,
        IComTaskConnection? connection = null,
        long? tapLanbeNex = null
    )
    {
        // The cast to uint keeps only the low 32 bits in an unchecked context, so 4294967297 would
        // become 1.
        var request = new ComTaskSyncRequest(
            new SyncRequest
            {
                UpdateAttachedComponentFirmwareCommand = new UpdateAttachedComponentFirmwareCommand
                {
                    AttachedComponentType = attachedComponentType,
                    AttachedComponentLanbenex = (uint)attachedComponentLanbeNex,
                    UpdateFile = ByteString.CopyFrom(updateData),
                },
            }
        );

        // tapLanbeNex addresses the TAP that receives the request. The attached component is
        // identified separately inside the command.
        connection?.SetSyncRequestConnection(request, tapLanbeNex);

        return request;
    }

    /// <inheritdoc/>
    public static ComTaskSyncRequest MakeOpenDoorRequest(
        long lanbeNex,
        uint? actorNumber,
        OpenDoorCommand.Types.Mode mode,
        uint actorDynamicTimeSecs = 0
    )
    {
        // The target is written twice: as a truncated uint in the protobuf and as the full long on
        // the wrapper. Both come from the same lanbeNex, so they match for values up to
        // uint.MaxValue.
        var request = new ComTaskSyncRequest(
            new SyncRequest
            {
                OpenDoor = new OpenDoorCommand()
                {
                    // Always provide an actor number, default to 1 to open booth 1 if no number is provided (see @ES-8565)
                    ActorNumber = actorNumber ?? 1,
                    Mode = mode,
                    ActorDynamicTimeSecs = actorDynamicTimeSecs,
                },
                Lanbenex = (uint)lanbeNex,
            }
        )
        {
            // The wrapper keeps the original long, while the protobuf field above holds the cast
            // value.
            LanbeNex = lanbeNex,
        };
        return request;
    }

    /// <inheritdoc/>
    public ComTaskSyncRequest MakeResetRequest(
        IComTaskConnection? connection = null,
        long? lanbeNex = null
    )
    {
        // Follows the same connection-based addressing as the other parameterless commands.
        var request = new ComTaskSyncRequest(new SyncRequest { Reset = new ResetCommand() });
        connection?.SetSyncRequestConnection(request, lanbeNex);
        return request;
    }

    /// <inheritdoc/>
    public ComTaskSyncRequest MakeSessionStartRequest(ushort inactivityTimeoutSeconds, long lanbeNex)
    {
        // Because inactivityTimeoutSeconds is a ushort, the timeout cannot exceed 65535 seconds.
        return new ComTaskSyncRequest(
            new SyncRequest
            {
                SessionStart = new SessionStartCommand
                {
                    TimeoutSeconds = inactivityTimeoutSeconds,
                },
                Lanbenex = (uint)lanbeNex,
            }
        )
        {
            LanbeNex = lanbeNex,
        };
    }

    /// <inheritdoc/>
    public ComTaskSyncRequest MakeSessionStopRequest(long lanbeNex)
    {
        // Addressed like MakeSessionStartRequest: the same lanbeNex goes into the protobuf field
        // and the wrapper.
        return new ComTaskSyncRequest(
            new SyncRequest { SessionEnd = new SessionEndCommand(), Lanbenex = (uint)lanbeNex }
        )
        {
            LanbeNex = lanbeNex,
        };
    }

    /// <inheritdoc/>
    public ComTaskSyncRequest MakeSessionReadIdentmediumDataCommand(
        long? expectedIdentmediumLanbenex,
        long? tapLanbenex = null
    )
    {
        var request = new ComTaskSyncRequest(
            new SyncRequest { SessionReadIdentmediumData = new SessionReadIdentmediumDataCommand() }
        );

        // The expected medium is written only when one is given; otherwise the command's
        // IdentmediumLanbenex field is not assigned.
        if (expectedIdentmediumLanbenex.HasValue)
        {
            request.TapSyncRequest.SessionReadIdentmediumData.IdentmediumLanbenex = (uint)(
                expectedIdentmediumLanbenex.Value
            );
        }

        // Addresses the request directly instead of through a connection. With no tapLanbenex,
        // both target fields are left unassigned.
        if (tapLanbenex.HasValue)
        {
            request.LanbeNex = tapLanbenex.Value;
            request.TapSyncRequest.Lanbenex = (uint)tapLanbenex.Value;
        }

        return request;
    }

    /// <inheritdoc/>
    public ComTaskSyncRequest MakeSessionReadIdentmediumLanbenexRequest(long? tapLanbenex = null)
    {
        var request = new ComTaskSyncRequest(
            new SyncRequest
            {
                SessionReadIdentmediumLanbenex = new SessionReadIdentmediumLanbenexCommand(),
            }
        );

        // Same optional direct addressing as MakeSessionReadIdentmediumDataCommand.
        if (tapLanbenex.HasValue)
        {
            request.LanbeNex = tapLanbenex.Value;
            request.TapSyncRequest.Lanbenex = (uint)tapLanbenex.Value;
        }

        return request;
    }

    /// <inheritdoc/>
    public ComTaskSyncRequest MakeSessionWriteIdentmediumMasterdataCommandRequest(
        long identmediumLanbenex,
        MasterData masterData,
        long? tapLanbenex = null
    )
    {
        // masterData is placed into the command as given, and the identmedium id is cast to uint.
        var request = new ComTaskSyncRequest(
            new SyncRequest
            {
                SessionWriteIdentmediumMasterdata = new SessionWriteIdentmediumMasterdataCommand
                {
                    IdentmediumLanbenex = (uint)identmediumLanbenex,
                    MasterData = masterData,
                },
            }
        );

        // Same optional direct addressing as the other identmedium session requests.
        if (tapLanbenex.HasValue)
        {
            request.LanbeNex = tapLanbenex.Value;
            request.TapSyncRequest.Lanbenex = (uint)tapLanbenex.Value;
        }

        return request;
    }

    /// <inheritdoc/>
    public ComTaskSyncRequest MakeWriteTapLockerNamesRequest(
        IDictionary<uint, string> orderedComponentIdToNameMapping
    )
    {
        var syncRequest = new SyncRequest { WriteTapLockerNames = new WriteTapLockerNamesCommand() };

        // An oversized list only logs a warning and does not throw; Take(2048) below then cuts it.
        // For example, 2050 entries log (2050, 2048) and send the first 2048.
        if (orderedComponentIdToNameMapping.Count > 2048)
        {
            LogTapLockerNameListTooLong(
                orderedComponentIdToNameMapping.Count,
                2048
            );
        }
        // The entries kept are the first 2048 in the enumeration order of the dictionary passed
        // in.
        syncRequest.WriteTapLockerNames.DoorComponentIdToNameMap.AddRange(
            orderedComponentIdToNameMapping
                .Take(2048)
                .Select(
                    it =>
                        new WriteTapLockerNamesCommand.Types.DoorComponentIdToNameMap
                        {
                            DoorComponentId = it.Key,
                            DoorComponentName = it.Value,
                        }
                )
        );

        // The request is returned without a target; addressing is left to the caller.
        return new ComTaskSyncRequest(syncRequest);
    }

    /// <summary>
    /// The LoggerMessage source generator writes the body of this partial method, using the class's
    /// ILogger field.
    /// </summary>
    [LoggerMessage(
        Message = "List of components for WriteTapLockerNamesCommand contains {actualSize} entries, but maximum size is {maximumSize}. The list will be shortened to the first {maximumSize} entries.",
        Level = LogLevel.Warning
    )]
    private partial void LogTapLockerNameListTooLong(int actualSize, int maximumSize);

    /// <inheritdoc/>
    public ComTaskSyncRequest MakeValidateVirtualNetworkResponsesRequest(
        IReadOnlyDictionary<uint, uint> componentIdToComponentLanbenex,
        IReadOnlyDictionary<uint, uint> transactionIdToComponentLanbenex
    )
    {
        // Each dictionary becomes a repeated list of pair messages through the repeated-field
        // collection initializers. An empty dictionary yields an empty list, and no target is set
        // on the request.
        var syncRequest = new ComTaskSyncRequest(
            new SyncRequest
            {
                ValidateVirtualNetworkResponses = new ValidateRVnTransactionsCommand
                {
                    ComponentIdToComponentLanbenexMap =
                    {
                        componentIdToComponentLanbenex.Select(i => new ComponentIdAndLanbenexPair
                        {
                            ComponentId = i.Key,
                            Lanbenex = i.Value,
                        }),
                    },
                    TransactionIdToComponentLanbenexMap =
                    {
                        transactionIdToComponentLanbenex.Select(i => new TransactionIdAndLanbenexPair
                        {
                            TransactionId = i.Key,
                            Lanbenex = i.Value,
                        }),
                    },
                },
            }
        );

        return syncRequest;
    }
}
