/*
 * Adds, deletes and looks up ServiceTuerkomponente rows through the database context held by the
 * injected API environment, and passes the acting Benutzer to the save and delete helpers.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
namespace blueControlAPI.Datamodell.DataManager
{
    public class ServiceTuerkomponentenManager : IServiceTuerkomponentenManager
    {
        private readonly IApiEnvironment _apiEnvironment;
        public ServiceTuerkomponentenManager(IApiEnvironment apiEnvironment)
        {
            _apiEnvironment = apiEnvironment;
        }
        /// <summary>
        /// This is an expression-bodied property, so it is read again on each access and every call
        /// uses the context the environment holds at that moment, not one captured in the
        /// constructor.
        /// </summary>
        private ApiDbContext DbContext => _apiEnvironment.DbContext;
        public async Task AddAsync(ServiceTuerkomponente entity, Benutzer benutzer)
        {
            DbContext.Add(entity);
            await DbContext.SaveChangesAsync(benutzer);
        }
        public async Task<bool> DeleteByIdAsync(long id, Benutzer benutzer)
        {
            var deletedCount = await DbContext.SafeExecuteDeleteAsync(DbContext.ServiceTuerkomponenten.Where(e => e.Id == id), benutzer);
            // Success means exactly one row was removed; an unknown id removes 0 rows and gives
            // false.
            return deletedCount == 1;
        }

        public async Task<ServiceTuerkomponente?> GetByIdAsync(long id)
        {
            // FindAsync looks up by primary key and yields null when no row has that id.
            var item = await DbContext.ServiceTuerkomponenten.FindAsync(id);
            return item;
        }
    }
}
