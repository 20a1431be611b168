/*
 * Resolves labelled value-list entities by their Bezeichnung and builds protocol labels from them,
 * on top of the generic data manager. A lookup by label asks the database for at most two matching
 * ids, so that it can tell "none", "exactly one" and "ambiguous" apart. It returns the single id,
 * returns null when the label is ambiguous, and falls back to AddIdForBezeichnungAsync only when
 * nothing matched. The translated variant tries a second pass over localised "@@" labels before
 * creating anything.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Resources.Localization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <summary>
    /// Base for managers whose entities carry a Bezeichnung. Derived classes opt into creating
    /// missing entries by overriding AddIdForBezeichnungAsync.
    /// </summary>
    public abstract class BaseWertemengenManager<TEntity, TEntityDTO> : BaseDataManager<TEntity, TEntityDTO>
    where TEntity : BaseDataFields, IHasBezeichnung, IHasDataManager<TEntity>
    where TEntityDTO : BaseDataFieldsDTO
    {
        protected BaseWertemengenManager(blueControlAPI.Interface.General.IApiEnvironment apiEnvironment)
        : base(apiEnvironment)
        {
        }

        /// <summary>
        /// Text searches of this manager run against the Bezeichnung column.
        /// </summary>
        public override Expression<Func<TEntity, string>> SearchFieldTyp => e => e.Bezeichnung;

        /// <summary>
        /// Builds the protocol label as "Bezeichnung, Id", for example "Foo, 42", or ", 42" when
        /// the label is null.
        /// </summary>
        protected override string SetProtokollIndexBezeichnung(TEntity entity, Helper.GlobalEnums.AktionsTyp aktionsTyp)
        {
            if (entity is null)
            {
                return "";
            }

            return $"{entity.Bezeichnung ?? ""}, {entity.Id}";
        }

        public override async Task<string?> GetBezeichnungForIdAsync(long id)
        {
            // Yields null both when no entity has this id and when the entity's label is null.
            TEntity? dto = await GetByIdAsync(id);
            return dto?.Bezeichnung;
        }

        public override async Task<long?> GetOrAddIdForBezeichnungAsync(
            string bezeichnung,
            blueControlAPI.Interface.Helper.Authentication.IBlueControlPrincipal principal,
            bool withTransaction = true)
        {
            // Two rows are enough to detect ambiguity without loading every duplicate.
            List<long> ids = await EntityQueryBase
                .Where(e => e.Bezeichnung == bezeichnung)
                .Select(e => e.Id)
                .Take(2)
                .ToListAsync();

            // No match with a non-empty label creates an entry. No match with a null or empty
            // label falls through to null. Two matches, e.g. ids [3, 7], also give null, because
            // the label does not identify a single entity.
            return ids.Count switch
            {
                0 when !string.IsNullOrEmpty(bezeichnung) => await AddIdForBezeichnungAsync(bezeichnung, principal, withTransaction),
                1 => ids[0],
                _ => null,
            };
        }

        /// <summary>
        /// Same as GetOrAddIdForBezeichnungAsync, except that on no exact match it also compares
        /// the label against translations of stored "@@"-prefixed labels.
        /// </summary>
        protected async Task<long?> GetOrAddIdForOptionallyTranslatedBezeichnungAsync(
            Func<IStringLocalizer<L10n>, string, string> translate,
            string bezeichnung,
            blueControlAPI.Interface.Helper.Authentication.IBlueControlPrincipal principal,
            bool withTransaction = true)
        {
            List<long> ids = await EntityQueryBase
                .Where(e => e.Bezeichnung == bezeichnung)
                .Select(e => e.Id)
                .Take(2)
                .ToListAsync();

            return ids.Count switch
            {
                0 when !string.IsNullOrEmpty(bezeichnung) => await GetOrAddIdForTranslatedBezeichnungAsync(),
                1 => ids[0],
                _ => null,
            };

            // Only reached when no stored label equals the input exactly and the input is
            // non-empty.
            async Task<long?> GetOrAddIdForTranslatedBezeichnungAsync()
            {
                // The prefix filter and Substring(2) run in the query. AsAsyncEnumerable switches
                // to client-side evaluation, so the translate delegate, which the database cannot
                // execute, runs on each streamed row.
                var result = await EntityQueryBase
                    .Where(e => e.Bezeichnung != null && e.Bezeichnung.StartsWith("@@"))
                    .Select(e => new { e.Id, Bezeichnung = e.Bezeichnung!.Substring(2) })
                    .AsAsyncEnumerable()
                    .Select(e => new { e.Id, LokalisierteBezeichnung = translate(ApiEnvironment.Loc, e.Bezeichnung) })
                    .Where(e => string.Equals(e.LokalisierteBezeichnung, bezeichnung, StringComparison.CurrentCultureIgnoreCase))
                    .Take(2)
                    .ToListAsync();

                // No translated match creates the entry under the input label. More than one match
                // is treated as ambiguous and yields null.
                return result.Count switch
                {
                    0 => await AddIdForBezeichnungAsync(bezeichnung, principal, withTransaction),
                    1 => result[0].Id,
                    _ => null,
                };
            }
        }

        /// <summary>
        /// Default creates nothing and yields null, so lookups of unknown labels return null unless
        /// a derived manager overrides this.
        /// </summary>
        protected virtual Task<long?> AddIdForBezeichnungAsync(
            string bezeichnung,
            blueControlAPI.Interface.Helper.Authentication.IBlueControlPrincipal principal,
            bool withTransaction = true)
        {
            return Task.FromResult<long?>(null);
        }
    }
}
