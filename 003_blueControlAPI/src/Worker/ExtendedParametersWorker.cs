/*
 * Reads and writes expert-mode parameters of a door component, of the touch terminal linked to it,
 * and of a Zkz, by sending sync requests over the device access that IComTaskCoordinator passes to
 * a callback. A door component with a Zkz is reached through that Zkz: the request is routed to
 * the Zkz's LanbeNex and the door is picked by ZkzModulAdresse. A component without a Zkz is
 * reached directly over Tap access, but only if it is an active, online, non-depot Aufbuchleser;
 * any other component raises WrongMethodCall. Reads turn the raw responses into ComponentStateDto
 * through WhCommExpertenModusConverter. A door-component write sends the touch-terminal update
 * before the component update, then stores a TuerkomponentenAktion holding the changes as UTF-8
 * text, while the Zkz overloads touch only the Zkz itself and record no action.
 */
using blueControlAPI.ComTask.Converter;
using blueControlAPI.ComTask.Helper;
using blueControlAPI.ComTask.Request;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO.Expert;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;
using static blueControlAPI.Datamodell.DTO.TuerkomponentenAktionDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.Grpc;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using blueControlAPI.WhComm.Expert;
using blueControlAPI.WhComm.Tap;
using blueControlAPI.WhComm.Zkz;
using System.Buffers;
using System.Text;
using Zkz = blueControlAPI.Datamodell.DbModell.Zkz;

namespace blueControlAPI.Worker
{
    /// <summary>
    /// Holds no per-call state: the two fields are set only in the constructor, and each method
    /// opens device access through the coordinator and does its device work inside the callback it
    /// passes.
    /// </summary>
    internal sealed class ExtendedParametersWorker : IExtendedParametersWorker
    {
        /// <summary>
        /// Supplies the database context for loading navigation references, the service resolver
        /// for the action manager and the clock, and the current user principal.
        /// </summary>
        private IApiEnvironment ApiEnvironment;
        /// <summary>
        /// Grants transparent access to a Zkz or Tap device by id and runs the given callback with
        /// that access and the given state.
        /// </summary>
        private IComTaskCoordinator ComTaskCoordinator;

        public ExtendedParametersWorker(IApiEnvironment apiEnvironment, IComTaskCoordinator comTaskCoordinator)
        {
            ApiEnvironment = apiEnvironment;
            ComTaskCoordinator = comTaskCoordinator;
        }

