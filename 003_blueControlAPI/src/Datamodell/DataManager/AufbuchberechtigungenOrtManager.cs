using AutoMapper;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.DependencyInjection;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.HostedServices.BackgroundTaskQueue;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <summary>
    /// Provides methods for managing the table order authorization (Aufbuchberechtigung), i.e. the Aufbuchberechtigung per Ort.
    /// </summary>
    /// <param name="apiEnv">The API environment.</param>
    public class AufbuchberechtigungenOrtManager(IApiEnvironment apiEnv) : BaseDataManager<AufbuchberechtigungOrt, AufbuchberechtigungOrtDTO>(apiEnv),
        IAufbuchberechtigungenOrtManager
    {
        /// <inheritdoc/>
        public override bool WriteAenderungsprotokoll { get; } = true;
        /// <inheritdoc/>
        public override bool UsePreCacheCounter { get; } = true;

        /// <inheritdoc/>
        public override Expression<Func<AufbuchberechtigungOrt, string>> SearchFieldTyp { get => e => e.Id.ToString(); }

        /// <inheritdoc/>
        protected override async Task AfterAddingAsync(AufbuchberechtigungOrt entity, IBlueControlPrincipal principal)
        {
            // The time profile manager is resolved on each call rather than held in a field, so
            // each add reaches it through the current API environment.
            ITuerkomponentenZeitprofileManager timeProfileManager = ApiEnvironment.ResolveService<ITuerkomponentenZeitprofileManager>();
            // Adding a door booking right must leave the door component with the time profiles it
            // needs, so this runs after the row is stored.
            await timeProfileManager.EnsureBookupLocationTimeProfilesAsync(entity, principal);
        }

        /// <inheritdoc/>
        protected override async Task AfterDeleteAsync(AufbuchberechtigungOrt entity, IBlueControlPrincipal principal)
        {
            // Resolved per call, like in AfterAddingAsync.
            ITuerkomponentenZeitprofileManager timeProfileManager = ApiEnvironment.ResolveService<ITuerkomponentenZeitprofileManager>();
            // After a door booking right is removed, profiles no longer used by that door
            // component are cleared; only the door component id of the removed row is used.
            await timeProfileManager.RemoveUnusedTimeProfilesForDoorComponentAsync(entity.TuerkomponenteId, principal);
        }

        /// <inheritdoc/>
        protected override async Task AfterAddingRangeAsync(IReadOnlyList<AufbuchberechtigungOrt> entityList, IBlueControlPrincipal principal)
        {
            // Range adds reuse the single-item hook so each row gets the same time profile sync;
            // rows are processed one at a time in list order.
            foreach (AufbuchberechtigungOrt entity in entityList)
                await AfterAddingAsync(entity, principal);
        }

        /// <inheritdoc/>
        protected override async Task AfterDeleteRangeAsync(IReadOnlyList<AufbuchberechtigungOrt> entityList, IBlueControlPrincipal principal)
        {
            // Each removed row triggers its own cleanup, so one door component listed several
            // times is cleaned several times.
            foreach (AufbuchberechtigungOrt entity in entityList)
                await AfterDeleteAsync(entity, principal);
        }

        /// <inheritdoc/>
        protected override string SetProtokollIndexBezeichnung(AufbuchberechtigungOrt entity, AktionsTyp aktionsTyp)
        {
            // Both references are loaded before use so the log label is not built from unloaded
            // navigations.
            DbContext.EnsureReferenceLoaded(entity, (AufbuchberechtigungOrt ao) => ao.Aufbuchberechtigung);
            DbContext.EnsureReferenceLoaded(entity, (AufbuchberechtigungOrt ao) => ao.Tuerkomponente);

            // Null-conditional access keeps a missing reference from throwing; the label then
            // holds only the separator and the other part, e.g. ", 17".
            return entity.Aufbuchberechtigung?.Bezeichnung + ", " + entity.Tuerkomponente?.LanbeNex;
        }

        /// <summary>
        /// Gets all authorizations (Aufbuchberechtigung per Location) for a specific book record authorization (Aufbuchberechtigung).
        /// </summary>
        /// <param name="id">The ID of the book record authorization (Aufbuchberechtigung).</param>
        public List<AufbuchberechtigungOrt> GetItemsByAufbuchberechtigungId(long id)
        {
            // The query runs at once and returns a list, so later changes to the set are not
            // reflected.
            return [.. DbContext.AufbuchberechtigungOrt.Where(e => e.AufbuchberechtigungId == id)];
        }

        /// <summary>
        /// Gets all authorizations (Aufbuchberechtigung per Location) for a door component.
        /// </summary>
        /// <param name="id">The ID of the door component.</param>
        public List<AufbuchberechtigungOrt> GetItemsByTuerkomponenteId(long id)
        {
            return [.. DbContext.AufbuchberechtigungOrt.Where(e => e.TuerkomponenteId == id)];
        }

        /// <summary>
        /// Deletes all authorizations (Aufbuchberechtigung per Location) for a specific book record authorization (Aufbuchberechtigung).
        /// </summary>
        /// <param name="id">The ID of the book record authorization (Aufbuchberechtigung).</param>
        public async Task DeleteAllWithAufbuchIdAsync(long id)
        {
            // Rows are collected into a list first so the deletes below do not run while the query
            // is still being enumerated.
            List<AufbuchberechtigungOrt> items = [.. DbContext.AufbuchberechtigungOrt.Where(e => e.AufbuchberechtigungId == id)];

            // Each row is deleted one by one through DeleteAsync under the current user, so
            // per-row checks, logging and the door profile cleanup in AfterDeleteAsync run for
            // every row; an empty list deletes nothing.
            foreach (AufbuchberechtigungOrt aufbuchberechtigungOrt in items)
                await DeleteAsync(aufbuchberechtigungOrt, ApiEnvironment.GetUserPrincipal(), AktionsTyp.Geloescht, true);
        }
    }
}
