using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <summary>
    /// DataManager für die MiddlewareZugriffsProtokoll-Tabelle mit individueller Retention-Logik.
    /// Implementiert die Löschmethoden direkt in der Datenbank-Abfrage.
    /// </summary>
    public class MiddlewareZugriffsProtokollManager : BaseDataManager<MiddlewareZugriffsProtokoll>, IMiddlewareZugriffsProtokollManager
    {
        /// <summary>
        /// Injected so the cutoff time can be controlled, which keeps the retention rule testable
        /// without waiting on the real clock.
        /// </summary>
        private readonly TimeProvider _timeProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="MiddlewareZugriffsProtokollManager"/> class.
        /// </summary>
        /// <param name="apiEnvironment">The API environment instance providing application-wide settings and context.</param>
        public MiddlewareZugriffsProtokollManager(IApiEnvironment apiEnvironment, TimeProvider timeProvider) : base(apiEnvironment)
        {
            _timeProvider = timeProvider;
        }

       
        /// <summary>
        /// Retrieves a list of middleware access protocol entries asynchronously.
        /// </summary>
        /// <remarks>The returned list represents a snapshot of the current data at the time the method is called. 
        /// Modifications to the underlying data source after retrieval will not be reflected in the returned list.</remarks>
        /// <returns>A list of <see cref="MiddlewareZugriffsProtokoll"/> objects representing the access protocol entries.  The list
        /// will be empty if no entries are found.</returns>
        protected override async Task<IReadOnlyList<object>> GetItemListCoreAsync()
        {
            // Loads every entry with no filter or paging, so the result grows with the table until
            // the scheduled deletion runs.
            var list = await EntityQueryBase.ToListAsync();
            return list;
        }


        /// <inheritdoc/>
        public async Task<long> DeleteDataByScheduleAsync()
        {
            try
            {
                //Eintraege loeschen wenn der Zeitschwellwert ueberschritten ist.
                var nowDt = _timeProvider.GetUtcNow();
                // Left join so entries without an access setting still match; for those the cutoff
                // is 14 days. Otherwise AccessLogRetention is clamped to 7..30 days, e.g. 3
                // becomes 7, 45 becomes 30, and 20 gives a cutoff of now minus 20 days.
                var query = from protokoll in EntityDbSet
                            join zugang in DbContext.MiddlewareZugaenge
                                on protokoll.MiddlewareZugangId equals zugang.Id into zugrisff
                            from t in zugrisff.DefaultIfEmpty()
                            where protokoll.Erstellt < nowDt.UtcDateTime.AddDays(t == null ? -14 :
                                                                t.AccessLogRetention < 7 ? -7 :
                                                                t.AccessLogRetention <= 30 ? -t.AccessLogRetention : -30)
                            select protokoll;

                // Deletes in batches of 1000 rather than one statement; the returned count is the
                // total of removed rows across all batches.
                var result = await DbContext.ExecuteDeleteBatchedAsync(query, 
                                                                batchSize: 1000, 
                                                                ApiEnvironment.GetUser());

                return result;
            }
            catch (Exception ex)
            {
                // The exception is handled here and then rethrown, so callers still see the
                // failure and no partial count is returned.
                ExceptionHandler.HandleException(ex);
                throw;
            }
        }
    }
}