        /// <summary>
        /// Returns the component's parameters and, if a touch terminal is linked, the terminal's
        /// parameters. The second item is null when there is no terminal, and both queries run over
        /// one device access with the component first.
        /// </summary>
        public async Task<(ComponentStateDto? ComponentState, ComponentStateDto? TouchTerminalState)> GetExtendedParametersAsync(Tuerkomponente doorComponent)
        {
            // Both references are loaded before branching, so an unloaded reference is not
            // mistaken for a missing one: Zkz decides the route, and TouchTerminal decides inside
            // the callbacks whether a second query is sent.
            await ApiEnvironment.DbContext.EnsureReferenceLoadedAsync(doorComponent, dc => dc.Zkz);

            await ApiEnvironment.DbContext.EnsureReferenceLoadedAsync(doorComponent, dc => dc.TouchTerminal);

            // Assigned by whichever of the two access branches runs; the third branch throws, so
            // the final return only sees assigned values.
            GetExpertModeParametersResponse componentParametersResponse;
            GetExpertModeParametersResponse? touchTerminalParametersResponse;

            // A non-null Zkz selects the Zkz route; otherwise the component must qualify as a
            // stand-alone reader.
            Zkz? zkz = doorComponent.Zkz;

            if (zkz != null)
            {
                (componentParametersResponse, touchTerminalParametersResponse) = await ComTaskCoordinator.UseTransparentZkzAccessAsync<(Zkz, Tuerkomponente), (GetExpertModeParametersResponse ComponentParameters, GetExpertModeParametersResponse? TouchTerminalParameters)>(zkz.Id,
                        (zkz, doorComponent),
                        async (access, t) =>
                        {
                            // The names shadow the outer ones, so the callback works only on its
                            // state argument. ZkzModulAdresse must have a value on this route:
                            // .Value on a null nullable throws InvalidOperationException before
                            // any request is sent.
                            var (zkz, doorComponent) = t;
                            // Abfrage der Parameter
                            var request = new ComTaskSyncRequest(new WhComm.Zkz.SyncRequest
                                                                 {
                                                                     GetExpertModeOnlineleserParameters = new()
                                                                     {
                                                                         DoorNumber = (uint)doorComponent.ZkzModulAdresse!.Value,
                                                                         Lanbenex = (uint)doorComponent.LanbeNex
                                                                     }
                                                                 });
                            // Requests to a reader behind a controller are routed by the
                            // controller's LanbeNex. The reader and touch terminal are identified
                            // inside the request by DoorNumber and their own Lanbenex.
                            access.Connection.SetSyncRequestConnection(request, zkz.LanbeNex);
                            // Both the online-reader query and the Tt35 query below expect the
                            // GetExpertModeParameters result case, so both responses share one
                            // type and go through the same converter.
                            var response = (await access.SendZkzRequestAsync(request, CancellationToken.None)).AssertExpectedResultCase(r => r.GetExpertModeParameters);

                            // Parameter für Touch-Terminal abfrage falls vorhanden
                            GetExpertModeParametersResponse? resonsetouchTerminal = null;

                            // The terminal query is sent only after the reader's response has
                            // arrived, on the same access; with no linked terminal the second
                            // tuple item stays null.
                            if (doorComponent.TouchTerminal != null)
                            {
                                // Reuses the request variable with the same DoorNumber as the
                                // reader query; only the Lanbenex in the body changes to the
                                // terminal's own.
                                request = new ComTaskSyncRequest(new WhComm.Zkz.SyncRequest
                                                                 {
                                                                     GetExpertModeTt35Parameters = new()
                                                                     {
                                                                         DoorNumber = (uint)doorComponent.ZkzModulAdresse!.Value,
                                                                         Lanbenex = doorComponent.TouchTerminal.LanbeNex
                                                                     }
                                                                 });
                                access.Connection.SetSyncRequestConnection(request, zkz.LanbeNex);

                                resonsetouchTerminal = (await access.SendZkzRequestAsync(request, CancellationToken.None)).AssertExpectedResultCase(r => r.GetExpertModeParameters);
                            }

                            return (response, resonsetouchTerminal);
                        });
            }
            else if (doorComponent != null && doorComponent.OnlineKomponente && doorComponent.Bauform == Bauformen.Aufbuchleser && (doorComponent.Aktiv ?? false) && !doorComponent.Depot)
            {
                (componentParametersResponse, touchTerminalParametersResponse) =
                        await ComTaskCoordinator.UseTransparentTapAccessAsync<Tuerkomponente, (GetExpertModeParametersResponse ComponentParameters, GetExpertModeParametersResponse? TouchTerminalParameters)>(
                            doorComponent.Id,
                            doorComponent,
                            async (access, doorComponent) =>
                            {
                                // Abfrage der Parameter
                                var request = new ComTaskSyncRequest(new WhComm.Tap.SyncRequest
                                                                     {
                                                                         GetExpertModeParameters = new()
                                                                     });
                                // A stand-alone reader is its own endpoint, so its LanbeNex is the
                                // routing target. Its touch terminal is addressed only by the
                                // Lanbenex in the request body, with no DoorNumber.
                                access.Connection.SetSyncRequestConnection(request, doorComponent.LanbeNex);
                                // The Tap request carries no DoorNumber or Lanbenex; the reader
                                // answers for itself.
                                var response = (await access.SendTapRequestAsync(request, CancellationToken.None)).AssertExpectedResultCase(r => r.GetExpertModeParameters);

                                // Parameter für Touch-Terminal abfrage falls vorhanden
                                GetExpertModeParametersResponse? resonsetouchTerminal = null;

                                // Same rule as on the Zkz route: the terminal is queried second,
                                // and only when one is linked.
                                if (doorComponent.TouchTerminal != null)
                                {
                                    request = new ComTaskSyncRequest(new WhComm.Tap.SyncRequest
                                                                     {
                                                                         GetExpertModeTt35Parameters = new()
                                                                         {
                                                                             Lanbenex = doorComponent.TouchTerminal.LanbeNex
                                                                         }
                                                                     });
                                    // Still routed to the reader's LanbeNex. The touch terminal is
                                    // reached through the reader, not directly.
                                    access.Connection.SetSyncRequestConnection(request, doorComponent.LanbeNex);

                                    resonsetouchTerminal = (await access.SendTapRequestAsync(request, CancellationToken.None)).AssertExpectedResultCase(r => r.GetExpertModeParameters);
                                }

                                return (response, resonsetouchTerminal);
                            });
            }
            else
            {
                // Reached for a component without a Zkz that is not an online Aufbuchleser, is
                // inactive (an Aktiv of null counts as inactive) or is in the depot. No request is
                // sent.
                throw new WrongMethodCall();
            }

            // The touch-terminal response is null when nothing was queried and is handed to the
            // converter as is, which is why the second result item is nullable.
            return (WhCommExpertenModusConverter.MapToComponentStateDto(componentParametersResponse), WhCommExpertenModusConverter.MapToComponentStateDto(touchTerminalParametersResponse));
        }

