using AutoMapper;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.DependencyInjection;
using blueControlAPI.HostedServices.BackgroundTaskQueue;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.Linq.Expressions;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <summary>
    /// Provides methods for managing the table order authorization (Aufbuchberechtigung), i.e. the Aufbuchberechtigung per period.
    /// </summary>
    /// <param name="apiEnv">The API environment.</param>
    public class AufbuchberechtigungenZeitManager(IApiEnvironment apiEnv) : BaseDataManager<AufbuchberechtigungZeit, AufbuchberechtigungZeitDTO>(apiEnv),
        IAufbuchberechtigungenZeitManager
    {
        /// <inheritdoc/>
        public override bool WriteAenderungsprotokoll { get; } = true;
        /// <inheritdoc/>
        public override bool UsePreCacheCounter { get; } = true;

        /// <inheritdoc/>
        public override Expression<Func<AufbuchberechtigungZeit, string>> SearchFieldTyp { get => e => e.Id.ToString(); }

        /// <summary>
        /// Deletes all authorizations (Aufbuchberechtigung per period) for a specific book record authorization (Aufbuchberechtigung).
        /// </summary>
        /// <param name="id">The ID of the book record authorization (Aufbuchberechtigung).</param>
        public async Task DeleteAllWithAufbuchIdAsync(long id)
        {
            // Rows are collected into a list first so the deletes below do not run while the query
            // is still being enumerated.
            List<AufbuchberechtigungZeit> items = [.. DbContext.AufbuchberechtigungZeit.Where(e => e.AufbuchberechtigungId == id)];

            // Each row goes through DeleteAsync under the current user so per-row checks and
            // logging apply; no rows means nothing happens.
            foreach (AufbuchberechtigungZeit aufbuchberechtigungZeit in items)
                await DeleteAsync(aufbuchberechtigungZeit, ApiEnvironment.GetUserPrincipal(), AktionsTyp.Geloescht, true);
        }

        /// <summary>
        /// Gets all authorizations (Aufbuchberechtigung per period) for a specific book record authorization (Aufbuchberechtigung).
        /// </summary>
        /// <param name="id">The ID of the book record authorization (Aufbuchberechtigung).</param>
        public List<AufbuchberechtigungZeitDTO> GetItemsByAufbuchberechtigungId(long id)
        {
            return Mapper.Map<List<AufbuchberechtigungZeitDTO>>(DbContext.AufbuchberechtigungZeit.Where(e => e.AufbuchberechtigungId == id).ToList());
        }
    }
}
