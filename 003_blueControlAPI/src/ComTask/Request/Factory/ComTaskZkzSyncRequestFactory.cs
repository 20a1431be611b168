/*
 * Builds the protobuf SyncRequest messages that a ComTask sends to a Zkz, each wrapped in a
 * ComTaskSyncRequest. The time, server-test and identify requests each carry one empty command,
 * and when a connection is passed, that connection attaches itself to the request along with the
 * optional LANBENEX. Reading events takes two steps: a read-events request for one ZkzEventType,
 * then a pick-up request built from the returned SyncResponse, which reuses its pick-up session id
 * and event type. Static helpers build firmware-update, door-open and ensure-component-on-system
 * messages, and the last of these can query door components from the database.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf;
using Google.Protobuf.Collections;
using blueControlAPI.ComTask.Connection;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Zkz;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.ComTask.Request.Factory
{
    /// <summary>
    /// Holds no fields, so each method builds a fresh request from its arguments alone, and for the
    /// ensure command also from the API environment.
    /// </summary>
    public class ComTaskZkzSyncRequestFactory : IComTaskZkzSyncRequestFactory
    {
        /// <inheritdoc/>
        public ComTaskSyncRequest MakeSetTimeRequest(
            IComTaskConnection connection = null,
            long? lanbeNex = null)
        {
            // The command carries no values; setting it on the SyncRequest is what selects the
            // operation.
            ComTaskSyncRequest request = new(new SyncRequest()
            {
                SetTimeUtc = new SetTimeUtcCommand()
            });

            // Without a connection the request is returned unaddressed; lanbeNex is ignored then,
            // and when a connection is given it decides how lanbeNex is applied.
            if (connection != null)
                connection.SetSyncRequestConnection(request, lanbeNex);

            return request;
        }

        /// <inheritdoc/>
        public ComTaskSyncRequest MakeTestComServerRequest(
            IComTaskConnection connection = null,
            long? lanbeNex = null)
        {
            var request = new ComTaskSyncRequest(new SyncRequest
            {
                TestComServer = new TestComServerCommand
                {
                }
            });

            if (connection != null)
                connection.SetSyncRequestConnection(request, lanbeNex);

            return request;
        }

        /// <inheritdoc/>
        public ComTaskSyncRequest MakeReadComponentInfoRequest(
            IComTaskConnection connection = null,
            long? lanbeNex = null)
        {
            // Identify is parameterless too and gets the same optional connection handling as the
            // time and test requests.
            ComTaskSyncRequest request = new(new SyncRequest
            {
                Identify = new IdentifyCommand()
            });

            if (connection != null)
                connection.SetSyncRequestConnection(request, lanbeNex);

            return request;
        }

        /// <inheritdoc/>
        public ComTaskSyncRequest MakeReadEventsRequest<TEventType>(TEventType eventType)
            where TEventType : Enum
        {
            // Only Zkz event types can be read from a Zkz.
            if (eventType is not ZkzEventType zkzEventType)
            {
                // The Enum constraint admits every enum type, so any enum other than ZkzEventType
                // is rejected here at run time.
                throw new ArgumentException(
                    $"Unexpected event type {eventType} ({typeof(TEventType).Name}) for a Zkz read events request.",
                    nameof(eventType));
            }

            // This method has no connection parameter, so SetSyncRequestConnection is never called
            // and the request is returned unaddressed.
            return new ComTaskSyncRequest(new SyncRequest
            {
                ReadEvents = new ReadEventsCommand { Type = zkzEventType }
            });
        }

        /// <inheritdoc/>
        public ComTaskSyncRequest MakeEventPickUpRequest(ICommSyncResponse eventResponse)
        {
            // One property pattern checks that the response is a SyncResponse with a non-null
            // Event holding at least one event, and binds the list and session id. A null
            // response, another ICommSyncResponse type, a missing Event or an empty list all reach
            // the throw.
            if (eventResponse is not SyncResponse
                {
                    Event:
                    {
                        EventList: { Count: > 0 }
                            eventList,
                        PickUpSessionId: var pickupSessionId
                    }
                })
            {
                throw new ArgumentException(
                    $"Invalid event response for {nameof(MakeEventPickUpRequest)}.", nameof(eventResponse));
            }

            // The first event decides which type is acknowledged: Time, Update and ZkzEvents map
            // one to one, and an unset or other case throws, printing its numeric value as well.
            ZkzEventType pickUpEventType = eventList[0].EventCase switch
            {
                ReadEventsResponse.Types.Event.EventOneofCase.Time => ZkzEventType.Time,
                ReadEventsResponse.Types.Event.EventOneofCase.Update => ZkzEventType.Update,
                ReadEventsResponse.Types.Event.EventOneofCase.ZkzEvents => ZkzEventType.ZkzEvents,
                _ => throw new ArgumentException(
                    $"Unexpected event type {eventList[0].EventCase} ({(ushort)eventList[0].EventCase}) in response.",
                    nameof(eventResponse))
            };

            // Make sure that we only have one event-type.
            if (eventList.Count > 1 && eventList.Any(e => e.EventCase != eventList[0].EventCase))
            {
                // For example, a list holding a Time and an Update event throws here, because one
                // pick-up command names only one type. With a single event, Count > 1 skips the
                // Any scan.
                throw new ArgumentException($"Invalid event response (contains {eventList[0].EventCase} " +
                    $@"({(ushort)eventList[0].EventCase}) and another event-type).", nameof(eventResponse));
            }

            // The session id is passed back unchanged, so the acknowledgement refers to the same
            // pick-up session that delivered these events.
            var request = new ComTaskSyncRequest(new SyncRequest()
            {
                MarkEventsAsPickedUp = new MarkEventsAsPickedUpCommand
                {
                    PickUpSessionId = pickupSessionId,
                    Type = pickUpEventType
                }
            });

            // Like the read-events request, this one is returned without a connection attached.
            return request;
        }

        public static ComTaskSyncRequest MakeUpdateFirmwareRequest(uint? ioModuleLanbeNex, byte[] updateData)
        {
            // ByteString.CopyFrom copies the array, so changing updateData after this call does
            // not alter the message.
            UpdateFirmwareCommand updateFirmwareCommand = new UpdateFirmwareCommand()
            {
                UpdateFile = ByteString.CopyFrom(updateData)
            };

            // The module LANBENEX is set only when given, so the field keeps its protobuf default
            // otherwise.
            if (ioModuleLanbeNex.HasValue)
            {
                updateFirmwareCommand.IoModulLanbenex = ioModuleLanbeNex.Value;
            }

            ComTaskSyncRequest request = new(new SyncRequest
            {
                UpdateFirmwareCommand = updateFirmwareCommand
            });

            return request;
        }

        public static ComTaskSyncRequest MakeUpdateAttachedComponentFirmwareRequest(
            TuerkomponenteDTO.Bauformen attachedComponentBauform,
            uint? ioModuleLanbeNex,
            uint attachedComponentLanbeNex,
            byte[] updateData)
        {
            // Only two Bauformen are mapped: Onlineleser to OnlineLeser and TouchTerminal to
            // PinTastatur. Every other value throws ArgumentOutOfRangeException before the update
            // bytes are copied.
            UpdateAttachedComponentFirmwareCommand.Types.AttachedComponentType type = attachedComponentBauform switch
            {
                TuerkomponenteDTO.Bauformen.Onlineleser =>
                    UpdateAttachedComponentFirmwareCommand.Types.AttachedComponentType.OnlineLeser,
                TuerkomponenteDTO.Bauformen.TouchTerminal =>
                    UpdateAttachedComponentFirmwareCommand.Types.AttachedComponentType.PinTastatur,
                _ => throw new ArgumentOutOfRangeException(nameof(attachedComponentBauform), attachedComponentBauform,
                    $@"Invalid Bauform {attachedComponentBauform}")
            };

            UpdateAttachedComponentFirmwareCommand updateAttachedComponentFirmwareCommand = new()
            {
                AttachedComponentType = type,
                AttachedComponentLanbenex = attachedComponentLanbeNex,
                UpdateFile = ByteString.CopyFrom(updateData)
            };

            // As in the plain firmware update, the IO module LANBENEX is assigned only when given
            // and otherwise keeps its protobuf default.
            if (ioModuleLanbeNex is not null)
                updateAttachedComponentFirmwareCommand.IoModulLanbenex = ioModuleLanbeNex.Value;

            ComTaskSyncRequest request =
                new(new SyncRequest { UpdateAttachedComponentFirmwareCommand = updateAttachedComponentFirmwareCommand });

            return request;
        }

        /// <summary>
        /// For example, MakeOpenDoorRequest(3, null, mode) yields DoorNumber 3, ActorNumber 1 (the
        /// fallback for a null actor) and ActorDynamicTimeSecs 0.
        /// </summary>
        public static ComTaskSyncRequest MakeOpenDoorRequest(uint doorNumber, uint? actorNumber,
            OpenDoorCommand.Types.Mode mode, uint actorDynamicTimeSecs = 0)
        {
            var request = new ComTaskSyncRequest(new SyncRequest
            {
                OpenDoor = new OpenDoorCommand
                {
                    ActorNumber = actorNumber ?? 1,
                    DoorNumber = doorNumber,
                    Mode = mode,
                    ActorDynamicTimeSecs = actorDynamicTimeSecs
                }
            });

            return request;
        }

        /// <inheritdoc/>
        public ComTaskSyncRequest MakeResetRequest(IComTaskConnection connection = null, long? lanbeNex = null)
        {
            return null;
        }

        /// <summary>
        /// Creates and returns an <see cref="EnsureComponentIsOnSystemCommand"/> message that identifies the system
        /// on which the component is located, along with additional component information.
        /// </summary>
        /// <param name="apiEnvironment">The API environment used to retrieve the current system.</param>
        /// <param name="zkzId">The ID of the access control system (zkz).</param>
        /// <param name="withLanbenexInformation">Specifies whether LANBENEX information should be echoed by the Controller.</param>
        /// <param name="zkzModul1LanbeNex">The LANBENEX of the first ZKZ module connected to the system, if available.</param>
        /// <param name="zkzModul2LanbeNex">The LANBENEX of the second ZKZ module connected to the system, if available.</param>
        /// <param name="zkzModul3LanbeNex">The LANBENEX of the third ZKZ module connected to the system, if available.</param>
        /// <returns>
        /// A task that represents the asynchronous operation. The task result contains an <see cref="EnsureComponentIsOnSystemCommand"/>
        /// with the specified identifiers.
        /// </returns>
        public static async Task<EnsureComponentIsOnSystemCommand> MakeEnsureComponentIsOnSystemCommandAsync(
            IApiEnvironment apiEnvironment,
            long zkzId,
            bool withLanbenexInformation = false,
            uint? zkzModul1LanbeNex = null,
            uint? zkzModul2LanbeNex = null,
            uint? zkzModul3LanbeNex = null)
        {
            // GetAnlage is called on every path, so SystemNumber is always set, whatever
            // withLanbenexInformation is.
            var request = new EnsureComponentIsOnSystemCommand
            {
                SystemNumber = apiEnvironment.GetAnlage().Anlagennummer
            };

            // When this is false, the database is not queried and LanbenexInformation stays unset.
            if (withLanbenexInformation)
            {
                ITuerkomponentenManager tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
                // Only components with a module address are fetched, each projected to its address
                // and LANBENEX. ToListAsync runs the query, so the loop below works on an
                // in-memory list.
                var modulAdresseToLanbenexList = await tuerkomponentenManager.GetTuerkomponentenForZkzQueryable(zkzId)
                    .Where(tk => tk.ZkzModulAdresse != null)
                    .Select(tk => new { ModulAdresse = tk.ZkzModulAdresse!.Value, tk.LanbeNex })
                    .ToListAsync();

                // Eight reader slots, indexed by module address minus one, and slots with no
                // component stay 0. For example, a component at address 3 with LanbeNex 500 gives
                // [0,0,500,0,0,0,0,0].
                uint[] readerWHUIds = new uint[8];
                foreach (var tuerkomponenteIdentifier in modulAdresseToLanbenexList)
                {
                    // Addresses are taken as 1-based. An address of 0 or above 8 throws
                    // IndexOutOfRangeException, and two components with the same address leave the
                    // later one in the slot. LanbeNex is cast to uint without a range check.
                    readerWHUIds[tuerkomponenteIdentifier.ModulAdresse - 1] = (uint)tuerkomponenteIdentifier.LanbeNex;
                }

                request.LanbenexInformation = new EnsureComponentIsOnSystemCommand.Types.LanbenexInformation();
                // The three IO module entries are always added in the order 1, 2, 3, with an
                // absent value written as 0, so the position of each entry identifies its module.
                request.LanbenexInformation.IoModuleWhuids.Add(zkzModul1LanbeNex ?? 0);
                request.LanbenexInformation.IoModuleWhuids.Add(zkzModul2LanbeNex ?? 0);
                request.LanbenexInformation.IoModuleWhuids.Add(zkzModul3LanbeNex ?? 0);
                request.LanbenexInformation.ReaderWhuids.Add(readerWHUIds);
                // The pin-terminal list is eight zeros and is not filled from the query above.
                request.LanbenexInformation.PinTerminalWhuids.Add(new uint[8]);
            }

            // When withLanbenexInformation is false, the returned command carries only
            // SystemNumber.
            return request;
        }
    }
}
