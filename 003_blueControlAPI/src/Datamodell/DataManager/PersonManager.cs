/*
 * Provides Person data access on top of the generic base manager and restricts queries to a
 * Mandant when a filter is available. Reads go through EntityQueryBase and writes go through
 * EntityQueryBaseForModification. Each gets its own filter, and both fall back to the unfiltered
 * base query when none is returned. The two per-Mandant filter caches are instance state.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class PersonManager : BaseDataManager<Person, PersonDTO>, IPersonManager, IMandantFilteredDataManager<Person>, ISupportsFilterText<PersonManager, Person, PersonDTO.FeldId>
    {
        #region inject Manager and fields

        private readonly ISystemeinstellungenManager _systemeinstellungenManager;

        // Cache für Mandant-Filter (verhindert wiederholte Expression-Erstellung)
        // Cached auch den kompilierten Delegate für bessere Performance
        private (WeakReference<Mandant> mandant, (Expression<Func<Person, bool>> expression, Lazy<Func<Person, bool>> compiledLambda) filter)? _mandantFilterCache = null;
        /// <summary>
        /// Separate cache for the modification filter. The WeakReference lets the cached Mandant be
        /// garbage-collected, and Lazy delays compiling the delegate until it is first requested.
        /// </summary>
        private (WeakReference<Mandant> mandant, (Expression<Func<Person, bool>> expression, Lazy<Func<Person, bool>> compiledLambda) filter)? _mandantFilterCacheForModification = null;

        public PersonManager(IApiEnvironment apiEnv) : base(apiEnv)
        {
            // Resolved once here and held for the manager's lifetime.
            _systemeinstellungenManager = apiEnv.ResolveService<ISystemeinstellungenManager>();
        }

        #endregion inject Manager and fields

        #region FiterText

        private const string _dbIdPrefix = "DB-ID: ";

        #endregion FiterText

        /// <summary>
        /// Schreibt Stammdaten-Änderungsprotokolle für Person-Änderungen.
        /// </summary>
        public override bool WriteAenderungsprotokoll => true;

        public override bool UsePreCacheCounter => true;

        public override IQueryable<Person> EntityQueryBase
        {
            get
            {
                var mandantFilter = GetMandantFilter();
                // No filter means no restriction, so the full base query is returned.
                if (!mandantFilter.HasValue)
                {
                    return base.EntityQueryBase;
                }
                return base.EntityQueryBase.Where(mandantFilter.Value.filter);
            }
        }

        public IQueryable<Person> EntityQueryBaseForModification
        {
            get
            {
                // Builds on base.EntityQueryBase rather than this class's override, so only the
                // modification filter applies and the read filter is not stacked on top.
                var mandantFilter = GetMandantFilterForModification();
                if (!mandantFilter.HasValue)
                {
                    return base.EntityQueryBase;
                }
                return base.EntityQueryBase.Where(mandantFilter.Value.filter);
            }
        }

    }
}
