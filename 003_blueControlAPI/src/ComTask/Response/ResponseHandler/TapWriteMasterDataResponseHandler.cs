/*
 * Handles the WriteMasterData reply to a WriteMasterData command on the Tap channel. The master
 * data that were sent must carry a header and at least one local VN command. In that case the
 * identification medium named by the header's MediumId is looked up. The commands' transaction ids
 * are then marked as transmitted for that medium and for the body's AufbuchungsId. A mismatched
 * request or reply is logged, an unknown medium is logged as a warning, and every path returns the
 * default result.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Request;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Tap;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace blueControlAPI.ComTask.Response.ResponseHandler
{
    internal sealed partial class TapWriteMasterDataResponseHandler : ITapComTaskResponseHandler
    {
        public SyncRequest.CommandOneofCase SyncRequestType => SyncRequest.CommandOneofCase.WriteMasterData;
        /// <summary>
        /// Unlike the Ok-based Tap handlers, this handler expects a reply whose result case is
        /// WriteMasterData.
        /// </summary>
        public IEnumerable<SyncResponse.ResultOneofCase> SyncResponseTypes => [SyncResponse.ResultOneofCase.WriteMasterData];

        private ILogger<TapWriteMasterDataResponseHandler> _logger;

        public TapWriteMasterDataResponseHandler(ILogger<TapWriteMasterDataResponseHandler> logger)
        {
            _logger = logger;
        }

        public async Task<ComTaskResponseHandlerResult>
            HandleResponseAsync(IApiEnvironment apiEnvironment,
                                ComTaskSyncRequest request,
                                ICommSyncResponse response,
                                ComTaskComponent component,
                                IReadOnlyCollection<long> transaktionIds)
        {
            if (request.TapSyncRequest is not { WriteMasterData: { } writeMasterDataCommand }
                || response is not SyncResponse { ResultCase: SyncResponse.ResultOneofCase.WriteMasterData })
            {
                ComTaskResponseHandlerLog.LogInvalidRequestOrResponseForHandler(_logger, nameof(TapWriteMasterDataResponseHandler), ComTaskCase.Tap, request, response);
                return ComTaskResponseHandlerResult.Default;
            }

            // Marking needs a header for the medium id and a body with a non-empty local command
            // list. If any of these is missing or the list is empty, the method returns without a
            // lookup or a log entry.
            if (writeMasterDataCommand.MasterData is { } masterData &&
                masterData.Header is { } header &&
                masterData.Body is
                {
                    AufbuchungsId: var aufbuchungsId,
                    LocalVnCommands.Items: { Count: > 0 } localVirtualNetworkCommands
                })
            {
                var schliessmittelManager     = apiEnvironment.ResolveService<ISchliessmedienManager>();
                var schliessmittel            = await schliessmittelManager.GetByWhSchliessmediumIdAsync(header.MediumId);

                // An unknown medium is only warned about, and its commands stay unmarked.
                if (schliessmittel == null)
                {
                    LogIdentmediumNotFound(header.MediumId);
                }
                else
                {
                    var vnBefehleLocalManager = apiEnvironment.ResolveService<IVnBefehleLocalManager>();
                    // Repeated transaction ids collapse in the set, so commands with ids 3, 3 and
                    // 4 give {3, 4}.
                    var transactionIdsToUpdate = new HashSet<uint>();

                    foreach (var transactionId in localVirtualNetworkCommands.Select(vb => vb.TransactionId))
                    {
                        transactionIdsToUpdate.Add(transactionId);
                    }

                    // The medium's own Id from the lookup is passed here, not the header's
                    // MediumId, together with the AufbuchungsId taken from the body.
                    await vnBefehleLocalManager.AlsUebertragenMarkierenAsync(transactionIdsToUpdate, schliessmittel.Id, aufbuchungsId, apiEnvironment.GetUserPrincipal());
                }
            }

            return ComTaskResponseHandlerResult.Default;
        }

        /// <summary>
        /// Warning that logs the MediumId from the header that had no matching medium.
        /// </summary>
        [LoggerMessage(Level = LogLevel.Warning, Message = "Identmedium with id {whSchliessmediumId} not found")]
        private partial void LogIdentmediumNotFound(int whSchliessmediumId);
    }
}
