/*
 * Deletes middleware security log entries that are older than the retention window of their
 * middleware access, in batches, and lists every entry for reads. The cutoff for each entry is
 * computed inside the database query from the joined access row, so a single delete call covers
 * all accesses.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public class MiddlewareSecurityProtokollManager : BaseDataManager<MiddlewareSecurityProtokoll>,
    IMiddlewareSecurityProtokollManager
{
    private TimeProvider _timeProvider;

    public MiddlewareSecurityProtokollManager(IApiEnvironment apiEnvironment, TimeProvider timeProvider) :
        base(apiEnvironment)
    {
        _timeProvider = timeProvider;
    }

    protected override async Task<IReadOnlyList<object>> GetItemListCoreAsync()
    {
        var list = await EntityQueryBase.ToListAsync();
        return list;
    }

    /// <summary>
    ///     Löscht Einträge aus der Datenbank abhängig von dem Retention Zeitraum, der in dem Middleware Zugang hinterlegt ist.
    /// </summary>
    /// <returns>Anzahl der gelöschten Einträge. </returns>
    public async Task<long> DeleteDataByScheduleAsync()
    {
        try
        {
            // Reading the clock once gives every batch the same cutoff.
            var now = _timeProvider.GetUtcNow().UtcDateTime;

            // The left join keeps entries without a matching access, which get 180 days. Other
            // retention values are clamped to the range 7 to 366 days: 3 becomes 7, 30 stays 30,
            // and 500 becomes 366.
            return await DbContext.ExecuteDeleteBatchedAsync(
                EntityDbSet
                    .LeftJoin(DbContext.MiddlewareZugaenge,
                        protokoll => protokoll.MiddlewareZugangId, zugang => zugang.Id,
                        (protokoll, zugang) => new { protokoll, zugang })
                    .Where(t => t.protokoll.Erstellt < now.AddDays(
                        t.zugang == null
                            ? -180
                            : t.zugang.SecurityLogRetention < 7
                                ? -7
                                : t.zugang.SecurityLogRetention <= 366
                                    ? -t.zugang.SecurityLogRetention
                                    : -366))
                    .Select(t => t.protokoll), 1000, ApiEnvironment.GetUser());
        }
        catch (Exception e)
        {
            // The exception is rethrown after handling, so callers still see the failure.
            ExceptionHandler.HandleException(e);
            throw;
        }
    }
}
