/*
 * Runs a background polling loop per connection: each pass opens a scoped API environment for the
 * connection's Anlage, loads open transactions for the connection's components grouped by
 * component type, and turns them into sync requests written to the sync request channel.
 * ExecuteAsync drives the passes and hands each component's transactions to
 * ProcessTransaktionenAsync, which runs the single handlers first, then the group handlers, then
 * saves and clears the change tracker. Before most steps the code checks the token and awaits
 * WaitToWriteAsync, and a false result ends the work. Metrics count running instances, raised at
 * start and lowered in a finally block.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Connection;
using blueControlAPI.ComTask.Helper;
using blueControlAPI.ComTask.Logging;
using blueControlAPI.ComTask.Request;
using blueControlAPI.ComTask.Request.Channel;
using blueControlAPI.ComTask.Request.TransaktionHandler;
using blueControlAPI.ComTask.Request.TransaktionHandler.Group;
using blueControlAPI.ComTask.Request.TransaktionHandler.Single;
using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.HostedServices;
using blueControlAPI.Interface.General;
using blueControlAPI.Observability;
using System.Diagnostics;
using System.Threading.Channels;

namespace blueControlAPI.ComTask.SubTasks {
    /// <summary>
    /// Holds the connection, the sync request channel it writes to, the parent tracing activity and
    /// metrics; all are set once in the constructor and shared by every pass of the loop.
    /// </summary>
    public sealed class ComTaskObserveDatabaseTask : ComTaskSubTaskBase {
        #region Fields

        private IComTaskConnection _comTaskConnection;
        private IComTaskSyncRequestChannel _syncRequestChannel;
        private Activity? _parentActivity;
        private Metrics _metrics;
        /// <summary>
        /// Wait in milliseconds after each full pass over all components before the next database
        /// poll.
        /// </summary>
        private const int ObserveDatabasePollingIntervalMs = 1000;
        private readonly ComTaskLogger _logger;

        #endregion

        #region Constructor

        public ComTaskObserveDatabaseTask(IComTaskConnection comTaskConnection, IComTaskSyncRequestChannel comTaskSyncRequestChannel, ComTaskLogger logger, Activity? parentActivity, Metrics metrics) : base(nameof(ComTaskObserveDatabaseTask), logger) {
            _comTaskConnection = comTaskConnection;
            _syncRequestChannel = comTaskSyncRequestChannel;
            _parentActivity = parentActivity;
            _metrics = metrics;
            _logger = logger;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns a task that loops until the token is cancelled or the channel's WaitToWriteAsync
        /// yields false; cancellation ends it normally, while other errors fault the returned task.
        /// </summary>
        public Task ExecuteAsync(IServiceScopeFactory scopeFactory, CancellationToken cancellationToken) {
            return Task.Run(async () => {
                _metrics.IncrementRunningComTaskObserveDatabaseCount(_comTaskConnection);

                try {
                    // Parents the activity on the given activity's context, or on default, giving
                    // no parent, when none was passed.
                    using (var activity = OpenTelemetryExtensions.ActivitySource.StartActivity($"ComTask {_comTaskConnection}: {nameof(ComTaskObserveDatabaseTask)}", ActivityKind.Internal, _parentActivity?.Context ?? default)) {
                        try {
                            while (!cancellationToken.IsCancellationRequested && await _syncRequestChannel.WaitToWriteAsync(cancellationToken)) {
                                // A fresh environment and DbContext is created per pass and
                                // disposed at its end, also when a return inside the pass ends the
                                // task.
                                await using (var apiEnvironment = await SystemApiEnvironment.ForAnlageAsync(scopeFactory, _comTaskConnection.Anlage.Id)) {
                                    ApiDbContextInterceptor.Current = apiEnvironment.DbContext;

                                    var singleTransaktionHandler = apiEnvironment.ResolveServices<IComTaskSingleTransaktionHandler>().ToList();
                                    // Group handlers run in ascending ExecutionOrder; single
                                    // handlers keep the order in which they were resolved.
                                    var groupTransaktionHandler = apiEnvironment.ResolveServices<IComTaskGroupTransaktionHandler>().OrderBy(it => it.ExecutionOrder).ToList();

                                    // Groups by runtime type, so three ZKZ components and two door
                                    // components give two groups, each fetched with one query.
                                    foreach (var componentsByType in _comTaskConnection.EnumerateComponents().GroupBy(c => c.GetType())) {
                                        // This return leaves the whole Task.Run lambda, ending the
                                        // task rather than only the current pass.
                                        if (cancellationToken.IsCancellationRequested || await _syncRequestChannel.WaitToWriteAsync(cancellationToken) == false) {
                                            return;
                                        }

                                        if (typeof(ComTaskZkzComponent).IsAssignableFrom(componentsByType.Key)) {
                                            if (cancellationToken.IsCancellationRequested || await _syncRequestChannel.WaitToWriteAsync(cancellationToken) == false) {
                                                return;
                                            }

                                            // Keys components by Id; duplicate Ids make
                                            // ToDictionary throw, and the grouping below needs
                                            // each transaction's ZkzId to be one of these keys.
                                            var zkzComponents = componentsByType.Cast<ComTaskZkzComponent>().ToDictionary(c => c.Id);
                                            var transaktionen = await ComTaskTransaktionDataManager.GetOpenTransactionsForComponentsAsync(apiEnvironment, zkzComponents.Values, cancellationToken);

                                            foreach (var transaktionGroup in transaktionen.GroupBy(t => zkzComponents[t.ZkzId!.Value])) {
                                                await ProcessTransaktionenAsync(transaktionGroup.Key, transaktionGroup.AsReadOnlyCollection(), singleTransaktionHandler, groupTransaktionHandler, apiEnvironment, cancellationToken);
                                                await PauseIfRequestedAsync("zkz component loop", cancellationToken);
                                            }
                                        } else if (typeof(ComTaskTuerkomponente).IsAssignableFrom(componentsByType.Key)) {
                                            // Only door components without a ZkzId are handled
                                            // here; if none remain, the type group is skipped
                                            // without a query.
                                            var doorComponents = componentsByType.Cast<ComTaskTuerkomponente>().Where(c => c.ZkzId == null).ToList();

                                            if (doorComponents.Count < 1) {
                                                continue;
                                            }

                                            var transaktionen = await ComTaskTransaktionDataManager.GetOpenTransactionsForComponentsAsync(apiEnvironment, doorComponents, cancellationToken);

                                            if (transaktionen.Count > 0) {
                                                // Maps each AktorId to its door, e.g. door A with
                                                // actors 5 and 6 and door B with 7 give {5:A, 6:A,
                                                // 7:B}, so a transaction with AktorId 6 is grouped
                                                // under A; an AktorId shared by two doors makes
                                                // ToDictionary throw.
                                                var doorComponentByAktorId = doorComponents.SelectMany(tk => tk.AktorIds.Select(a => (a, tk))).ToDictionary(t => t.a, t => t.tk);

                                                foreach (var transaktionGroup in transaktionen.GroupBy(t => doorComponentByAktorId[t.AktorId!.Value])) {
                                                    await ProcessTransaktionenAsync(transaktionGroup.Key, transaktionGroup.AsReadOnlyCollection(), singleTransaktionHandler, groupTransaktionHandler, apiEnvironment, cancellationToken);
                                                    await PauseIfRequestedAsync("door component loop", cancellationToken);
                                                }
                                            }
                                        } else {
                                            // Components of any other type are only logged; the
                                            // loop goes on with the next type group.
                                            _logger.Error(null, "Unknown ComTaskComponent-type: " + componentsByType.Key.Name, null, _comTaskConnection);
                                        }

                                        await PauseIfRequestedAsync("component loop", cancellationToken);
                                    }

                                    await PauseIfRequestedAsync("main loop", cancellationToken);
                                    // Task.Delay with the token throws on cancellation, which the
                                    // handler below treats as a normal stop.
                                    await Task.Delay(ObserveDatabasePollingIntervalMs, cancellationToken);
                                }
                            }
                        } catch(Exception ex) {
                            // Cancellation is logged as info and swallowed so the task completes;
                            // any other exception is logged, with a separate message for a closed
                            // channel, and rethrown.
                            if (ex is OperationCanceledException) {
                                _logger.Info("ComTaskObserveDatabaseTask was canceled.", null, null);
                            } else {
                                _logger.Error(ex, ex is ChannelClosedException ? "Channel was closed while processing observed transactions from database." : "Failed to observe database.", null);
                                throw;
                            }
                        }
                    }
                } finally {
                    // Runs on every exit path, keeping the running count balanced with the
                    // increment at the start.
                    _metrics.DecrementRunningComTaskObserveDatabaseCount(_comTaskConnection);
                }
            }, cancellationToken);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Processes one component's open transactions; channel closure and cancellation propagate
        /// to ExecuteAsync, while any other failure is logged, the transactions are marked corrupt
        /// and the outer loop continues with the next component.
        /// </summary>
        private async Task ProcessTransaktionenAsync(ComTaskComponent component, IReadOnlyCollection<Transaktion> offeneTransaktionen, List<IComTaskSingleTransaktionHandler> singleTransaktionHandler, List<IComTaskGroupTransaktionHandler> groupTransaktionHandler, IApiEnvironment apiEnvironment, CancellationToken cancellationToken) {
            try {
                _logger.Info($"Found {offeneTransaktionen.Count} transactions for component {component.Id}", component.LanbeNex, null);

                await ProcessSingleTransaktionAsync(offeneTransaktionen, singleTransaktionHandler, component, apiEnvironment, cancellationToken);

                if (!cancellationToken.IsCancellationRequested && await _syncRequestChannel.WaitToWriteAsync(cancellationToken)) {
                    await ProcessGroupTransaktionenAsync(offeneTransaktionen, groupTransaktionHandler, component, apiEnvironment, cancellationToken);

                    if (!cancellationToken.IsCancellationRequested) {
                        // Transactions still in OnlineFreigegeben after both handler kinds get a
                        // warning; the status is read from the in-memory entities.
                        foreach (var transaktion in offeneTransaktionen.Where(t => t.Transaktionsstatus == GlobalEnums.TransaktionsStatus.OnlineFreigegeben)) {
                            _logger.Warning(null, $"Kein Handler hat Transaktion {transaktion.Id} (Typ={transaktion.Transaktionstyp},Art={transaktion.TransaktionsArt}) aus dem Status {transaktion.Transaktionsstatus} geholt", null, null);
                        }
                    }
                }

                // Saves once per component, then detaches all tracked entities so the next
                // component starts with an empty change tracker in the shared DbContext.
                await apiEnvironment.DbContext.SaveChangesAsync(true, cancellationToken);
                apiEnvironment.DbContext.ChangeTracker.Clear();
            } catch(Exception ex) when (ex is ChannelClosedException || ex is OperationCanceledException) {
                throw;
            } catch(Exception ex) {
                var transaktionIds = offeneTransaktionen.Select(t => t.Id).ToList();

                _logger.Error(ex, "Failed to create transaction request. Prepared request data seems to be corrupt. Transaktion-Ids: " + ComTaskLogger.FormatTransaktionIds(transaktionIds), component.LanbeNex, null);
                await ComTaskTransaktionDataManager.TransaktionTransmissionCorruptAsync(transaktionIds, apiEnvironment);
            }
        }

        /// <summary>
        /// Gives each group handler the subset of transactions it accepts; one request can carry
        /// several transactions, and every id it carries is enqueued with it.
        /// </summary>
        private async Task ProcessGroupTransaktionenAsync(IReadOnlyCollection<Transaktion> offeneTransaktion, List<IComTaskGroupTransaktionHandler> groupTransaktionHandler, ComTaskComponent component, IApiEnvironment apiEnvironment, CancellationToken cancellationToken) {
            foreach (var handler in groupTransaktionHandler) {
                if (cancellationToken.IsCancellationRequested || await _syncRequestChannel.WaitToWriteAsync(cancellationToken) == false) {
                    return;
                }

                // Status is read at this point, so status changes made earlier in the pass by
                // single handlers or earlier group handlers decide which transactions still match.
                var transaktionen = offeneTransaktion.Where(transaktion => handler.CanHandle(transaktion, component) && handler.IsAppropriateStatus(transaktion.Transaktionsstatus)).ToList();

                if (transaktionen.Count > 0) {
                    _logger.Info($"Process {transaktionen.Count} transactions in group handler {handler.GetType().Name} -> Component {component.Id}", component.LanbeNex, null);

                    var syncRequests = await handler.MakeSyncRequestForTransaktionenAsync(apiEnvironment, transaktionen, component);

                    if (cancellationToken.IsCancellationRequested || await _syncRequestChannel.WaitToWriteAsync(cancellationToken) == false) {
                        return;
                    }

                    // Transactions are marked started only after the handler has built its
                    // requests and before any of them is enqueued.
                    await ComTaskTransaktionDataManager.TransaktionTransmissionStartedAsync(transaktionen, apiEnvironment, cancellationToken);

                    if (cancellationToken.IsCancellationRequested || await _syncRequestChannel.WaitToWriteAsync(cancellationToken) == false) {
                        return;
                    }

                    foreach (var request in syncRequests) {
                        if (cancellationToken.IsCancellationRequested || await _syncRequestChannel.WaitToWriteAsync(cancellationToken) == false) {
                            return;
                        }

                        // Attaches the connection to each request, with the component's LanbeNex,
                        // before it is written to the channel.
                        _comTaskConnection.SetSyncRequestConnection(request.SyncRequest, component.LanbeNex);
                        await _syncRequestChannel.EnqueueAsync(request.SyncRequest, request.Transaktionen.Select(t => t.Id).ToList(), cancellationToken);
                    }
                }
            }
        }

        /// <summary>
        /// For each transaction, runs every matching single handler in turn: mark started, build
        /// requests, enqueue each one with the single transaction id, and optionally mark finished.
        /// A return leaves the remaining transactions unprocessed for this pass.
        /// </summary>
        private async Task ProcessSingleTransaktionAsync(IReadOnlyCollection<Transaktion> offeneTransaktionen, IReadOnlyCollection<IComTaskSingleTransaktionHandler> singleTransaktionHandler, ComTaskComponent component, IApiEnvironment apiEnvironment, CancellationToken cancellationToken) {
            foreach (var transaktion in offeneTransaktionen) {
                if (cancellationToken.IsCancellationRequested || await _syncRequestChannel.WaitToWriteAsync(cancellationToken) == false) {
                    return;
                }

                // The matching handlers are chosen once per transaction, before any runs, so a
                // status change made by the first handler does not remove later ones from this
                // list.
                var responsibleHandlers = singleTransaktionHandler.Where(handler => handler.CanHandle(transaktion, component) && handler.IsAppropriateStatus(transaktion.Transaktionsstatus)).ToList();

                foreach (var handler in responsibleHandlers) {
                    if (cancellationToken.IsCancellationRequested || await _syncRequestChannel.WaitToWriteAsync(cancellationToken) == false) {
                        return;
                    }

                    // Unlike the group path, the transaction is marked started before its requests
                    // are built.
                    await ComTaskTransaktionDataManager.TransaktionTransmissionStartedAsync([transaktion], apiEnvironment, cancellationToken);

                    _logger.Info($"Process transaction: {transaktion.Id} {transaktion.Transaktionstyp} -> Component {component.Id}", component.LanbeNex, null);

                    var handlerResult = await handler.MakeSyncRequestsForTransaktionAsync(apiEnvironment, transaktion, component);

                    if (cancellationToken.IsCancellationRequested || await _syncRequestChannel.WaitToWriteAsync(cancellationToken) == false) {
                        return;
                    }

                    foreach (var request in handlerResult.SyncRequests) {
                        _comTaskConnection.SetSyncRequestConnection(request, component.LanbeNex);
                        await _syncRequestChannel.EnqueueAsync(request, [transaktion.Id], cancellationToken);
                    }

                    // A handler can declare the transaction done right away instead of leaving it
                    // open after its requests are enqueued.
                    if (handlerResult.MarkTransactionAsFinishedImmediately) {
                        await ComTaskTransaktionDataManager.TransaktionTransmissionFinishedAsync([transaktion.Id], apiEnvironment, true);
                    }
                }
                if(responsibleHandlers.Count > 0) {
                    // Saves only when at least one handler ran; transactions without a handler
                    // cause no write.
                    await apiEnvironment.DbContext.SaveChangesAsync(cancellationToken);
                }
                // Counts each transaction reached, with or without a handler, but not those
                // skipped by an early return.
                _metrics.IncrementTransactionProcessed(transaktion);
            }
        }

        #endregion
    }
}
