/*
 * Lists door components for two views, the employee-transponder assignment list and the sort
 * matrix. Both first resolve the optional mandant into a filter, then build an EF Core query,
 * project it to DTOs with AutoMapper, and hydrate the loaded DTOs. The assignment list is returned
 * whole as one page, while the matrix is sliced by SliceAsync. Two private helpers read a
 * component's newest battery history entry and build a DeviceData actuator configuration from its
 * first two actuators.
 */
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Tap;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;


namespace blueControlAPI.Datamodell.DataManager {
    public partial class TuerkomponentenManager : BaseDataManager<Tuerkomponente,TuerkomponenteDTO>, ITuerkomponentenManager
    {
        /// <inheritdoc cref="ITuerkomponentenManager.GetAllDtosForMitarbeiterTransponderAssignment"/>
        public async Task<PagedResult<TuerkomponenteDTO>> GetAllDtosForMitarbeiterTransponderAssignment(long? mandant = null) {
            // Without a mandant the filter stays null and IfNotNullThenWhere adds no condition, so
            // every tenant's components are listed; an unknown mandant id matches no component.
            var mandantEntity = mandant.HasValue ? await DbContext!.Mandanten.FindAsync(mandant.GetValueOrDefault()) : null;
            // Only the first element of the tuple returned by GetMandantFilter, the filter
            // expression, is used here.
            var mandantenFilterExpression = mandantEntity != null ? GetMandantFilter(mandantEntity).Item1 : null;
            // This flag is captured into the query as a constant; when it is true, Where(tk =>
            // !mandantUnbekannt) rejects every row, so an empty list comes back instead of the
            // unfiltered set.
            var mandantUnbekannt = mandant.HasValue && mandantEntity == null;

            // Unlike the sort matrix, this list requires ZutrittAktiv and excludes Aufbuchleser
            // together, and it is ordered by KomponentenId then LanbeNex for display.
            var allEntities = await EntityQueryBase
                .IfNotNullThenWhere(mandantenFilterExpression, mandantenFilterExpression => mandantenFilterExpression)
                .Where(tk => !mandantUnbekannt)
                .Where(tk =>
                    !tk.Depot // Kein depot
                    &&
                        tk.ZutrittAktiv == true // Zutrittskkomponente
                        &&
                        (int?)tk.Bauform != (int?)TuerkomponenteDTO.Bauformen.Aufbuchleser) // die Tk ist KEIN Aufbuchleser.
                .ProjectTo<TuerkomponenteDTO>(ApiEnvironment.Mapper.ConfigurationProvider)
                .OrderBy(tk => tk.KomponentenId)
                .ThenBy(tk => tk.LanbeNex)
                .ToListAsync();

            // Hydration runs after ToListAsync, so it works on DTOs already in memory rather than
            // inside the SQL query.
            await HydrateDtosAsync(allEntities, true);

            // Page and page size are both 0 and the total equals the count, so the whole list is a
            // single page; for example, 37 matches give (list, 0, 0, 37).
            var pagedResult = new PagedResult<TuerkomponenteDTO>(allEntities, 0, 0, allEntities.Count);

            return pagedResult;
        }

        #region SortMatrix