        /// <summary>
        /// Either list may be null or empty, but at least one must hold entries. Terminal entries
        /// also need a linked terminal. After the device writes succeed, the change is recorded as
        /// a TuerkomponentenAktion.
        /// </summary>
        public async Task SetExtendedParametersAsync(Tuerkomponente doorComponent, List<ParameterUpdateDto>? componentParameters, List<ParameterUpdateDto>? touchTerminalParameters)
        {
            await ApiEnvironment.DbContext.EnsureReferenceLoadedAsync(doorComponent, dc => dc.Zkz);

            await ApiEnvironment.DbContext.EnsureReferenceLoadedAsync(doorComponent, dc => dc.TouchTerminal);


            // Terminal entries require a linked terminal; otherwise the component list must have
            // entries. Touch null and component [a]: null?.Count > 0 is false, !(1 > 0) is false,
            // so the call passes. Touch [] and component null: !(null > 0) is true, so it throws.
            // Touch [x] with a terminal and component null passes and sends only a terminal
            // update.
            if (touchTerminalParameters?.Count > 0
                    ? doorComponent.TouchTerminal == null // Parameter vom Touch-Terminal angegeben aber nicht vorhanden
                    : !(componentParameters?.Count > 0)) // Keine Parameter für eine der Komponenten engegeben
                throw new WrongMethodCall();


            // Same route choice as in the read method.
            Zkz? zkz = doorComponent.Zkz;

            if (zkz != null)
            {
                // The callback's string result only satisfies the generic signature and is
                // discarded.
                await ComTaskCoordinator.UseTransparentZkzAccessAsync<(Zkz, Tuerkomponente, List<ParameterUpdateDto>?, List<ParameterUpdateDto>?), string>(
                        zkz.Id,
                        (zkz, doorComponent, componentParameters, touchTerminalParameters),
                        async (access, t) =>
                        {
                            var (zkz, doorComponent, componentParameters, touchTerminalParameters) = t;

                            // The terminal update is sent and answered before the component update
                            // is built, so the component request always follows the terminal one
                            // on this access.
                            if (touchTerminalParameters != null && touchTerminalParameters.Count > 0)
                            {
                                var touchTerminal = doorComponent.TouchTerminal;
                                if (touchTerminal != null)
                                {
                                    // Params is filled through a collection initializer from the
                                    // updates passed through ValueView with MapToParameterUpdate.
                                    var touchTerminalRequest = new ComTaskSyncRequest(new WhComm.Zkz.SyncRequest()
                                    {
                                        UpdateExpertModeTt35Parameters = new()
                                        {
                                            DoorNumber = (uint)doorComponent.ZkzModulAdresse!.Value,
                                            Lanbenex = touchTerminal.LanbeNex,
                                            Params =
                                            {
                                                touchTerminalParameters.ValueView(WhCommExpertenModusConverter.MapToParameterUpdate)
                                            }
                                        },
                                    });
                                    // As with reads, the request goes to the Zkz's LanbeNex and
                                    // the terminal is selected by DoorNumber and its Lanbenex in
                                    // the body. Only the Ok result case is expected.
                                    access.Connection.SetSyncRequestConnection(touchTerminalRequest, zkz.LanbeNex);
                                    (await access.SendZkzRequestAsync(touchTerminalRequest, CancellationToken.None)).AssertExpectedResultCase(r => r.Ok);
                                }
                            }

                            // Checked independently of the terminal branch, so with both lists
                            // filled two requests are sent over one access.
                            if (componentParameters != null && componentParameters.Count > 0)
                            {
                                var componentRequest = new ComTaskSyncRequest(new WhComm.Zkz.SyncRequest()
                                {
                                    UpdateExpertModeOnlineleserParameters = new()
                                    {
                                        DoorNumber = (uint)doorComponent.ZkzModulAdresse!.Value,
                                        Lanbenex = (uint)doorComponent.LanbeNex,
                                        Params =
                                        {
                                            componentParameters.ValueView(WhCommExpertenModusConverter.MapToParameterUpdate)
                                        }
                                    }
                                });
                                access.Connection.SetSyncRequestConnection(componentRequest, zkz.LanbeNex);
                                (await access.SendZkzRequestAsync(componentRequest, CancellationToken.None)).AssertExpectedResultCase(r => r.Ok);
                            }

                            return string.Empty;
                        });
            }
            else if (doorComponent != null && doorComponent.OnlineKomponente && doorComponent.Bauform == Bauformen.Aufbuchleser && (doorComponent.Aktiv ?? false) && !doorComponent.Depot)
            {
                // Same write sequence over Tap access, reached only for a component that passed
                // the stand-alone reader test.
                await ComTaskCoordinator.UseTransparentTapAccessAsync<(Tuerkomponente, List<ParameterUpdateDto>?, List<ParameterUpdateDto>?), string>(
                        doorComponent.Id,
                        (doorComponent, componentParameters, touchTerminalParameters),
                        async (access, t) =>
                        {
                            var (doorComponent, componentParameters, touchTerminalParameters) = t;

                            if (touchTerminalParameters != null && touchTerminalParameters.Count > 0)
                            {
                                var touchTerminal = doorComponent.TouchTerminal;
                                if (touchTerminal != null)
                                {
                                    // No DoorNumber on the Tap route: the terminal is addressed
                                    // only by its Lanbenex, and the request is routed to the
                                    // reader's LanbeNex.
                                    var touchTerminalRequest = new ComTaskSyncRequest(new WhComm.Tap.SyncRequest()
                                    {
                                        UpdateExpertModeTt35Parameters = new()
                                        {
                                            Lanbenex = touchTerminal.LanbeNex,
                                            Params =
                                            {
                                                touchTerminalParameters.ValueView(WhCommExpertenModusConverter.MapToParameterUpdate)
                                            }
                                        },
                                    });
                                    access.Connection.SetSyncRequestConnection(touchTerminalRequest, doorComponent.LanbeNex);
                                    (await access.SendTapRequestAsync(touchTerminalRequest, CancellationToken.None)).AssertExpectedResultCase(r => r.Ok);
                                }
                            }

                            if (componentParameters != null && componentParameters.Count > 0)
                            {
                                // Unlike the Zkz route, the reader's own update carries neither
                                // DoorNumber nor Lanbenex, because the routing target is the
                                // reader itself.
                                var componentRequest = new ComTaskSyncRequest(new WhComm.Tap.SyncRequest()
                                {
                                    UpdateExpertModeParameters = new()
                                    {
                                        Params =
                                        {
                                            componentParameters.ValueView(WhCommExpertenModusConverter.MapToParameterUpdate)
                                        }
                                    }
                                });
                                access.Connection.SetSyncRequestConnection(componentRequest, doorComponent.LanbeNex);
                                (await access.SendTapRequestAsync(componentRequest, CancellationToken.None)).AssertExpectedResultCase(r => r.Ok);
                            }

                            return string.Empty;
                        });
            }
            else
            {
                // Same rejection as in the read method: no request is sent and no action is
                // recorded.
                throw new WrongMethodCall();
            }

            // Runs only after the device access finished without throwing. Component entries come
            // first, then terminal entries, each formatted by MapToTuerkomponentenAktionPayload,
            // with CRLF appended by the separator callback. For example, two component updates and
            // one terminal update give three formatted entries in that order.
            var payloadSb = new StringBuilder();
            (componentParameters ?? Enumerable.Empty<ParameterUpdateDto>()).Concat(touchTerminalParameters ?? Enumerable.Empty<ParameterUpdateDto>()).ForEachWithSeparator(payloadSb,
                                                                                                                                                                                 WhCommExpertenModusConverter.MapToTuerkomponentenAktionPayload,
                                                                                                                                                                                 sb => sb.Append("\r\n"));

            // Resolved from the environment on each call rather than injected through the
            // constructor.
            var tukomponenteAktionManager = ApiEnvironment.ResolveService<ITuerkomponentenAktionManager>();
            // The action is stamped with the UTC time from the TimeProvider service and tied to
            // the component and the current user. Its payload is the built text encoded as UTF-8
            // bytes.
            await tukomponenteAktionManager.AddAsync(new TuerkomponentenAktion()
            {
                AktionType = Datamodell.DTO.TuerkomponentenAktionDTO.Type.SetExtendedParameters,
                Tuerkomponente = doorComponent,
                UhrzeitErstellt = ApiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime,
                AktionPayload = Encoding.UTF8.GetBytes(payloadSb.AsReadOnlySequence())
            },
                                                     ApiEnvironment.GetUserPrincipal(),
                                                     true);
        }

