/*
 * Handles an Ok reply to a WriteViralCVnTransactions command on the Tap channel. It collects the
 * transaction ids of the viral VN commands that were sent and marks them as transmitted through
 * the global VN command manager. A request without that payload, or a reply other than Ok, is only
 * logged. The method returns the default result on every path, so the outcome is not reported to
 * the caller.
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
    internal sealed class TapViralVirtualNetworkCommandsResponseHandler : ITapComTaskResponseHandler
    {
        public SyncRequest.CommandOneofCase SyncRequestType => SyncRequest.CommandOneofCase.WriteViralCVnTransactions;
        public IEnumerable<SyncResponse.ResultOneofCase> SyncResponseTypes => [SyncResponse.ResultOneofCase.Ok];

        private ILogger<TapViralVirtualNetworkCommandsResponseHandler> _logger;

        public TapViralVirtualNetworkCommandsResponseHandler(ILogger<TapViralVirtualNetworkCommandsResponseHandler> logger)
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
            // The request must carry a WriteViralCVnTransactions payload and the reply must be
            // Ok. Otherwise the pair is logged and nothing is marked.
            if (request.TapSyncRequest is not { WriteViralCVnTransactions: { } writeViralCVnTransactions }
                || response is not SyncResponse { ResultCase: SyncResponse.ResultOneofCase.Ok })
            {
                ComTaskResponseHandlerLog.LogInvalidRequestOrResponseForHandler(_logger, nameof(TapViralVirtualNetworkCommandsResponseHandler), ComTaskCase.Tap, request, response);
                return ComTaskResponseHandlerResult.Default;
            }

            // A missing or empty command list leaves nothing to mark, so the manager is neither
            // resolved nor called.
            if (writeViralCVnTransactions.ViralVnCommands is { Count: >0 } viralVirtualNetworkCommandCollection)
            {
                var vnCommandsManager = apiEnvironment.ResolveService<IVnBefehleGlobalManager>();
                // The set drops repeated transaction ids, so commands with ids 5, 5 and 7 yield
                // {5, 7} and each id is passed once.
                var transactionIdsToUpdate = new HashSet<uint>();

                foreach (var transactionId in viralVirtualNetworkCommandCollection.Select(vb => vb.TransactionId))
                {
                    transactionIdsToUpdate.Add(transactionId);
                }

                // The marking is done under the caller's user principal.
                await vnCommandsManager.AlsUebertragenMarkierenAsync(transactionIdsToUpdate, apiEnvironment.GetUserPrincipal());
            }

            return ComTaskResponseHandlerResult.Default;
        }
    }
}
