/*
 * Manages DfgKalender records, which are named calendars holding blocking periods
 * (SperrZeitraeume). Every add and update first validates the periods: none may end before it
 * begins, none may overlap, and at most 30 may end today or later. After an update that changes
 * the periods, transactions are created for each door component linked to the calendar so that its
 * locks get recalculated. On delete, the calendar's entries are removed along with it.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager
{
    public class DfgKalenderManager(IApiEnvironment apiEnvironment, TimeProvider timeProvider) :
        BaseWertemengenManager<DfgKalender, DfgKalenderDTO>(apiEnvironment), IDfgKalenderManager
    {
        #region Properties
        /// <summary>
        /// Supplies the UTC date used as "today" in the limit on current periods.
        /// </summary>
        private TimeProvider IdpTimeProvider { get; set; } = timeProvider;

        public override bool UsePreCacheCounter => false;

        public override bool WriteAenderungsprotokoll => true;
        #endregion

        #region Check methods
        protected override Task CheckEntityBeforeAddingAsync(DfgKalender entity)
        {
            CheckSperrZeiträume(entity.SperrZeitraeume);

            return base.CheckEntityBeforeAddingAsync(entity);
        }

        protected override Task CheckEntityBeforeUpdateAsync(DfgKalender entity, DfgKalender entityDb, bool specialFlag, IBlueControlPrincipal principal)
        {
            CheckSperrZeiträume(entity.SperrZeitraeume);

            return base.CheckEntityBeforeUpdateAsync(entity, entityDb, specialFlag, principal);
        }

        protected override Task CheckEntityBeforeUpdateAsync(DfgKalenderDTO entity, DfgKalender entityDb, bool specialFlag, IBlueControlPrincipal principal)
        {
            // The DTO carries its periods in DTO form, so they are mapped to entity entries first;
            // the same validation then runs as for the entity overloads.
            CheckSperrZeiträume(Mapper.Map<ICollection<DfgKalender.DfgKalenderEintrag>>(entity.SperrZeitraeume));

            return base.CheckEntityBeforeUpdateAsync(entity, entityDb, specialFlag, principal);
        }
        #endregion

        #region Hook methods
        protected override async Task AfterUpdateAsync(DfgKalender entityToDB, DfgKalender oldEntityDB, IBlueControlPrincipal principal)
        {
            // SequenceEqual compares position by position, so reordering the same periods also
            // counts as a change and triggers recalculation.
            if (!oldEntityDB.SperrZeitraeume.SequenceEqual(entityToDB.SperrZeitraeume))
            {
                // Hole alle betroffenen Türkomponenten
                List<long> kbListe = await DbContext.Tuerkomponenten
                    .Where(tk => tk.DfgKalenderId == entityToDB.Id)
                    .Select(tk => tk.Id)
                    .ToListAsync();

                // If no door component references this calendar, no transaction is created.
                if (kbListe.Count > 0)
                {
                    // Erzeuge Transaktion für Türkomponenten, damit die DFG-Sperren neu berechnet werden
                    TransaktionenWorker worker = new TransaktionenWorker(ApiEnvironment);
                    await worker.ErzeugeDfgKalenderTransaktionAsync(Helper.IdFilter.FromList(kbListe));
                }
            }
            await base.AfterUpdateAsync(entityToDB, oldEntityDB, principal);
        }

        protected override Task BeforeDeleteAsync(DfgKalender entity, IBlueControlPrincipal principal)
        {
            // The pattern also guards against a null collection; with no entries there is nothing
            // to remove.
            if (entity.SperrZeitraeume is { Count: > 0 })
            {
                // Lösche Kalendereinträge
                DbContext.RemoveRange(entity.SperrZeitraeume);
            }

            return base.BeforeDeleteAsync(entity, principal);
        }
        #endregion

        #region Helper methods
        private void CheckSperrZeiträume(ICollection<DfgKalender.DfgKalenderEintrag> sperrZeitraeume)
        {
            // Prüfungen an den gelieferten Sperrzeiträumen
            if (sperrZeitraeume.Any(e => e.Ende < e.Beginn))
            {
                throw new DfgSperrZeitraumIllegal();
            }

            if (HasOverlappingSpans(sperrZeitraeume))
            {
                throw new DfgSperrZeitraumUeberschneidung();
            }

            // A period stops counting toward the limit once its Ende is before the current UTC
            // date. With 31 periods ending today or later, the check throws. Any number of past
            // periods is allowed.
            DateOnly today = DateOnly.FromDateTime(IdpTimeProvider.GetUtcNow().DateTime);
            if (sperrZeitraeume.Count(z => today <= z.Ende) > 30)
            {
                throw new DfgMaxSperrZeitraeumeInKalenderUeberschritten();
            }
        }

        private static bool HasOverlappingSpans(ICollection<DfgKalender.DfgKalenderEintrag> spans)
        {
            // After sorting by Beginn, comparing neighbours is enough. If period i reached past
            // some later period j, it would also reach the start of i+1, which lies between them.
            var sorted = spans.OrderBy(s => s.Beginn).ToList();

            for (int i = 0; i < sorted.Count - 1; i++)
            {
                // Ends are inclusive, so touching periods count as overlapping. For example, 1–5
                // and 5–8 overlap, while 1–5 and 6–8 do not. With zero or one period the loop does
                // not run.
                if (sorted[i].Ende >= sorted[i + 1].Beginn)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region IBaseDataManager implementation
        public override Expression<Func<DfgKalender, string>> SearchFieldTyp => e => e.Bezeichnung;

        public override async Task<string> GetBezeichnungForIdAsync(long id)
        {
            DfgKalender? entity = await GetByIdAsync(id);
            // Returns null when no calendar has that id.
            return entity?.Bezeichnung;
        }

        public override async Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            // Only looks up an existing calendar by exact name and returns its id, or null if none
            // matches; nothing is added here.
            long? id = await EntityQueryBase
                .Where(e => e.Bezeichnung == bezeichnung)
                .Select(e => (long?)e.Id)
                .FirstOrDefaultAsync();

            return id;
        }

        protected override void CopyFromDTO(DfgKalenderDTO source, DfgKalender destination)
        {
            source.CopyBaseFieldsFrom(destination);
            // Maps the DTO onto the existing tracked entity instead of creating a new instance.
            ApiEnvironment.Mapper.Map<DfgKalenderDTO, DfgKalender>(source, destination);
        }
        #endregion
    }
}