        /// <summary>
        /// Reads the Zkz's own parameters. The plain GetExpertModeParameters request has no door or
        /// Lanbenex fields and is routed to the Zkz's LanbeNex. No touch-terminal query is made,
        /// and the type arguments are inferred from the callback.
        /// </summary>
        public async Task<ComponentStateDto?> GetExtendedParametersAsync(Zkz zkz)
        {
            var componentParametersResponse = await ComTaskCoordinator.UseTransparentZkzAccessAsync(zkz.Id,
                                                                            zkz,
                                                                            async (access, zkz) =>
                                                                            {
                                                                                var request = new ComTaskSyncRequest(new WhComm.Zkz.SyncRequest
                                                                                                                     {
                                                                                                                         GetExpertModeParameters = new()
                                                                                                                     });
                                                                                access.Connection.SetSyncRequestConnection(request, zkz.LanbeNex);
                                                                                var response = (await access.SendZkzRequestAsync(request,
                                                                                                                                 CancellationToken.None)).AssertExpectedResultCase(r => r.GetExpertModeParameters);
                                                                                return response;
                                                                            });

            return WhCommExpertenModusConverter.MapToComponentStateDto(componentParametersResponse);
        }

        /// <summary>
        /// Writes parameter updates to the Zkz itself. A null or empty list raises WrongMethodCall
        /// before any access is opened, and unlike the door-component overload, no action record is
        /// written.
        /// </summary>
        public async Task SetExtendedParametersAsync(Zkz zkz, List<ParameterUpdateDto> componentParameters)
        {
            if (componentParameters == null || componentParameters.Count <= 0)
                throw new WrongMethodCall();

            await ComTaskCoordinator.UseTransparentZkzAccessAsync(zkz.Id,
                                      (zkz, componentParameters),
                                      async (access, t) =>
                                      {
                                          var (zkz, componentParameters) = t;

                                          var request = new ComTaskSyncRequest(new WhComm.Zkz.SyncRequest()
                                          {
                                              UpdateExpertModeParameters = new()
                                              {
                                                  Params =
                                                  {
                                                      componentParameters.ValueView(WhCommExpertenModusConverter.MapToParameterUpdate)
                                                  }
                                              }
                                          });
                                          access.Connection.SetSyncRequestConnection(request, zkz.LanbeNex);
                                          // The Ok value is returned only to give the callback a
                                          // result type; the caller discards it.
                                          return (await access.SendZkzRequestAsync(request, CancellationToken.None)).AssertExpectedResultCase(r => r.Ok);
                                      });
        }
    }
}