        /// <inheritdoc cref="ITuerkomponentenManager.GetAllSortMatrixDtos"/>
        public async Task<PagedResult<TuerkomponenteMatrixDTO>> GetAllSortMatrixDtos(long? mandant = null, int page = 0, int pageSize = 0, bool skipTotal = false)
        {
            // An unknown mandant id leaves mandantEntity null; such a request matches no component.
            Mandant? mandantEntity = mandant.HasValue ? await DbContext!.Mandanten.FindAsync(mandant.GetValueOrDefault()) : null;
            var mandantenFilterExpression = mandantEntity != null ? GetMandantFilter(mandantEntity).Item1 : null;
            var mandantUnbekannt = mandant.HasValue && mandantEntity == null;

            // A component passes only if it is not in the depot, is not an Aufbuchleser unless
            // ZutrittAktiv is true, and, if it is online, is Aktiv with an active Zkz when it is
            // an Onlineleser. For example, an active online reader with no Zkz is excluded, and so
            // is an Aufbuchleser with ZutrittAktiv false.
            var query = EntityQueryBase.IfNotNullThenWhere(mandantenFilterExpression, (mandantenFilterExpression) => mandantenFilterExpression)
                .Where(tk => !mandantUnbekannt)
                .Where(tk =>
                    !tk.Depot   // Kein Depot
                    &&
                    (
                        // Zutrittskomponente, oder jedenfalls kein Aufbuchleser
                        tk.ZutrittAktiv == true
                        ||
                        (int?)tk.Bauform != (int?)TuerkomponenteDTO.Bauformen.Aufbuchleser
                    )
                    &&
                    (
                        // Keine Onlinekomponente, oder eine aktive Onlinekomponente
                        !tk.OnlineKomponente
                        ||
                        (
                            tk.Aktiv == true
                            &&
                            (
                                // Kein Onlineleser, oder die Komponente hat nen ZKZ, welcher zudem aktiv ist
                                (int?)tk.Bauform != (int?)TuerkomponenteDTO.Bauformen.Onlineleser
                                ||
                                tk.Zkz != null && tk.Zkz.Aktiv
                            )
                        )
                    )
                )
                // 🎯 Projektion auf DTO
                .ProjectTo<TuerkomponenteMatrixDTO>(ApiEnvironment.Mapper.ConfigurationProvider);

            // A pageSize of 0 means no paging, so no ordering is added and the row order is left
            // to the database.
            if (pageSize > 0)
            {
                query = query.OrderBy(tk => tk.Id); // ✅ OrderBy erforderlich für Skip/Take
            }

            // 🎯 Paging (Total + Werte)
            var allEntities = await query.SliceAsync(page, pageSize, skipTotal);

            // The slice result is a tuple; only its list is hydrated, and the total it carries
            // stays untouched.
            await HydrateDtosAsync(allEntities.list, true);

            // The page and pageSize passed in are carried into the result, so callers see the same
            // values they requested.
            var pagedResult = PagedResult.FromSliceResult(allEntities, page, pageSize);

            return pagedResult;
        }
        #endregion SortMatrix

        /// <summary>
        /// Falls back to the given capacity when the component has no history; for example, no rows
        /// and a fallback of 80 give (null, 80, false, false, false).
        /// </summary>
        private async Task<(DateTime? EventErzeugt, int? Restkapazitaet, bool InnenwiderstandKritisch, bool LebensdauerUeberschritten, bool KapazitaetVerbraucht)> GetLetzteBatterieHistorieAsync(long tuerkomponenteId, int? batterieRestkapazitaetFallback)
        {
            // Orders by EventErzeugt descending and takes the first row, so only the newest event
            // counts, and only these five columns are read.
            var letzterEintrag = await DbContext!.TuerkomponentenBatterieHistorie
                .Where(e => e.TuerkomponenteId == tuerkomponenteId)
                .OrderByDescending(e => e.EventErzeugt)
                .Select(tbh => new
                {
                    tbh.EventErzeugt,
                    tbh.Restkapazitaet,
                    tbh.InnenwiderstandKritisch,
                    tbh.LebensdauerUeberschritten,
                    tbh.KapazitaetVerbraucht
                })
                .FirstOrDefaultAsync();

            if (letzterEintrag != null)
            {
                return (letzterEintrag.EventErzeugt, letzterEintrag.Restkapazitaet, letzterEintrag.InnenwiderstandKritisch, letzterEintrag.LebensdauerUeberschritten, letzterEintrag.KapazitaetVerbraucht);
            }

            // Keine Historie vorhanden: Fallback-Restkapazität verwenden
            return (null, batterieRestkapazitaetFallback, false, false, false);
        }

        private async Task<DeviceData> ErzeugeDeviceDataAsync(Tuerkomponente tuerkomponente)
        {
            // ??= stores the loaded actuators on the entity, so later calls on the same instance
            // skip the lookup.
            tuerkomponente.AktorenList ??= await ApiEnvironment.ResolveService<IAktorenManager>().GetDtoByTuerkomponenteIdAsync(tuerkomponente.Id);

            // The list pattern takes the first actuator's KonfigurationCbNr when present and
            // non-null, otherwise 0.
            var relais1 = (ActuatorConfiguration)(tuerkomponente.AktorenList is [{ KonfigurationCbNr: { } konfiguration1 }, ..] ? (int)konfiguration1 : 0);
            // Same for the second actuator; a list with a single actuator configured as 2 gives
            // relais1 = 2 and relais2 = 0.
            var relais2 = (ActuatorConfiguration)(tuerkomponente.AktorenList is [_, { KonfigurationCbNr: { } konfiguration2 }, ..] ? (int)konfiguration2 : 0);

            return new DeviceData
            {
                ActuatorConfig = new DeviceData.Types.ActuatorConfig
                {
                    Relay1DefinitionDefaultState = relais1,
                    Relay2DefinitionDefaultState = relais2
                }
            };
        }
    }
}
