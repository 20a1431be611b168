/*
 * Reacts to an Ok reply for an InitAllStdList command sent over the Tap channel. It looks up the
 * door component the command was sent to and checks that the component is an Aufbuchleser. Unless
 * the component's initial synchronisation status is Pending, it sets that status to Done and saves
 * it. SyncRequestType and SyncResponseTypes declare which request case and reply cases the handler
 * claims, and HandleResponseAsync checks both again before touching any data. A missing component
 * or one of another Bauform is reported through the two source-generated log methods at the end of
 * the class.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Request;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Tap;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.ComTask.Response.ResponseHandler
{
    public partial class TapStoreInitKomponenteVnResponseHandler : ITapComTaskResponseHandler
    {
        /// <summary>
        /// Used by the shared log helper for mismatched request and reply pairs, and by the
        /// generated partial log methods below.
        /// </summary>
        private ILogger<TapStoreInitKomponenteVnResponseHandler> _logger;

        public TapStoreInitKomponenteVnResponseHandler(ILogger<TapStoreInitKomponenteVnResponseHandler> logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// The request case this handler is registered for; HandleResponseAsync checks that the
        /// request really has this command case.
        /// </summary>
        public SyncRequest.CommandOneofCase SyncRequestType => SyncRequest.CommandOneofCase.InitAllStdList;

        /// <summary>
        /// Only an Ok result is claimed, and any other result case fails the first check in
        /// HandleResponseAsync.
        /// </summary>
        public IEnumerable<SyncResponse.ResultOneofCase> SyncResponseTypes => [SyncResponse.ResultOneofCase.Ok];

        /// <summary>
        /// Handles a success reply to a InitAllStdList command for a door component. Every
        /// exit returns the default result, so failures are only logged and never reported back to
        /// the caller.
        /// </summary>
        public async Task<ComTaskResponseHandlerResult> HandleResponseAsync(IApiEnvironment apiEnvironment, ComTaskSyncRequest request, ICommSyncResponse response, ComTaskComponent component, IReadOnlyCollection<long> transaktionIds)
        {
            // Both conditions must hold: the Tap request must be an InitAllStdList command and the
            // reply must be an Ok SyncResponse. Otherwise the pair is logged and nothing is
            // loaded.
            if (request.TapSyncRequest is not { CommandCase: SyncRequest.CommandOneofCase.InitAllStdList }
                || response is not SyncResponse { ResultCase: SyncResponse.ResultOneofCase.Ok })
            {
                ComTaskResponseHandlerLog.LogInvalidRequestOrResponseForHandler(_logger, nameof(TapStoreInitKomponenteVnResponseHandler), ComTaskCase.Tap, request, response);
                return ComTaskResponseHandlerResult.Default;
            }

            // The manager is resolved from the environment passed in on each call rather than
            // being kept in a field.
            var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
            var tuerkomponente = await tuerkomponentenManager.GetByIdAsync(component.Id);
            if (tuerkomponente == null)
            {
                // The LANBENEX is taken from the reply when the reply carries one, otherwise from the
                // original request, so the log line still identifies the device.
                LogDoorComponentNotFound(component.Id,
                                         response.HasLanbenex
                                             ? response.Lanbenex
                                             : request.TapSyncRequest.Lanbenex);
                return ComTaskResponseHandlerResult.Default;
            }

            // IsAufbuchleser is a static check on the loaded component; any other Bauform is
            // logged together with its value and the component is left unchanged.
            if (!TuerkomponentenManager.IsAufbuchleser(tuerkomponente))
            {
                LogDoorComponentIsNoAufbuchleser(component.Id,
                                                 tuerkomponente.Bauform);
                return ComTaskResponseHandlerResult.Default;
            }


            // Any status other than Pending is overwritten with Done and written back under the
            // caller's user principal; a Pending component is neither changed nor saved.
            if (tuerkomponente.InitialsynchronisierungStatus != TuerkomponenteDTO.InitialsynchronisierungsStatus.Pending)
            {
                tuerkomponente.InitialsynchronisierungStatus = TuerkomponenteDTO.InitialsynchronisierungsStatus.Done;
                await tuerkomponentenManager.UpdateAsync(tuerkomponente.Id,
                                                         tuerkomponente,
                                                         false,
                                                         apiEnvironment.GetUserPrincipal());
            }

            return ComTaskResponseHandlerResult.Default;
        }

        /// <summary>
        /// Error log whose two placeholders are filled in order by the component id and the
        /// LANBENEX; the LANBENEX parameter is nullable.
        /// </summary>
        [LoggerMessage(Level = LogLevel.Error,
                    Message = $"Received response for InitAllStdList request, but did not find {nameof(Tuerkomponente)} with id {{tuerkomponenteId}}, LANBENEX {{lanbenex}}.")]
        public partial void LogDoorComponentNotFound(long tuerkomponenteId,
                                                     uint? lanbeNex);

        /// <summary>
        /// Error log for a component that exists but is not an Aufbuchleser; the Bauform argument
        /// may be null.
        /// </summary>
        [LoggerMessage(Level = LogLevel.Error,
                    Message = $"Received response for InitAllStdList request, but {nameof(Tuerkomponente)} with id {{tuerkomponenteId}} is of type {{bauform}}, not Aufbuchleser.")]
        public partial void LogDoorComponentIsNoAufbuchleser(long tuerkomponenteId,
                                                             TuerkomponenteDTO.Bauformen? bauform);
    }
}
