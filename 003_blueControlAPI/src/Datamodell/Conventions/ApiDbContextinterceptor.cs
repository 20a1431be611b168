/*
 * Tracks which ApiDbContext is active in the current async flow and runs deferred actions once
 * that context's changes are saved or committed. Every save, command and query hook refreshes
 * Current and returns the original result unchanged. Callers queue work through
 * EnqueueAfterChangesPersistedAction into a table keyed weakly by context. After a save with no
 * open transaction, or after a commit, the queue is taken out and each action is awaited, with
 * failures logged rather than thrown. A rollback drops the queue without running it.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Helper;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.Conventions;

internal sealed class ApiDbContextInterceptor : ISaveChangesInterceptor, IDbCommandInterceptor, IQueryExpressionInterceptor, IDbTransactionInterceptor
{
    /// <summary>
    /// Holds no instance state, and all state is static, so every context using this object shares
    /// Current and the action table.
    /// </summary>
    public static readonly ApiDbContextInterceptor Instance = new();

    // AsyncLocal keeps the current DbContext instance scoped to async flow instead of global state.
    // The middleware sets this value at the beginning of each authenticated request.
    private static readonly AsyncLocal<WeakReference<ApiDbContext?>?> CurrentDbContext = new();

    /// <summary>
    /// Returns null both when nothing was set in this flow and when the referenced context has
    /// already been garbage-collected.
    /// </summary>
    internal static ApiDbContext? Current
    {
        get
        {
            WeakReference<ApiDbContext?>? context = CurrentDbContext.Value;
            return context?.TryGetTarget(out ApiDbContext? dbContext) == true ? dbContext : null;
        }
        // Assigning null clears the slot; any other value is wrapped in a fresh WeakReference that
        // does not keep the context alive.
        set => CurrentDbContext.Value = value is null ? null : new WeakReference<ApiDbContext?>(value);
    }

    public InterceptionResult<int> SavingChanges(DbContextEventData eventData, InterceptionResult<int> result)
    {
        UpdateCurrentDbContext(eventData.Context);
        return result;
    }

    public ValueTask<InterceptionResult<int>> SavingChangesAsync(DbContextEventData eventData, InterceptionResult<int> result, CancellationToken cancellationToken = default)
    {
        UpdateCurrentDbContext(eventData.Context);
        return new ValueTask<InterceptionResult<int>>(result);
    }

    /// <summary>
    /// Runs queued actions only when no transaction is open. Inside an explicit transaction, the
    /// queue waits for TransactionCommitted or is dropped by TransactionRolledBack. For example,
    /// SaveChanges alone runs them here, while SaveChanges followed by Commit runs them at commit.
    /// </summary>
    public async ValueTask<int> SavedChangesAsync(SaveChangesCompletedEventData eventData, int result, CancellationToken cancellationToken = default)
    {
        if (eventData.Context is ApiDbContext dbContext && dbContext.Database is { CurrentTransaction: null })
        {
            await ExecutePostCommitActionsAsync(dbContext);
        }

        return result;
    }

    public int SavedChanges(SaveChangesCompletedEventData eventData, int result)
    {
        if (eventData.Context is ApiDbContext dbContext && dbContext.Database is { CurrentTransaction: null })
        {
            // This hook is synchronous, so it blocks until every queued action has finished before
            // SaveChanges returns.
            ExecutePostCommitActionsAsync(dbContext).GetAwaiter().GetResult();
        }

        return result;
    }

    public void TransactionCommitted(DbTransaction transaction, TransactionEndEventData eventData)
    {
        if (eventData.Context is ApiDbContext dbContext)
        {
            ExecutePostCommitActionsAsync(dbContext).GetAwaiter().GetResult();
        }
    }

    /// <summary>
    /// Discards the queue unrun because the changes it follows were undone; actions queued later
    /// wait for the next save or commit.
    /// </summary>
    public void TransactionRolledBack(DbTransaction transaction, TransactionEndEventData eventData)
    {
        if (eventData.Context is ApiDbContext dbContext)
        {
            AfterChangesPersistedActions.Remove(dbContext);
        }
    }

    public async Task TransactionCommittedAsync(DbTransaction transaction, TransactionEndEventData eventData, CancellationToken cancellationToken = default)
    {
        if (eventData.Context is ApiDbContext dbContext)
        {
            await ExecutePostCommitActionsAsync(dbContext);
        }
    }

    public Task TransactionRolledBackAsync(DbTransaction transaction, TransactionEndEventData eventData, CancellationToken cancellationToken = default)
    {
        if (eventData.Context is ApiDbContext dbContext)
        {
            AfterChangesPersistedActions.Remove(dbContext);
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// This and the following command and query hooks only refresh Current, so any database
    /// activity, not just a save, marks its context as the ambient one.
    /// </summary>
    public InterceptionResult<DbCommand> CommandCreating(CommandCorrelatedEventData eventData, InterceptionResult<DbCommand> result)
    {
        UpdateCurrentDbContext(eventData.Context);
        return result;
    }

    public DbCommand CommandCreated(CommandEndEventData eventData, DbCommand result)
    {
        UpdateCurrentDbContext(eventData.Context);
        return result;
    }

    public DbCommand CommandInitialized(CommandEndEventData eventData, DbCommand result)
    {
        UpdateCurrentDbContext(eventData.Context);
        return result;
    }

    public Expression QueryCompilationStarting(Expression queryExpression, QueryExpressionEventData eventData)
    {
        UpdateCurrentDbContext(eventData.Context);
        return queryExpression;
    }

    public InterceptionResult<DbDataReader> ReaderExecuting(DbCommand command, CommandEventData eventData, InterceptionResult<DbDataReader> result)
    {
        UpdateCurrentDbContext(eventData.Context);
        return result;
    }

    public ValueTask<InterceptionResult<DbDataReader>> ReaderExecutingAsync(DbCommand command, CommandEventData eventData, InterceptionResult<DbDataReader> result, CancellationToken cancellationToken = default)
    {
        UpdateCurrentDbContext(eventData.Context);
        return new ValueTask<InterceptionResult<DbDataReader>>(result);
    }

    public InterceptionResult<object> ScalarExecuting(DbCommand command, CommandEventData eventData, InterceptionResult<object> result)
    {
        UpdateCurrentDbContext(eventData.Context);
        return result;
    }

    public ValueTask<InterceptionResult<object>> ScalarExecutingAsync(DbCommand command, CommandEventData eventData, InterceptionResult<object> result, CancellationToken cancellationToken = default)
    {
        UpdateCurrentDbContext(eventData.Context);
        return new ValueTask<InterceptionResult<object>>(result);
    }

    public InterceptionResult<int> NonQueryExecuting(DbCommand command, CommandEventData eventData, InterceptionResult<int> result)
    {
        UpdateCurrentDbContext(eventData.Context);
        return result;
    }

    public ValueTask<InterceptionResult<int>> NonQueryExecutingAsync(DbCommand command, CommandEventData eventData, InterceptionResult<int> result, CancellationToken cancellationToken = default)
    {
        UpdateCurrentDbContext(eventData.Context);
        return new ValueTask<InterceptionResult<int>>(result);
    }

    /// <summary>
    /// A null context or one that is not an ApiDbContext leaves Current unchanged instead of
    /// clearing it.
    /// </summary>
    private static void UpdateCurrentDbContext(DbContext? context)
    {
        if (context is ApiDbContext dbContext)
        {
            Current = dbContext;
        }
    }

    /// <summary>
    /// GetValue creates the collection on the first call for a context and returns the same one
    /// afterwards. If the save fails, nothing removes the entry, so the actions wait for a later
    /// save or commit, or vanish when the context is collected.
    /// </summary>
    internal static void EnqueueAfterChangesPersistedAction(ApiDbContext dbContext, Func<Task> action)
    {
        ConcurrentCollection<Func<Task>> actions = AfterChangesPersistedActions.GetValue(dbContext, _ => new());
        actions.Add(action);
    }

    private static async Task ExecutePostCommitActionsAsync(ApiDbContext dbContext)
    {
        // Remove takes the queue out before running it. A second trigger for the same context then
        // finds nothing, and any action queued while these run starts a fresh queue.
        if (!AfterChangesPersistedActions.Remove(dbContext, out ConcurrentCollection<Func<Task>>? actions))
        {
            return;
        }

        // When this is null, action failures are swallowed without being logged.
        ILogger<ApiDbContextInterceptor>? logger = GetLogger(dbContext);
        foreach (Func<Task> action in actions)
        {
            // Each action is awaited in turn; a failing one does not stop the rest and never
            // reaches the caller of SaveChanges or Commit.
            try
            {
                await action();
            }
            catch (Exception ex)
            {
                logger?.LogError(ex, "Error while executing after-changes-persisted action");
            }
        }
    }

    private static ILogger<ApiDbContextInterceptor>? GetLogger(ApiDbContext dbContext)
    {
        try
        {
            // Any failure resolving the logger factory, such as from a disposed context, yields
            // null instead of throwing.
            return dbContext.GetService<ILoggerFactory>().CreateLogger<ApiDbContextInterceptor>();
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Weak keys mean an entry lives only as long as its ApiDbContext; ConditionalWeakTable
    /// supports concurrent GetValue and Remove calls.
    /// </summary>
    private static readonly ConditionalWeakTable<ApiDbContext, ConcurrentCollection<Func<Task>>> AfterChangesPersistedActions = new();
}
