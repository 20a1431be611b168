/*
 * Keeps one background communication task running for each configured connection of every Anlage
 * in the database. ExecuteAsync loops forever: each pass loads all Anlage ids, reconciles each
 * Anlage's configured connections against the running tasks in _runningComTasks, and starts the
 * missing ones as fire-and-forget tasks. It then waits 60 seconds on a shared cancellation source,
 * which RefreshComTaskConnectionsAsync or a finished task can cancel to start the next pass early.
 * When a task ends, ExecuteComTaskAsync reports its status, may reset a COM server after repeated
 * failures, and schedules the next pass using a per-connection retry interval. Last successful
 * contact times of components are written to the database after each pass and whenever a task is
 * removed.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Connection;
using blueControlAPI.ComTask.Helper;
using blueControlAPI.ComTask.Logging;
using blueControlAPI.ComTask.Monitoring;
using blueControlAPI.ComTask.Request.Factory;
using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.HostedServices;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ErrorMonitoring;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Observability;
using blueControlAPI.Worker.CommClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Channels;
using blueControlAPI.WhComm.Tap;
using Tap = blueControlAPI.WhComm.Tap.Tap;

namespace blueControlAPI.ComTask;

public class ComTasksService : IComTasksService
{
  /// <summary>
  /// A COM-server reset is attempted when the monitor's failed-connection count is a multiple of
  /// this value, e.g. at 5, 10 and 15 failures.
  /// </summary>
  private const uint ResetComServerAfterFailures = 5;

  private readonly ComTaskLogger _logger;
  /// <summary>
  /// Running tasks keyed by Anlage id and connection; lookups rely on the connection's equality, so
  /// a changed connection configuration yields a different key. An entry stays here after its task
  /// has finished until the next pass or a stop removes it.
  /// </summary>
  private readonly ConcurrentDictionary<(long anlageId, IComTaskConnection comTaskConnection), ComTask> _runningComTasks;
  /// <summary>
  /// Holds the per-connection delay used to schedule the next refresh pass after a task ends;
  /// StopComTaskAsync can override it and RefreshComTaskConnectionsAsync can reset it.
  /// </summary>
  private readonly ComTaskConnectionRetryIntervalProvider _connectionRetryIntervalProvider;

  private TimeProvider timeProvider;
  private readonly IServiceScopeFactory scopeFactory;
  private readonly ComTaskMonitor comTaskMonitor;

  private readonly Metrics metrics;

  /// <summary>
  /// Linked to the stopping token; cancelling it ends the main loop's 60-second wait early. A
  /// cancelled source can't be reused, so ExecuteAsync swaps in a fresh one after each early
  /// wake-up.
  /// </summary>
  private CancellationTokenSource? _delayBeforeNextConnectionRefreshCancellationTokenSource;
  /// <summary>
  /// 1 while ExecuteAsync runs, 0 otherwise; written only through Interlocked so two concurrent
  /// starts can't both pass the guard.
  /// </summary>
  private int _running;

  public ComTasksService(TimeProvider timeProvider, IServiceScopeFactory scopeFactory, ComTaskMonitor monitor, ILogger<ComTasksService> logger, Metrics metrics)
  {
    this.timeProvider = timeProvider;
    this.scopeFactory = scopeFactory;
    comTaskMonitor = monitor;
    this.metrics = metrics;
    _logger = new ComTaskLogger(logger);
    _runningComTasks = [];
    _connectionRetryIntervalProvider = new(this.timeProvider);
  }

  public bool IsRunning => _running == 1;

  /// <summary>
  /// Builds a plain-text report: first each monitored connection's status, then for every running
  /// task the connection journal line of each of its components.
  /// </summary>
  public string GetStatus()
  {
    var stringBuilder = new System.Text.StringBuilder();

    stringBuilder.AppendLine("ComTask Monitor:");
    foreach (var statusEntry in comTaskMonitor.GetStatusReport())
    {
      stringBuilder.AppendLine($"ComTask {statusEntry.Key}: {statusEntry.Value}");
    }

    stringBuilder.AppendLine().AppendLine("Running ComTasks Connection State:");
    foreach (var runningComTask in _runningComTasks)
    {
      stringBuilder.AppendLine($"ComTask {runningComTask.Key}:");
      foreach (var comComponent in runningComTask.Value.GetComponentsConnectionJournal())
      {
        stringBuilder.AppendLine($"{comComponent}");
      }
    }

    return stringBuilder.ToString();
  }

  public async Task ExecuteAsync(CancellationToken stoppingToken)
  {
    // Atomically flips the flag from 0 to 1; a second caller sees 1 and gets the exception instead
    // of starting a parallel loop.
    if (Interlocked.CompareExchange(ref _running, 1, 0) != 0)
    {
      throw new InvalidOperationException("ComTasksService already started.");
    }

    try
    {
      _delayBeforeNextConnectionRefreshCancellationTokenSource =
        CancellationTokenSource.CreateLinkedTokenSource(stoppingToken);

      // Captured once so every pass starts its activity under the same parent and Activity.Current
      // can be restored after each pass.
      var parentActivity = Activity.Current;

      while (!stoppingToken.IsCancellationRequested)
      {
        using var activity = OpenTelemetryExtensions.ActivitySource.StartActivity(nameof(ComTasksService), ActivityKind.Internal, parentActivity?.Context ?? default);
        try
        {
          await using var scope = scopeFactory.CreateAsyncScope();

          var dbContext = scope.ServiceProvider.GetRequiredService<AvDbContext>();
          // Materialized so the per-Anlage loop runs over a fixed list rather than an open query
          // on the scope's DbContext.
          var anlageIds = dbContext.Anlagen.Select(a => a.Id).ToList();

          foreach (var anlageId in anlageIds)
          {
            var activityContext = activity?.Context ?? default;
            // Anlagen are handled one after another; an exception from one ends this pass for the
            // remaining Anlagen and lands in the outer catch.
            await HandleComTasksForAnlageAsync(anlageId, activityContext, stoppingToken);
          }

          Activity.Current = activity;

          try
          {
            // Waits up to 60 000 ms, or less if the shared source is cancelled by a refresh
            // request, a finished task (after its retry delay), or the stopping token.
            await Task.Delay(60000, _delayBeforeNextConnectionRefreshCancellationTokenSource.Token);
            _logger.Debug("ComTasksService iteration ended after default waiting interval.");
          }
          catch (TaskCanceledException)
          {
            _logger.Debug("ComTasksService iteration ended ahead of time because waiting was canceled explicitly.");
            // Cancellation caused by shutdown ends the loop; any other cancellation just starts
            // the next pass.
            if (stoppingToken.IsCancellationRequested)
            {
              break;
            }

            // Installs a fresh linked source before disposing the old one, so concurrent cancel
            // calls find a usable source; the early-return check in
            // CancelDelayBeforeNextConnectionRefreshAsync skips an already-cancelled source.
            var oldSource = Interlocked.Exchange(
              ref _delayBeforeNextConnectionRefreshCancellationTokenSource,
              CancellationTokenSource.CreateLinkedTokenSource(stoppingToken));
            oldSource.Dispose();
          }
        }
        catch (Exception ex)
        {
          // Errors are logged and captured but don't stop the loop; the next pass runs after the
          // last-contact update below.
          _logger.Error(ex, "Unhandled exception in ComTasksService iteration.");
          ErrorMonitoringService.CaptureException(ex);
        }

        // Runs after every pass, including failed ones, so successful contacts reach the database
        // even while tasks keep running.
        foreach (var comTask in _runningComTasks.Values)
        {
          await LetzteKontakteSpeichernAsync(comTask);
        }

        Activity.Current = parentActivity;
      }

      // Disposes the last source only when the loop exits normally; the finally still clears the
      // running flag on any exit so ExecuteAsync can be started again.
      _delayBeforeNextConnectionRefreshCancellationTokenSource.Dispose();
    }
    finally
    {
      Interlocked.Exchange(ref _running, 0);
    }
  }

  /// <summary>
  /// Stops over a snapshot so removals during the loop don't affect enumeration; Clear then drops
  /// any entries still left.
  /// </summary>
  public async Task StopAllAsync(CancellationToken cancellationToken)
  {
    foreach (var comTask in _runningComTasks.Values.ToArray())
    {
      await StopComTaskAsync(comTask);
    }

    _runningComTasks.Clear();
  }

  /// <summary>
  /// Reconciles one Anlage: stops tasks whose connection is no longer configured, replaces
  /// completed or reconfigured tasks, starts tasks for new connections and drops monitor status for
  /// vanished connections.
  /// </summary>
  private async Task HandleComTasksForAnlageAsync(long anlageId, ActivityContext parentActivityContext, CancellationToken stoppingToken)
  {
    using var activity = OpenTelemetryExtensions.ActivitySource.StartActivity(
        $"{nameof(ComTasksService)}: Anlage {anlageId}",
        ActivityKind.Internal,
        parentActivityContext);
    // The environment lives for this method only; each new task gets its own environment created
    // further down.
    await using var dbApiEnvironment = await SystemApiEnvironment.ForAnlageAsync(scopeFactory, anlageId);
    ApiDbContextInterceptor.Current = dbApiEnvironment.DbContext;

    var comTaskConnections = await ComTaskConnectionProvider.FetchComTaskConnectionsAsync(dbApiEnvironment);

    #region // stop old com tasks
    // Enumerating the concurrent dictionary while StopComTaskAsync removes entries doesn't throw;
    // a running entry is stopped when no fetched connection equals its key's connection.
    foreach (var oldRunningComTaskWithKey in _runningComTasks.Where(k => k.Key.anlageId == anlageId
                                                                         && comTaskConnections.All(comTaskConnection => !comTaskConnection.Equals(k.Key.comTaskConnection))))
    {
      _logger.Info($"ComTask not configured anymore. Stopping ComTask", default, oldRunningComTaskWithKey.Key.comTaskConnection);
      await StopComTaskAsync(oldRunningComTaskWithKey.Value);
    }
    #endregion

    foreach (var comTaskConnection in comTaskConnections)
    {
      var runningComTaskRemoved = false;
      // An existing task is kept untouched (continue) unless it has completed or its configuration
      // changed; in both cases it is removed and a new one is started below.
      if (TryGetRunningComTask(anlageId, comTaskConnection, out var comTask))
      {
        if (comTask.IsCompleted)
        {
          await RemoveComTaskAsync(comTask);
          runningComTaskRemoved = true;
        }
        else if (ComTaskConnectionProvider.HasComTaskConfigChanged(comTaskConnection, comTask))
        {
          _logger.Info($"ComTask-Config has changed. Restarting ComTask", default, comTaskConnection);
          await StopComTaskAsync(comTask);
          runningComTaskRemoved = true;
        }
        else
        {
          continue;
        }
      }

      // A connection without components gets no task; it is reported as inactive with an empty
      // message instead.
      if (comTaskConnection.ComponentCount == 0)
      {
        if (!(runningComTaskRemoved || comTask == null))
        {
          await StopComTaskAsync(comTask);
        }

        _logger.Info("Can't start ComTask without components", default, comTaskConnection);
        await comTaskMonitor.ReportConnectionStatusAsync(comTaskConnection, ComTaskStatus.Inactive(""));

        continue;
      }

      // Separate environment for the new task; if the ComTask constructor throws, it is disposed
      // here and the exception propagates, otherwise it is handed to the task.
      var comTaskDbApiEnvironment = await SystemApiEnvironment.ForAnlageAsync(scopeFactory, anlageId);
      ApiDbContextInterceptor.Current = comTaskDbApiEnvironment.DbContext;

      ComTask newComTask;
      try
      {
        newComTask = new ComTask(timeProvider, scopeFactory, comTaskDbApiEnvironment, comTaskConnection, this.metrics);
      }
      catch
      {
        await comTaskDbApiEnvironment.DisposeAsync();
        throw;
      }

      // If another entry already holds this key, the new task is disposed without ever running.
      if (!_runningComTasks.TryAdd(new(anlageId, comTaskConnection), newComTask))
      {
        await newComTask.DisposeAsync();
      }
      else
      {
        _logger.Info("Starting ComTask", default, comTaskConnection);
        // Fire-and-forget: the task is disposed when ExecuteComTaskAsync returns, and this method
        // doesn't wait for or observe its result.
        _ = Task.Run(async () =>
         {
           await using (newComTask)
           {
             await ExecuteComTaskAsync(newComTask, stoppingToken);
           }
         }, stoppingToken);
      }
    }

    // Collects monitored connections of this Anlage so those no longer configured can have their
    // status removed.
    var connectionsToRemove =
      comTaskMonitor.GetStatusReport().Keys
                    .Where(k => k.AnlageId == anlageId)
                    .Select(k => k.ComTaskConnection)
                    .ToList();
    foreach (var oldComTaskConnection in connectionsToRemove.Where(
               connection => comTaskConnections.All(comTaskConnection => !comTaskConnection.Equals(connection))))
    {
      await comTaskMonitor.RemoveStatusAsync(oldComTaskConnection);
    }
  }

  /// <summary>
  /// Runs one task to its end and turns the outcome into a monitor status. Restarting is left to
  /// the main loop: this method only arranges for the next pass to start after the connection's
  /// retry delay.
  /// </summary>
  private async Task ExecuteComTaskAsync(ComTask comTask, CancellationToken stoppingToken)
  {
    var comTaskConnection = comTask.Connection;
    _logger.Info("Starting ComTask", default, comTaskConnection);
    metrics.IncrementRunningComTaskCount(comTaskConnection);

    try
    {
      bool comTaskStopSoon;
      string comTaskMonitorStatusMessage;

      try
      {
        // The returned flag, together with the component journal, picks the status: Inactive when
        // it is true and not all latest component connections failed, otherwise Error.
        comTaskStopSoon = await comTask.ExecuteAsync(stoppingToken);
        comTaskMonitorStatusMessage = "ComTask stopped. Restarting soon...";
        await comTaskMonitor.ReportConnectionStatusAsync(comTaskConnection,
                                                         comTaskStopSoon && !comTaskConnection.ComponentsConnectionStatusJournal.HaveAllLatestConnectionsFailed()
                                                           ? ComTaskStatus.Inactive(comTaskMonitorStatusMessage)
                                                           : ComTaskStatus.Error(comTaskMonitorStatusMessage));
      }
      catch (Autogenerated.CustomException.CommNotReachableError e)
      {
        comTaskMonitorStatusMessage = $"ComTask ended because connection couldn't be established. Restarting soon...";
        await comTaskMonitor.ReportConnectionStatusAsync(comTaskConnection,
                                                         ComTaskStatus.Error(comTaskMonitorStatusMessage));
        _logger.Error(e, comTaskMonitorStatusMessage, connection: comTaskConnection);
        // Returns the updated failure count. 0 means the counter has wrapped past uint.MaxValue,
        // so only a warning is logged; otherwise a count of 10 (10 % 5 == 0) triggers a reset
        // attempt while 7 does not.
        var numberOfFailedConnections = comTaskMonitor.ReportFailedConnection(comTaskConnection);
        if (numberOfFailedConnections == uint.MinValue)
        {
          _logger.Warning(null, $"Connection to com server failed more than {uint.MaxValue} times. Resetting count to 0.", connection: comTaskConnection);
        }

        //After 5 times failed try to reset com-server automatically
        else if (numberOfFailedConnections % ResetComServerAfterFailures == 0)
        {
          _logger.Warning(null, $"Connection to com server failed {numberOfFailedConnections} times", connection: comTaskConnection);
          await ResetComServerAsync(comTask.ApiEnvironment, comTaskConnection);
        }
      }
      catch (Exception ex)
      {
        comTaskMonitorStatusMessage = $"ComTask ended with exception. Restarting soon...";
        await comTaskMonitor.ReportConnectionStatusAsync(comTaskConnection,
                                                         ComTaskStatus.Error(comTaskMonitorStatusMessage));
        _logger.Error(ex, comTaskMonitorStatusMessage, connection: comTaskConnection);
        // Rethrows anything except ChannelClosedException, so for those errors the retry
        // scheduling below is skipped and only the finally runs.
        HandleComTaskException(comTask, ex);
      }

      var comTaskComponentConnectionStatusJournals = comTask.GetComponentsConnectionJournal().ToList();
      // Any component with a recorded successful connection resets the retry interval; the log
      // line appears only when the provider reports that it actually reset something.
      if (comTaskComponentConnectionStatusJournals.Any(it => it.LastSuccessfulConnection.HasValue)
          && _connectionRetryIntervalProvider.ResetForConnection(comTaskConnection))
      {
        _logger.Info("Reset connection retry timeout for ComTask because at least one connection was successful.", connection: comTaskConnection);
      }

      // The task's entry stays in _runningComTasks; the main loop wakes after roughly this delay,
      // sees the completed task and starts a replacement.
      var waitingMilliseconds = _connectionRetryIntervalProvider.GetNextConnectionRetryTimeout(comTaskConnection);
      _logger.Info($"ComTask stopped. Restarting in approximately {waitingMilliseconds}ms.",
                   connection: comTaskConnection);
      // All tasks share one cancellation source, so this schedules the wake-up of the single main
      // loop; a later call replaces a pending delay, as CancelAfter resets its timer.
      await CancelDelayBeforeNextConnectionRefreshAsync(waitingMilliseconds, connection: comTaskConnection);
    }
    finally
    {
      // Keeps the running-task gauge balanced on every exit path, including rethrown exceptions.
      metrics.DecrementRunningComTaskCount(comTaskConnection);
    }
  }

  /// <summary>
  /// Resets a COM server only when the connection has one, it is found by id and its manufacturer
  /// is WundT; otherwise nothing happens.
  /// </summary>
  private async Task ResetComServerAsync(IApiEnvironment apiEnvironment, IComTaskConnection connection)
  {
    if (connection.ComServerConnection is not { } comServerConnection)
    {
      return;
    }

    var systemprotokollWriter = apiEnvironment.ResolveService<ISystemprotokollWriter>();
    var systemUserPrincipal = apiEnvironment.GetSystemUserPrincipal();

    try
    {
      var comServer = await apiEnvironment.ResolveService<IKommunikationsgeraeteManager>()
                                          .GetByIdDtoInternalAsync(comServerConnection.Id);

      if (comServer != null)
      {
        if (comServer.COMServerHerstellerCbNr is COMServerHersteller.WundT)
        {
          // The protocol gets a start entry before the request and a success or failure entry
          // afterwards, so a reset that throws midway still leaves a start-failure pair.
          await systemprotokollWriter.WriteProtokollAsync(SystemEreignisGruppe.Comtask,
                                                          SystemEreignis.ComServerResetGestartet,
                                                          connection.ComServerConnection.ToString(),
                                                          systemUserPrincipal);
          _logger.Info("Going to reset COM-Server", connection: connection);
          var tapClient = apiEnvironment.ResolveService<Tap.TapClient>();
          var request = ComTaskTapRequestFactory.MakeResetComServerRequest(
            connection.ComServerConnection, comServer.Passwort);
          var response = await tapClient.ResetComServerAsync(request);
          // Turns an error carried in the response into an exception, which the catch below
          // records as a failed reset.
          response.Error.ThrowIfError();
          await systemprotokollWriter.WriteProtokollAsync(SystemEreignisGruppe.Comtask,
                                                          SystemEreignis.ComServerResetErfolgreich,
                                                          connection.ComServerConnection.ToString(),
                                                          systemUserPrincipal);
          _logger.Info("Successfully reset COM-Server", connection: connection);
        }
      }
    }
    catch (Exception e)
    {
      // Failures are recorded and logged as warnings but not rethrown, so the caller carries on
      // with its retry scheduling.
      await systemprotokollWriter.WriteProtokollAsync(SystemEreignisGruppe.Comtask,
                                                      SystemEreignis.ComServerResetFehlgeschlagen,
                                                      connection.ComServerConnection.ToString(),
                                                      systemUserPrincipal);
      _logger.Warning(e, "Failed to reset COM-Server", connection: connection);
    }
  }

  /// <summary>
  /// Optionally clears all retry delays, then wakes the main loop at once so connections are
  /// re-read without waiting for the 60-second interval.
  /// </summary>
  public async Task RefreshComTaskConnectionsAsync(bool resetNextStartDelay = false)
  {
    if (resetNextStartDelay)
    {
      _connectionRetryIntervalProvider.ResetForAllConnections();
    }

    await CancelDelayBeforeNextConnectionRefreshAsync();
  }

  public bool TryGetRunningTapComTask(long anlageId, long tuerkomponenteId, [MaybeNullWhen(false)] out IComTask comTask)
  {
    comTask = GetRunningComTaskForTap(anlageId, tuerkomponenteId);
    return comTask != null;
  }

  public bool TryGetRunningZkzComTask(long anlageId, long zkzId, [MaybeNullWhen(false)] out IComTask comTask)
  {
    comTask = GetRunningComTaskForZkz(anlageId, zkzId);
    return comTask != null;
  }

  /// <summary>
  /// Updates the first running Tap task of the Anlage whose connection contains the door component,
  /// changing the component object in place without restarting the task.
  /// </summary>
  public bool TryUpdateRunningTapComTaskConfiguration(long anlageId, Tuerkomponente tuerkomponente)
  {
    foreach (var runningTask in _runningComTasks)
    {
      if (runningTask.Key.anlageId != anlageId ||
          runningTask.Key.comTaskConnection.Case != ComTaskCase.Tap)
      {
        continue;
      }

      var matchingTuerkomponente = runningTask.Key.comTaskConnection.Tuerkomponenten.GetById(tuerkomponente.Id);
      if (matchingTuerkomponente == null)
      {
        continue;
      }

      // Sessions are enabled only for the Aufbuchleser form with a readable firmware triplet at or
      // above the manager's minimum; a missing firmware version gives false.
      matchingTuerkomponente.SupportsSession = tuerkomponente.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser
                                               && tuerkomponente.As<IOptionalFirmwareversion>()
                                                                .GetFirmwareversionTriplet() is { } firmwareversionTriplet
                                               && firmwareversionTriplet >= TuerkomponentenManager.MinimumAufbuchleserFirmwareversionForReadWriteSessions;
      // Falls back to 500 ms when no polling delay is set.
      matchingTuerkomponente.ReadEventsPollingDelayMilliseconds = tuerkomponente.ReadEventsPollingDelayMilliseconds ?? 500;
      matchingTuerkomponente.SessionInactivityTimeoutSeconds = tuerkomponente.SessionInactivityTimeoutSeconds;
      return true;
    }

    return false;
  }

  /// <summary>
  /// Returns false when no running Tap task of the Anlage contains the door component; otherwise
  /// stops it, optionally delaying its restart.
  /// </summary>
  public async Task<bool> StopTapComTaskAsync(long anlageId, long tuerkomponenteId, int? delayNextStartMilliseconds = null)
  {
    if (GetRunningComTaskForTap(anlageId, tuerkomponenteId) is { } comTask)
    {
      await StopComTaskAsync(comTask, delayNextStartMilliseconds);
      return true;
    }

    return false;
  }

  public async Task<bool> StopZkzComTaskAsync(long anlageId, long zkzId, int? delayNextStartMilliseconds = null)
  {
    if (GetRunningComTaskForZkz(anlageId, zkzId) is { } comTask) 
    {
      await StopComTaskAsync(comTask, delayNextStartMilliseconds); 
      return true;
    }

    return false;
  }

  /// <summary>
  /// A positive delay replaces the connection's next retry timeout before stopping; null or values
  /// up to zero keep the current interval.
  /// </summary>
  private async Task StopComTaskAsync(ComTask comTask, int? delayNextStartMilliseconds = null)
  {
    if (delayNextStartMilliseconds is > 0)
    {
      _connectionRetryIntervalProvider.SetNextRetryTimeout(comTask.Connection, delayNextStartMilliseconds.Value);
    }

    try
    {
      await comTask.StopAsync();
    }
    catch (Exception ex)
    {
      // A ChannelClosedException is only logged and removal continues; any other exception is
      // rethrown here, so RemoveComTaskAsync is not reached.
      HandleComTaskException(comTask, ex);
    }
    await RemoveComTaskAsync(comTask);
  }

  /// <summary>
  /// Saves last contacts first, while the task's component journal is still reachable through it,
  /// then drops its dictionary entry.
  /// </summary>
  private async Task RemoveComTaskAsync(ComTask comTask)
  {
    await LetzteKontakteSpeichernAsync(comTask);
    _runningComTasks.TryRemove(new(comTask.AnlageId, comTask.Connection), comTask);
  }

  private async Task LetzteKontakteSpeichernAsync(ComTask comTask)
  {
    // Only components that have connected at least once are written; with none, no database
    // environment is opened.
    var successfulConnections = comTask.GetComponentsConnectionJournal()
                                       .Where(it => it.LastSuccessfulConnection.HasValue)
                                       .Select(it => new { Component = it.Component, LastSuccessfulConnection = it.LastSuccessfulConnection!.Value })
                                       .ToList();
    if (successfulConnections.Count < 1)
    {
      return;
    }

    try
    {
      await using var apiEnvironment = await SystemApiEnvironment.ForAnlageAsync(scopeFactory, comTask.AnlageId);
      ApiDbContextInterceptor.Current = apiEnvironment.DbContext;

      var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
      IZkzManager? zkzManager = null;

      foreach (var componentConnectionStatus in successfulConnections)
      {
        try
        {
          switch (componentConnectionStatus.Component.Type)
          {
            case ComTaskComponentType.Tuerkomponente:
              await tuerkomponentenManager.TryUpdateLetzterKontaktByIdAsync(componentConnectionStatus.Component.Id,
                                                                            componentConnectionStatus
                                                                              .LastSuccessfulConnection);
              break;

            case ComTaskComponentType.Zkz:
              // Resolved only when the first Zkz component shows up, since Tap connections may
              // never need it.
              zkzManager ??= apiEnvironment.ResolveService<IZkzManager>();
              await zkzManager.TryUpdateLetzterKontaktByIdAsync(componentConnectionStatus.Component.Id,
                                                                componentConnectionStatus.LastSuccessfulConnection);
              break;
          }
        }
        catch (Exception ex)
        {
          // A failing component is logged and the remaining components are still updated.
          _logger.Error(
            ex,
            $"Exception updating {componentConnectionStatus.Component.Type}.{nameof(Datamodell.DbModell.Tuerkomponente.LetzterKontakt)} for component with LANBENEX {componentConnectionStatus.Component.LanbeNex} connected to {comTask.Connection}",
            connection: comTask.Connection,
            lanbenex: componentConnectionStatus.Component.LanbeNex);
        }
      }
    }
    catch (Exception ex)
    {
      // Errors outside the per-component loop, such as creating the environment, are logged and
      // not rethrown, so callers continue with removal or the next pass.
      _logger.Error(
        ex,
        $"Exception updating {nameof(Datamodell.DbModell.Tuerkomponente.LetzterKontakt)} for components connected to {comTask.Connection}",
        connection: comTask.Connection);
    }
  }

  private bool TryGetRunningComTask(long anlageId, IComTaskConnection connection, [MaybeNullWhen(false)] out ComTask comTask)
  {
    return _runningComTasks.TryGetValue(new(anlageId, connection), out comTask);
  }

  private ComTask? GetRunningComTaskForTap(long anlageId, long tuerkomponenteId)
  {
    // If several running tasks match, dictionary enumeration order decides which one is returned.
    return _runningComTasks.Where(it => it.Key.anlageId == anlageId
                                        && it.Key.comTaskConnection.Case == ComTaskCase.Tap
                                        && it.Key.comTaskConnection.Tuerkomponenten.ContainsById(tuerkomponenteId)).Select(it => it.Value).FirstOrDefault();
  }

  private ComTask? GetRunningComTaskForZkz(long anlageId, long zkzId)
  {
    return _runningComTasks.Where(it => it.Key.anlageId == anlageId
                                        && it.Key.comTaskConnection.Case == ComTaskCase.Zkz
                                        && it.Key.comTaskConnection.ZkzIds.Contains(zkzId)).Select(it => it.Value).FirstOrDefault();
  }

  /// <summary>
  /// ChannelClosedException is treated as a normal end and only logged at info level; every other
  /// exception is logged, sent to error monitoring and rethrown to the caller.
  /// </summary>
  private void HandleComTaskException(ComTask comTask, Exception ex)
  {
    if (ex is ChannelClosedException)
    {
      _logger.Info(ex, $"Caught {nameof(ChannelClosedException)} of {nameof(ComTasksService)} trying to access a closed channel.");
      return;
    }

    _logger.Error(ex, $"ComTask Exception => Rethrowing exception", connection: comTask.Connection);
    ErrorMonitoringService.CaptureException(comTask.ApiEnvironment, ex);
    throw ex;
  }

  /// <summary>
  /// With 0 or less the shared wait is cancelled immediately; with a positive value it is cancelled
  /// after that many milliseconds. Nothing happens if there is no source yet or it is already
  /// cancelled.
  /// </summary>
  private async Task CancelDelayBeforeNextConnectionRefreshAsync(int cancelAfterMilliseconds = 0, IComTaskConnection? connection = null)
  {
    if (_delayBeforeNextConnectionRefreshCancellationTokenSource == null
        || _delayBeforeNextConnectionRefreshCancellationTokenSource.IsCancellationRequested)
    {
      return;
    }

    try
    {
      if (cancelAfterMilliseconds <= 0)
      {
        await _delayBeforeNextConnectionRefreshCancellationTokenSource.CancelAsync();
      }
      else
      {
        _delayBeforeNextConnectionRefreshCancellationTokenSource.CancelAfter(cancelAfterMilliseconds);
      }
    }
    catch (Exception ex) when (ex is not ObjectDisposedException)
    {
      _logger.Error(ex, "Exception when trying to cancel the wait handling", connection: connection);
    }
  }
}
