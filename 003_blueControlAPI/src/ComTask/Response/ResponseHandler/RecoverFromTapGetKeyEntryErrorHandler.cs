/*
 * When a TAP sync response carries a get-key-entry error, this handler builds a reset request for
 * the affected door component, at most once per day per component.
 * BuildRecoverFromErrorRequestAsync re-checks CanHandle, loads the door component record, and
 * compares its last reset-after-error time with the current UTC time. When a reset is allowed, it
 * reports the error to error monitoring, records a reset action, stores the new reset time and
 * returns the reset request. Every other path returns null.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Connection;
using blueControlAPI.ComTask.Request;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.ErrorMonitoring;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.ComTask.Response.ResponseHandler
{
    /// <summary>
    /// Handles TAP get-key-entry errors by resetting the door component.
    /// </summary>
    public partial class RecoverFromTapGetKeyEntryErrorHandler : IComTaskRecoverFromErrorResponseHandler
    {
        /// <summary>
        /// Used both by the invalid-response log call and by the generated LogDoorComponentNotFound
        /// method.
        /// </summary>
        private readonly ILogger<RecoverFromTapGetKeyEntryErrorHandler> logger;

        /// <summary>
        /// Creates a new instance of the recover-from-error handler.
        /// </summary>
        public RecoverFromTapGetKeyEntryErrorHandler(ILogger<RecoverFromTapGetKeyEntryErrorHandler> logger)
        {
            this.logger = logger;
        }

        /// <inheritdoc/>
        public bool CanHandle(ComTaskSyncRequest request, ICommSyncResponse response)
        {
            // Matches only when the request case is Tap and the response is a TAP SyncResponse
            // whose nested Error.TapGetKeyEntryError is non-null. A null Error fails the property
            // pattern instead of throwing.
            return request.Case == ComTaskCase.Tap
                   && response is blueControlAPI.WhComm.Tap.SyncResponse
                   {
                       Error.TapGetKeyEntryError: not null
                   };
        }

        /// <inheritdoc/>
        public async Task<ComTaskSyncRequest?> BuildRecoverFromErrorRequestAsync(IApiEnvironment apiEnvironment, ComTaskSyncRequest request, ICommSyncResponse response, ComTaskComponent component, IComTaskConnection comTaskConnection)
        {
            // Guards direct calls with a request and response that do not match: they are logged
            // and yield no request.
            if (!CanHandle(request, response))
            {
                ComTaskResponseHandlerLog.LogInvalidResponseForHandler(this.logger, nameof(RecoverFromTapGetKeyEntryErrorHandler), request, response);
                return null;
            }

            var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();

            Tuerkomponente? tuerkomponente = await tuerkomponentenManager.GetByIdAsync(component.Id);
            if (tuerkomponente == null)
            {
                // A missing database record ends recovery without a reset request.
                LogDoorComponentNotFound("TapGetKeyEntryError", component.Id, component.LanbeNex);
                return null;
            }

            // The same timestamp is used for the action log and for the stored reset time.
            DateTime now = apiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime;
            if (tuerkomponente.LetzterResetNachFehler != null)
            {
                // If the last reset was Monday 10:00 UTC, a reset is allowed from Tuesday 10:00.
                // At 09:59 this returns null with nothing reported or stored. At exactly 10:00 the
                // check is not greater, so the reset proceeds.
                DateTime resetAllowedAfter = ((DateTime)tuerkomponente.LetzterResetNachFehler).AddDays(1);
                if (resetAllowedAfter > now)
                {
                    return null;
                }
            }

            // Runs before the new reset time is stored, so the reported LetzterResetNachFehler is
            // the previous value, or null on the first reset.
            await NotifyErrorMonitoringAsync(apiEnvironment, request, response, component, comTaskConnection, tuerkomponente);

            var tuerkomponentenAktionManager = apiEnvironment.ResolveService<ITuerkomponentenAktionManager>();
            await tuerkomponentenAktionManager.LogOnlineAktionAsync(TuerkomponentenAktionDTO.Type.ResetAfterError, component.Id, now);

            // The next error's one-day check reads this stored value. Without the update, every
            // error would trigger another reset.
            tuerkomponente.LetzterResetNachFehler = now;
            await tuerkomponentenManager.UpdateAsync(tuerkomponente.Id, tuerkomponente, false, apiEnvironment.GetSystemUserPrincipal());

            return comTaskConnection.RequestFactory.MakeResetRequest(null, component.LanbeNex);
        }

        private static async Task NotifyErrorMonitoringAsync(
            IApiEnvironment apiEnvironment,
            ComTaskSyncRequest request,
            ICommSyncResponse response,
            ComTaskComponent component,
            IComTaskConnection comTaskConnection,
            Tuerkomponente tuerkomponente)
        {
            int openTransactionCount;

            {
                // The count of open and in-transmission transactions for the component is only
                // reported as context.
                openTransactionCount = await Helper.ComTaskTransaktionDataManager.CountOpenAndInTransmissionTransactionsForComponentAsync(apiEnvironment, component);
            }

            var properties = new Dictionary<string, object?>
            {
                [nameof(ComTaskComponent.LanbeNex)] = component.LanbeNex,
                ["TuerkomponenteId"] = tuerkomponente.Id,
                [nameof(Tuerkomponente.Firmwareversion)] = tuerkomponente.Firmwareversion,
                [nameof(Tuerkomponente.FirmwareversionSteuereinheit)] = tuerkomponente.FirmwareversionSteuereinheit,
                [nameof(Tuerkomponente.LetzterKontakt)] = tuerkomponente.LetzterKontakt,
                [nameof(Tuerkomponente.LetzterResetNachFehler)] = tuerkomponente.LetzterResetNachFehler,
                ["OpenTransactionCount"] = openTransactionCount,
                ["ResponseErrorCase"] = response.Error.InfoCase
            };

            // Host and Port are added only when present, so missing values are left out rather
            // than recorded as empty or zero.
            if (!string.IsNullOrWhiteSpace(comTaskConnection.Host))
            {
                properties["Host"] = comTaskConnection.Host;
            }

            if (comTaskConnection.Port > 0)
            {
                properties["Port"] = comTaskConnection.Port;
            }

            // The request case is included only when the request carries a TAP sync request.
            if (request.TapSyncRequest != null)
            {
                properties["RequestCase"] = request.TapSyncRequest.CommandCase;
            }

            ErrorMonitoringService.CaptureMessage(apiEnvironment, $"TAP Reset", Microsoft.Extensions.Logging.LogLevel.Error, properties);
        }

        /// <summary>
        /// The body is source-generated from this attribute, which is why the class is partial.
        /// </summary>
        [LoggerMessage(Level = LogLevel.Error, Message = "Received {errorType} but did not find Tuerkomponente with id {tuerkomponenteId}, LANBENEX {lanbenex}.")]
        public partial void LogDoorComponentNotFound(string errorType, long tuerkomponenteId, long lanbeNex);
    }
}
