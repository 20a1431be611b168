using blueControlAPI.Datamodell.DatabaseContext;

namespace blueControlAPI.Datamodell.DataManager;

public partial class SchliessmedienManager
{
    /// <summary>
    /// Runs a raw query on this manager's database context and returns its result.
    /// </summary>
    private Task<TResult> ExecuteQueryAsync<TResult>(Func<ApiDbContext, Task<TResult>> query) => query(DbContext);
}
