/*
 * Extension methods on EF Core contexts that fill navigations, build queries for owned and
 * shared-type entities, run batched deletes and updates, and run SQL Server maintenance. The
 * reference loaders use Find when the key is known from the entity and otherwise query through the
 * navigation. GetQueryable and GetOwnedQueryable call each other to walk an ownership chain up to
 * a root set, using FollowNavigation and GetPropertyLambda to build each navigation step. The
 * delete and update helpers check IsRelational. On relational providers they issue one set-based
 * statement; otherwise they load the entities and save through ApiDbContext.SaveChangesAsync with
 * the current user. OptimizeDatabaseAsync uses SMO for index maintenance and then updates
 * statistics, reporting progress and logging failures through the source-generated warnings at the
 * end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Worker.UpdateSettersSinks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Logging;
using Microsoft.Data.SqlClient;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Database = Microsoft.SqlServer.Management.Smo.Database;
using Index = Microsoft.SqlServer.Management.Smo.Index;

namespace blueControlAPI.Helper.Extensions;

internal static partial class DbContextMethods
{
    /// <summary>
    /// Open generic definition of GetOwnedQueryable, taken from a delegate closed over placeholder
    /// object types. GetQueryable closes it with the owner's CLR type, which is only known at
    /// runtime.
    /// </summary>
    private static readonly MethodInfo GetOwnedQueryableMethodInfo
        = new Func<DbContext, IEntityType, INavigation, IQueryable<object>>(GetOwnedQueryable<object, object>)
            .Method.GetGenericMethodDefinition();

    /// <summary>
    /// Open generic definition of EF.Property. GetPropertyLambda closes it per property type to
    /// reach members that have neither a CLR property nor a field.
    /// </summary>
    private static readonly MethodInfo PropertyMethodInfo
        = new Func<object, string, object>(EF.Property<object>).Method.GetGenericMethodDefinition();

    /// <summary>
    /// Seconds, used both as the SMO statement timeout and as the statistics command timeout, so
    /// long maintenance runs are not cut off by the much shorter default command timeout.
    /// </summary>
    private const int OptimizationCommandTimeout = 600;

    /// <summary>
    /// Loads a single reference navigation only when it is not yet marked loaded. It assigns the
    /// result to the navigation, so the entity ends up pointing at the tracked target or at null.
    /// </summary>
    public static void EnsureReferenceLoaded<TEntity, TReference>(
        this DbContext dbContext,
        TEntity entity,
        Expression<Func<TEntity, TReference?>> navigation)
        where TEntity : class
        where TReference : class
    {
        var entry = dbContext
            .Entry(entity);

        var reference = entry
            .Reference(navigation);

        if (reference.IsLoaded)
        {
            return;
        }

        // Non-owned targets whose primary key is known here go through Find, which can answer
        // from the change tracker without a round trip; owned targets and dependents with a key of
        // their own cannot be found by these values and are queried through the navigation instead.
        if (reference.Metadata is INavigation navigationMetadata &&
            !navigationMetadata
                .TargetEntityType
                .IsOwned() &&
            (navigationMetadata.IsOnDependent ||
             navigationMetadata.TargetEntityType.FindPrimaryKey()?.Properties
                 .SequenceEqual(navigationMetadata.ForeignKey.Properties) == true))
        {
            // For a navigation on the dependent, the values come from this entity's foreign key.
            // For the principal side of a one-to-one whose key is shared, they come from this
            // entity's principal key, which equals the target's primary key.
            var keyValues = GetKeyValues(
                navigationMetadata,
                entry);

            reference
                .CurrentValue = dbContext
                .Find<TReference>(keyValues);

            return;
        }

        // Fallback for owned targets and other principal-side references. The navigation query is
        // forced to tracking, so the result joins the change tracker even when the context
        // defaults to no-tracking. FirstOrDefault leaves the navigation null when no row matches.
        reference
            .CurrentValue = reference
            .Query()
            .AsTracking()
            .FirstOrDefault();
    }

    /// <summary>
    /// Async twin of EnsureReferenceLoaded with the same choice between Find and a navigation
    /// query; the cancellation token reaches both database calls.
    /// </summary>
    public static async Task EnsureReferenceLoadedAsync<TEntity, TReference>(
        this DbContext dbContext,
        TEntity entity,
        Expression<Func<TEntity, TReference?>> navigation,
        CancellationToken cancellationToken = default)
        where TEntity : class
        where TReference : class
    {
        var entry = dbContext
            .Entry(entity);

        var reference = entry
            .Reference(navigation);

        if (reference.IsLoaded)
        {
            return;
        }

        // The condition holds when the target is not owned and either the navigation sits on the
        // dependent or the target's primary key is exactly the foreign key properties in the same
        // order, since SequenceEqual also compares order.
        if (reference.Metadata is INavigation navigationMetadata &&
            !navigationMetadata
                .TargetEntityType
                .IsOwned() &&
            (navigationMetadata.IsOnDependent ||
             navigationMetadata.TargetEntityType.FindPrimaryKey()?.Properties
                 .SequenceEqual(navigationMetadata.ForeignKey.Properties) == true))
        {
            var keyValues = GetKeyValues(
                navigationMetadata,
                entry);

            reference
                .CurrentValue = await dbContext
                .FindAsync<TReference>(
                    keyValues,
                    cancellationToken);

            return;
        }

        reference
            .CurrentValue = await reference
            .Query()
            .AsTracking()
            .FirstOrDefaultAsync(cancellationToken);
    }

    /// <summary>
    /// Loads a collection navigation through its entry. Unlike the reference loaders, this method
    /// has no IsLoaded check and no Find path of its own.
    /// </summary>
    public static void EnsureCollectionLoaded<TEntity, TReference>(
        this DbContext dbContext,
        TEntity entity,
        Expression<Func<TEntity, IEnumerable<TReference>?>> navigation)
        where TEntity : class
        where TReference : class
    {
        var entry = dbContext
            .Entry(entity);

        var collection = entry
            .Collection(navigation);

        collection
            .Load(LoadOptions.ForceIdentityResolution);
    }

    /// <summary>
    /// Async twin of EnsureCollectionLoaded.
    /// </summary>
    public static async Task EnsureCollectionLoadedAsync<TEntity, TReference>(
        this DbContext dbContext,
        TEntity entity,
        Expression<Func<TEntity, IEnumerable<TReference>?>> navigation,
        CancellationToken cancellationToken = default)
        where TEntity : class
        where TReference : class
    {
        var entry = dbContext
            .Entry(entity);

        var collection = entry
            .Collection(navigation);

        await collection
            .LoadAsync(LoadOptions.ForceIdentityResolution, cancellationToken);
    }

    /// <summary>
    /// Loads every navigation of the entity except owned types that are eager-loaded and mapped
    /// into a container column, because those are stored in the owner's own row.
    /// </summary>
    public static void EnsureNavigationsLoaded<TEntity>(
        this DbContext dbContext,
        TEntity entity)
        where TEntity : class
    {
        var entry = dbContext
            .Entry(entity);

        foreach (var navigation in entry.Navigations)
        {
            // The three tests are ORed, so a navigation is skipped only when all of them fail: it
            // is eager-loaded, its target is owned, and the container column name is non-empty.
            // For example, an owned type stored in a JSON column is skipped, while an owned type
            // kept in its own table is loaded.
            if (!navigation.Metadata.IsEagerLoaded ||
                !navigation.Metadata.TargetEntityType.IsOwned() ||
                String.IsNullOrEmpty(navigation
                    .Metadata
                    .TargetEntityType
                    .GetContainerColumnName()))
            {
                navigation.Load(LoadOptions.ForceIdentityResolution);
            }
        }
    }

    /// <summary>
    /// Async twin of EnsureNavigationsLoaded; each navigation load is awaited before the next
    /// starts.
    /// </summary>
    public static async Task EnsureNavigationsLoadedAsync<TEntity>(
        this DbContext dbContext,
        TEntity entity,
        CancellationToken cancellationToken = default)
        where TEntity : class
    {
        var entry = dbContext
            .Entry(entity);

        foreach (var navigation in entry.Navigations)
        {
            if (!navigation.Metadata.IsEagerLoaded ||
                !navigation.Metadata.TargetEntityType.IsOwned() ||
                String.IsNullOrEmpty(navigation
                    .Metadata
                    .TargetEntityType
                    .GetContainerColumnName()))
            {
                await navigation.LoadAsync(LoadOptions.ForceIdentityResolution, cancellationToken);
            }
        }
    }

    /// <summary>
    /// Collects key values for Find in the order of the key properties. It returns null as soon as
    /// a value is null or the property is a shadow property, because a partial key cannot identify
    /// a row. Example: a composite key with values (1, null) yields null, while (1, 5) yields [1,
    /// 5].
    /// </summary>
    private static object?[]? GetKeyValues<TEntity>(
        INavigation navigation,
        EntityEntry<TEntity> entityEntry)
        where TEntity : class
    {
        IReadOnlyList<IProperty> properties = navigation.IsOnDependent
            ? navigation.ForeignKey.Properties
            : navigation.ForeignKey.PrincipalKey.Properties;

        var keyValues = new object?[properties.Count];

        for (var i = 0; i < keyValues.Length; i++)
        {
            var property = properties[i];

            var value = !property.IsShadowProperty()
                ? entityEntry
                    .Property(property)
                    .CurrentValue
                : null;

            if (value is null)
            {
                return null;
            }

            keyValues[i] = value;
        }

        return keyValues;
    }

    /// <summary>
    /// Returns a query root for any entity type, including owned and shared-type entity types that
    /// have no plain DbSet.
    /// </summary>
    public static IQueryable<T> GetQueryable<T>(
        this DbContext dbContext,
        IEntityType entityType)
        where T : class
    {
        var ownership = entityType
            .FindOwnership();

        // Owned types are reached from their owner. The closed GetOwnedQueryable is invoked by
        // reflection with the owner's CLR type and calls back into GetQueryable for that owner. A
        // chain such as A owns B owns C therefore becomes Set<A>().Select(a => a.B).Select(b =>
        // b.C).
        if (ownership is not null)
        {
            return (IQueryable<T>)GetOwnedQueryableMethodInfo
                .MakeGenericMethod(
                    ownership.PrincipalEntityType.ClrType,
                    typeof(T))
                .Invoke(
                    null,
                    [ dbContext, ownership.PrincipalEntityType, ownership.PrincipalToDependent ])!;
        }

        // A shared-type entity type shares its CLR type with other entity types, so it must be
        // addressed by its entity type name instead of by CLR type alone.
        if (!entityType.HasSharedClrType)
        {
            return dbContext
                .Set<T>();
        }

        return dbContext
            .Set<T>(entityType.Name);
    }

    /// <summary>
    /// Builds the owned entity's query by taking the owner's query root and following the
    /// navigation from owner to owned type.
    /// </summary>
    public static IQueryable<TChild> GetOwnedQueryable<TOwner, TChild>(
        this DbContext dbContext,
        IEntityType principalEntityType,
        INavigation principalToDependent)
        where TOwner : class
        where TChild : class
    {
        var queryable = dbContext
            .GetQueryable<TOwner>(principalEntityType);

        return queryable
            .FollowNavigation<TOwner, TChild>(principalToDependent);
    }

    /// <summary>
    /// A collection navigation flattens the children of all owners with SelectMany; a reference
    /// navigation projects one child per owner with Select.
    /// </summary>
    public static IQueryable<TChild> FollowNavigation<TOwner, TChild>(
        this IQueryable<TOwner> queryable,
        INavigation navigation)
        where TOwner : class
        where TChild : class
    {
        if (navigation.IsCollection)
        {
            var propertyLambda = GetPropertyLambda<TOwner, IEnumerable<TChild>>(navigation);

            return queryable
                .SelectMany(propertyLambda);
        }

        var selectProperty = GetPropertyLambda<TOwner, TChild>(navigation);

        return queryable
            .Select(selectProperty);
    }

    /// <summary>
    /// Builds e =&gt; e.Member for a property or navigation, so the expression stays translatable
    /// by EF Core. It prefers the mapped CLR property, then the backing field, and otherwise calls
    /// EF.Property by name for shadow members.
    /// </summary>
    public static Expression<Func<TEntity, TProperty>> GetPropertyLambda<TEntity, TProperty>(
        IReadOnlyPropertyBase property)
        where TEntity : class
    {
        var parameter = Expression.Parameter(
            typeof(TEntity),
            "e");

        Expression property2;

        // switch (true) with when guards acts as an if/else chain, tested from top to bottom.
        switch (true)
        {
            case true when property.PropertyInfo is not null:
                property2 = Expression.Property(parameter, property.PropertyInfo);
                break;

            case true when property.FieldInfo is not null:
                property2 = Expression.Field(parameter, property.FieldInfo);
                break;

            default:
                var methodCallExpression = Expression.Call(
                    PropertyMethodInfo.MakeGenericMethod(property.ClrType),
                    parameter,
                    Expression.Constant(property.Name));

                property2 = methodCallExpression;
                break;
        }

        // Value-typed members are converted when TProperty differs: an int read as object is
        // boxed, and an int read as int? is lifted. Reference types are left as they are, since
        // Expression.Lambda accepts a reference body that is assignable to TProperty.
        if (property2.Type != typeof(TProperty) &&
            property2.Type.IsValueType)
        {
            property2 = Expression.Convert(property2, typeof(TProperty));
        }

        var propertyLambda = Expression.Lambda<Func<TEntity, TProperty>>(
            property2,
            parameter);

        return propertyLambda;
    }

    /// <summary>
    /// Starts a transaction only when one is needed and none is active on the context, and returns
    /// null otherwise. A null result means the caller runs inside an outer transaction or needs
    /// none, so it should commit or dispose only a transaction it actually received.
    /// </summary>
    public static async Task<IDbContextTransaction?> BeginTransactionIfNeededAsync(
        this DbContext dbContext,
        bool needed = true)
    {
        if (needed &&
            dbContext.Database.CurrentTransaction == null)
        {
            var res = await dbContext
                .Database
                .BeginTransactionAsync();

            return res;
        }

        return null;
    }

    /// <summary>
    /// Deletes matching rows in passes of at most batchSize and stops when a pass removes fewer
    /// than batchSize. The same Take query is reissued each time, which works because deleted rows
    /// no longer match. Example: batchSize 100 and 250 rows give passes of 100, 100 and 50,
    /// returning 250. With exactly 200 rows, a third pass returns 0 and ends the loop.
    /// </summary>
    public static async Task<long> ExecuteDeleteBatchedAsync<T>(
        this ApiDbContext apiDbContext,
        IQueryable<T> items,
        int batchSize,
        Benutzer currentUser,
        CancellationToken cancellationToken = default)
        where T : class
    {
        var batchedItems = items
            .Take(batchSize);

        long deletedItems = 0;

        int processed;

        do
        {
            processed = await apiDbContext
                .SafeExecuteDeleteAsync(
                    batchedItems,
                    currentUser,
                    cancellationToken);

            deletedItems += processed;
        } while (processed >= batchSize);

        return deletedItems;
    }

    /// <summary>
    /// On relational providers the delete runs as one set-based statement in the database,
    /// bypassing the change tracker and the SaveChangesAsync overload, so currentUser is not used
    /// there. Otherwise the entities are loaded, removed and saved with currentUser, and the count
    /// of loaded entities is returned.
    /// </summary>
    public static async Task<int> SafeExecuteDeleteAsync<T>(
        this ApiDbContext apiDbContext,
        IQueryable<T> items,
        Benutzer currentUser,
        CancellationToken cancellationToken = default)
        where T : class
    {
        if (apiDbContext
            .Database
            .IsRelational())
        {
            var rowsAffected = await items
                .ExecuteDeleteAsync(cancellationToken);

            return rowsAffected;
        }

        var itemsList = await items
            .ToListAsync(cancellationToken);

        // Returns before SaveChangesAsync, so nothing is saved when no entity matched.
        if (itemsList.Count < 1)
        {
            return 0;
        }

        apiDbContext
            .RemoveRange(itemsList);

        await apiDbContext
            .SaveChangesAsync(
                currentUser,
                cancellationToken);

        return itemsList.Count;
    }

    /// <summary>
    /// Batched update with the same stop rule as ExecuteDeleteBatchedAsync: passes continue while a
    /// pass reports at least batchSize rows, each pass reissuing the same Take query.
    /// </summary>
    public static async Task<long> ExecuteUpdateBatchedAsync<T>(
        this ApiDbContext apiDbContext,
        IQueryable<T> items,
        int batchSize,
        Benutzer currentUser,
        Action<IUpdateSettersSink<T>> setPropertyCalls,
        CancellationToken cancellationToken = default)
        where T : class
    {
        var batchedItems = items
            .Take(batchSize);

        long updatesItems = 0;

        int processed;

        if (apiDbContext
            .Database
            .IsRelational())
        {
            do
            {
                processed = await batchedItems
                    .RelationalExecuteUpdateAsync(
                        setPropertyCalls,
                        cancellationToken);

                updatesItems += processed;
            } while (processed >= batchSize);
        }
        else
        {
            // The setter calls are recorded once into an entity sink and reused for every pass.
            // The relational branch instead replays setPropertyCalls inside each
            // ExecuteUpdateAsync call.
            UpdateSettersEntityPropertySink<T> sink = new();

            setPropertyCalls(sink);

            do
            {
                processed = await apiDbContext
                    .IterativeExecuteUpdateAsync(
                        batchedItems,
                        currentUser,
                        sink,
                        cancellationToken);

                updatesItems += processed;
            } while (processed >= batchSize);
        }

        return updatesItems;
    }

    /// <summary>
    /// Single unbatched update. Relational providers get one set-based UPDATE; otherwise the
    /// entities are loaded, the recorded setters are applied to each one, and the changes are saved
    /// with currentUser.
    /// </summary>
    public static async Task<int> SafeExecuteUpdateAsync<T>(
        this ApiDbContext apiDbContext,
        IQueryable<T> items,
        Benutzer currentUser,
        Action<IUpdateSettersSink<T>> setPropertyCalls,
        CancellationToken cancellationToken = default)
        where T : class
    {
        if (apiDbContext
            .Database
            .IsRelational())
        {
            var affectedRowsRelational = await items
                .RelationalExecuteUpdateAsync(
                    setPropertyCalls,
                    cancellationToken);

            return affectedRowsRelational;
        }

        UpdateSettersEntityPropertySink<T> sink = new();

        setPropertyCalls(sink);

        var affectedRowsNonRelational = await apiDbContext
            .IterativeExecuteUpdateAsync(
                items,
                currentUser,
                sink,
                cancellationToken);

        return affectedRowsNonRelational;
    }

    /// <summary>
    /// Wraps EF Core's ExecuteUpdateAsync builder in an IUpdateSettersSink, so one setPropertyCalls
    /// delegate drives both the SQL update and the in-memory fallback. Returns the row count
    /// reported by the database.
    /// </summary>
    private static async Task<int> RelationalExecuteUpdateAsync<T>(
        this IQueryable<T> items,
        Action<IUpdateSettersSink<T>> setPropertyCalls,
        CancellationToken cancellationToken)
        where T : class
    {
        var rowsAffected = await items
            .ExecuteUpdateAsync(
                builder =>
                {
                    var sink = new UpdateSettersBuilderSink<T>(builder);

                    setPropertyCalls(sink);
                },
                cancellationToken);

        return rowsAffected;
    }

    /// <summary>
    /// Loads every matching entity, lets the sink write its recorded values through each entry,
    /// then saves all changes in a single SaveChangesAsync call. The result is the number of loaded
    /// entities, which counts each one even if a setter leaves its value unchanged.
    /// </summary>
    private static async Task<int> IterativeExecuteUpdateAsync<T>(
        this ApiDbContext apiDbContext,
        IQueryable<T> items,
        Benutzer currentUser,
        UpdateSettersEntityPropertySink<T> sink,
        CancellationToken cancellationToken)
        where T : class
    {
        var itemsList = await items
            .ToListAsync(cancellationToken);

        if (itemsList.Count < 1)
        {
            return 0;
        }

        foreach (var item in itemsList)
        {
            sink.Apply(apiDbContext
                .Entry(item));
        }

        await apiDbContext
            .SaveChangesAsync(
                currentUser,
                cancellationToken);

        return itemsList.Count;
    }

    /// <summary>
    /// Does work only on SQL Server and only when the context's connection is a SqlConnection; in
    /// any other case it returns at once. Optional index maintenance runs first, then the
    /// statistics update, with progress reported as (step, total, label).
    /// </summary>
    public static async Task OptimizeDatabaseAsync(
        this DbContext dbContext,
        IApiEnvironment apiEnvironment,
        ILogger logger,
        IBlueControlPrincipal principal,
        bool withIndexRebuild = false,
        Func<int, int, string, Task>? onProgressChange = null,
        CancellationToken cancellationToken = default)
    {
        if (!dbContext
            .Database
            .IsSqlServer())
        { return; }

        var connection = dbContext
            .Database
            .GetDbConnection()
            as SqlConnection;

        if (connection is null)
        {
            return;
        }

        // The connection is opened here if needed and is not closed again by this method.
        if (connection.State != ConnectionState.Open)
        {
            await connection
                .OpenAsync(cancellationToken);
        }

        // The SMO objects wrap the same connection, so index work runs on the context's connection
        // under the longer statement timeout.
        var serverConnection = new ServerConnection(connection);

        serverConnection.StatementTimeout = OptimizationCommandTimeout;

        var server = new Server(serverConnection);

        var database = new Database(
            server,
            connection.Database);

        // One step is reserved for the statistics update. Example: with 3 indexes, totalSteps
        // becomes 4, the indexes report steps 0 to 2, and statistics reports step 3 of 4. Without
        // index rebuild, statistics reports step 0 of 1.
        var totalSteps = 1;

        if (withIndexRebuild)
        {
            totalSteps = await ReorganizeIndexesAsync(
                database,
                logger,
                onProgressChange,
                totalSteps);
        }

        if (onProgressChange is not null)
        {
            await onProgressChange(totalSteps - 1, totalSteps, "Updating statistics");
        }

        try
        {
            // When the login is neither sysadmin nor dbo but may impersonate dbo, sp_updatestats
            // runs under EXECUTE AS USER dbo; otherwise it runs directly. RESAMPLE makes each
            // statistic reuse its most recent sample rate.
            await using var command = new SqlCommand(
                """
                IF NOT IS_SRVROLEMEMBER('sysadmin') = 1
                    AND USER_NAME() <> 'dbo'
                    AND HAS_PERMS_BY_NAME('dbo', 'USER', 'IMPERSONATE') = 1
                    BEGIN
                        EXEC (N'EXEC sys.sp_updatestats @resample = ''RESAMPLE''') AS USER = N'dbo';
                    END
                ELSE
                    BEGIN
                        EXEC sys.sp_updatestats @resample = 'RESAMPLE';
                    END
                """,
                connection);

            command.CommandTimeout = OptimizationCommandTimeout;

            await command.ExecuteNonQueryAsync(cancellationToken);
        }
        catch (SqlException e) when (e.Number is 15247 or 15517)
        {
            // Only the two error numbers in the filter land here; any other exception propagates.
            // The failure is logged and written to the system protocol, and SMO's
            // UpdateIndexStatistics is used as the fallback.
            UpdateStatisticsFailed(
                logger,
                e,
                database.Name);

            // The protocol writer needs an ApiDbContext: the given context is reused if it is one,
            // otherwise one is resolved from the environment.
            var apiDbContext = (dbContext as ApiDbContext)
                               ?? apiEnvironment
                                   .ResolveService<ApiDbContext>();

            await SystemprotokollWriter
                .WriteProtokollAsync(
                    apiDbContext,
                    GlobalEnums.SystemEreignisGruppe.System,
                    GlobalEnums.SystemEreignis.SystemDatabaseUpdateStatsPermissionError,
                    database.Name,
                    principal);

            database
                .UpdateIndexStatistics();
        }
    }

    /// <summary>
    /// Collects the indexes of tables, views and user-defined functions, adds their count to
    /// totalSteps, and returns the new total. For a table with a heap, only its heap entry is kept,
    /// so the whole table is rebuilt instead of reorganizing each of its indexes. Other tables
    /// contribute all their indexes.
    /// </summary>
    private static async Task<int> ReorganizeIndexesAsync(
        Database database,
        ILogger logger,
        Func<int, int, string, Task>? onProgressChange,
        int totalSteps)
    {
        var indexes = database.Tables
            .Cast<Table>()
            .SelectMany(
                t => t.HasHeapIndex
                    ? t.Indexes.Cast<Index>()
                        .Where(h => h.IndexType == IndexType.HeapIndex)
                    : t.Indexes.Cast<Index>())
            .Concat(database
                .Views
                .Cast<View>()
                .SelectMany(v => v.Indexes.Cast<Index>()))
            .Concat(database
                .UserDefinedFunctions
                .Cast<UserDefinedFunction>()
                .SelectMany(v => v.Indexes.Cast<Index>()))
            .ToList();

        totalSteps += indexes.Count;

        var i = 0;

        foreach (var index in indexes)
        {
            if (onProgressChange is not null)
            {
                // The label is the parent object's name passed through StringHelper.RemovePrefix
                // with "tbl". When the parent is not a named SMO object, the index's own name is
                // used instead.
                await onProgressChange(i, totalSteps, $"Reorganizing {(index.Parent is NamedSmoObject parent ? StringHelper.RemovePrefix(parent.Name.AsSpan(), "tbl".AsSpan(), StringComparison.Ordinal) : index.Name.AsSpan())}");
            }

            // Failures are logged per index and the loop continues, so one failing index neither
            // stops the remaining maintenance nor throws out of the method.
            try
            {
                // Heap entries are collected only from tables, so casting Parent to Table holds
                // here.
                if (index.IndexType == IndexType.HeapIndex)
                {
                    ((Table)index.Parent)
                        .Rebuild();
                }
                else
                {
                    index
                        .Reorganize();
                }
            }
            catch (Exception e)
            {
                IndexReorganizeFailed(
                    logger,
                    e,
                    index.ToString());
            }

            // i advances for every index, failed or not, so the reported step stays in line with
            // the list position.
            i++;
        }

        return totalSteps;
    }

    /// <summary>
    /// Reports whether the entity's table exists in SQL Server. Other providers, and entity types
    /// without a table name, get true without any query.
    /// </summary>
    public static async Task<bool> TableExistsAsync(
        this AvDbContext avDbContext,
        IEntityType entityType,
        CancellationToken cancellationToken = default)
    {
        if (!avDbContext
            .Database
            .IsSqlServer())
        {
            return true;
        }

        // Without a configured schema, the current user's default schema is read with
        // SCHEMA_NAME(). The column is aliased Value because EF Core's scalar SqlQueryRaw reads a
        // column of that name.
        var schema = entityType
            .GetSchema()
                     ?? await avDbContext
                         .Database
                         .SqlQueryRaw<string>("SELECT Value = SCHEMA_NAME()")
                         .SingleAsync(cancellationToken);

        var tableName = entityType
            .GetTableName();

        if (tableName is not null)
        {
            // Only sys.tables is searched, so a view with that name gives false. nameof(tableName)
            // yields "tableName", which matches @tableName in the query text, so renaming the
            // local would also rename the parameter.
            return await avDbContext
                .Database
                .SqlQueryRaw<bool>(
                    """
                    SELECT Value = IIF(
                        EXISTS(SELECT 1
                               FROM sys.tables T
                               JOIN sys.schemas S ON S.schema_id = T.schema_id
                               WHERE S.name = @schemaName
                                 AND T.name = @tableName),
                        CAST(1 AS bit),
                        CAST(0 AS bit))
                    """,
                    new SqlParameter("schemaName", schema),
                    new SqlParameter(nameof(tableName), tableName))
                .SingleAsync(cancellationToken);
        }

        return true;
    }

    /// <summary>
    /// Resets tracked state so a following SaveChanges writes nothing. Added entries are detached,
    /// since they never reached the database. The default branch can only be Modified or Deleted,
    /// and those entries become Unchanged. Detached and Unchanged entries are left as they are.
    /// </summary>
    public static void DiscardChanges(
        this DbContext dbContext)
    {
        foreach (var entry in dbContext.ChangeTracker.Entries())
        {
            switch (entry.State)
            {
                case EntityState.Added:
                    entry.State = EntityState.Detached;
                    break;

                case EntityState.Detached:
                    break;

                case EntityState.Unchanged:
                    break;

                default:
                    entry.State = EntityState.Unchanged;
                    break;
            }
        }
    }

    /// <summary>Failed to reorganize index {index}</summary>
    [LoggerMessage(LogLevel.Warning, "Failed to reorganize index {index}")]
    private static partial void IndexReorganizeFailed(
        ILogger logger,
        Exception e,
        string index);

    /// <summary>Failed to update statistics in "{database}" using sys.sp_updatestats because the user has not the necessary permissions (user is neither database owner nor member of the sysadmin role; see https://learn.microsoft.com/sql/relational-databases/system-stored-procedures/sp-updatestats-transact-sql#permissions). Falling back to only updating user-table-statistics.</summary>
    [LoggerMessage(LogLevel.Warning, "Failed to update statistics in \"{database}\" using sys.sp_updatestats because the user has not the necessary permissions (user is neither database owner nor member of the sysadmin role; see https://learn.microsoft.com/sql/relational-databases/system-stored-procedures/sp-updatestats-transact-sql#permissions). Falling back to only updating user-table-statistics.")]
    private static partial void UpdateStatisticsFailed(
        ILogger logger,
        Exception e,
        string database);
}
