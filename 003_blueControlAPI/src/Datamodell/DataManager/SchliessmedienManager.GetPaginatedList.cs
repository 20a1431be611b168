/*
 * Returns one page of Schliessmedium entries as TResult DTOs for a list query. The entity query is
 * filtered by tenant, free text, the caller's two permission flags and the query parameters. It is
 * then sorted either on entity columns or, after projection, on the projected DTO. The caller's
 * hydrateQueryableAsync receives the projected query before the DTO-level sort and slicing. Once
 * the page is loaded, booked-on items get their transaction status and active keys get their
 * latest battery data, so these lookups run only for the items of that page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <summary>
    /// Manager-Klasse für Schließmedien
    /// </summary>
    public partial class SchliessmedienManager : BaseDataManager<Schliessmedium, SchliessmediumGetDTO, SchliessmediumDTO>, ISchliessmedienManager, ILanbenexResolver, ISupportsFilterText<SchliessmedienManager, Schliessmedium, SchliessmediumDTO.FeldId>
    {
        /// <summary>
        /// queryParameters is changed in place: SortBy is emptied when an entity-level sort is
        /// applied, so both the caller and hydrateQueryableAsync see the cleared value.
        /// </summary>
        public async Task<PagedResult<TResult>> GetPaginatedListAsync<TQueryParameters, TResult>(TQueryParameters queryParameters, bool schliessmedienberechtigung, bool generalberechtigung,
            Func<IApiEnvironment, TQueryParameters, IQueryable<TResult>, Task<IQueryable<TResult>>> hydrateQueryableAsync)
            where TQueryParameters : SchliessmediumDTO.ListQueryParameters
            where TResult : SchliessmediumGetDTO
        {
            // An unknown tenant id gives null; such a request matches no medium.
            var mandant = queryParameters.Mandant.HasValue ? await DbContext.Mandanten.FindAsync(queryParameters.Mandant.Value) : null;
            // Only the first item of the tuple from GetMandantFilter is used; with no tenant
            // given, no tenant filter is added.
            var mandantFilter = mandant != null ? GetMandantFilter(mandant).Item1 : null;
            // Needed because mandantFilter is null for an unknown id, so without this flag the
            // query would stay unfiltered by tenant.
            var mandantUnbekannt = queryParameters.Mandant.HasValue && mandant == null;
            // GueltigVon and GueltigBis allow two seconds of slack: GueltigVon 10:00:00 still
            // matches a medium valid from 09:59:58.
            var query = EntityQueryBase
                .IfNotNullThenWhere(mandantFilter, mandantenFilterExpression => mandantenFilterExpression)
                .Where(sm => !mandantUnbekannt)
                .IfNotEmptyThenWhere(queryParameters.FilterText, filterText => BuildFilterPredicateByText(filterText, true))
                .ChainSpecialLogic((schliessmedienberechtigung, generalberechtigung), (items, rechte) =>
                {
                    // The first flag allows non-general media and the second allows general ones.
                    // A General value of null counts as non-general, and (false, false) yields an
                    // empty result.
                    return rechte switch
                    {
                        (true, true) => items,
                        (true, false) => items.Where(sm => sm.General != true),
                        (false, true) => items.Where(sm => sm.General == true),
                        (false, false) => items.Where(_ => false)
                    };
                })
                .IfHasValueThenWhere(queryParameters.Aufbuchung, aufbuchung => (Schliessmedium sm) => sm.Aufbuchung == aufbuchung)
                
                //Hier wird der "Enumerable.Contains()"-Filter korrekt genutzt, um mehrere Bauformen auszufiltern
                .IfNotEmptyThenWhere(queryParameters.Bauform, (IReadOnlyCollection<SchliessmediumDTO.Bauformen> bauform) => (Schliessmedium sm) => bauform.Contains(sm.Bauform))

                .IsOneOfIfSet(sm => sm.PersonId, queryParameters.Personen)
                .IsOneOfIfSet(sm => sm.Person != null ? sm.Person.StandortId : null, queryParameters.PersonenStandort)
                .IsOneOfIfSet(sm => sm.Person != null ? sm.Person.FirmaId : null, queryParameters.PersonenUnternehmen)
                .IsOneOfIfSet(sm => sm.Person != null ? sm.Person.AbteilungId : null, queryParameters.PersonenAbteilung)
                .IsOneOfIfSet(sm => sm.MandantId, queryParameters.Mandanten)
                .IsOneOfIfSet(p => p.Depot, queryParameters.Depot, false)
                .IsOneOfIfSet(p => p.Defekt, queryParameters.Defekt, true)
                .IsOneOfIfSet(p => p.Gesperrt, queryParameters.Gesperrt, false)
                .IfHasValueThenWhere(queryParameters.GueltigVon, (DateTime gueltigVon) => (Schliessmedium p) => p.GueltigVon >= gueltigVon.AddSeconds(-2))
                .IfHasValueThenWhere(queryParameters.GueltigBis, (DateTime gueltigBis) => (Schliessmedium p) => p.GueltigBis <= gueltigBis.AddSeconds(2))
                .IsOneOfIfSet(im => im.VnBefehlFavorit, queryParameters.VnBefehlFavorit, useFallback: false)
                .ChainSpecialLogic(queryParameters.Zeitprofile, (items, zeitprofile) =>
                {
                    // An empty time-profile list adds no filter instead of excluding everything.
                    if (zeitprofile.Count <= 0)
                    {
                        return items;
                    }
                    // Reference 1 counts for every medium, while references 2 and 3 count only for
                    // booked-on media. With zeitprofile [5], a medium with Aufbuchung false and
                    // Zeitprofilreferenz2Id 5 is excluded.
                    return items.Where(it =>
                        (it.Zeitprofilreferenz1Id != null && zeitprofile.Contains(it.Zeitprofilreferenz1Id.Value))
                        ||
                            (
                                it.Aufbuchung 
                                &&
                                (
                                    (it.Zeitprofilreferenz2Id != null && zeitprofile.Contains(it.Zeitprofilreferenz2Id.Value))
                                    ||
                                    (it.Zeitprofilreferenz3Id != null && zeitprofile.Contains(it.Zeitprofilreferenz3Id.Value))
                                )
                            )
                   );
                });

            // Entity-level sorts run only for a defined sort direction; otherwise the order is
            // left untouched here.
            if (Enum.IsDefined(queryParameters.Sort))
            {
                // Orders by major, then minor, then patch, so versions with the same major are
                // ordered by minor before patch.
                if (queryParameters.SortBy.Equals(nameof(SchliessmediumGetDTO.Firmwareversion), StringComparison.OrdinalIgnoreCase))
                {
                    //sortiere nach Firmwareversion ergibt die richtige Sortierung
                    query = query
                        .OrderBy(fw => fw.FirmwareversionMajor, queryParameters.Sort)
                        .ThenBy(fw => fw.FirmwareversionMinor, queryParameters.Sort)
                        .ThenBy(fw => fw.FirmwareversionPatch, queryParameters.Sort);
                    // Clearing SortBy makes the DTO-level sort below skip, which would otherwise
                    // replace this ordering.
                    queryParameters.SortBy = string.Empty;
                }
                else if (queryParameters.SortBy.Equals(SchliessmediumDTO.SortByVornameNachname, StringComparison.OrdinalIgnoreCase))
                {
                    // Sorts by the linked person's first name, then last name.
                    query = query
                        .OrderBy(im => im.Person.Vorname, queryParameters.Sort)
                        .ThenBy(im => im.Person.Nachname, queryParameters.Sort);
                    queryParameters.SortBy = string.Empty;
                }
                else if (queryParameters.SortBy.Equals(SchliessmediumDTO.SortByNachnameVorname, StringComparison.OrdinalIgnoreCase))
                {
                    // Same as above with last name first.
                    query = query
                        .OrderBy(im => im.Person.Nachname, queryParameters.Sort)
                        .ThenBy(im => im.Person.Vorname, queryParameters.Sort);
                    queryParameters.SortBy = string.Empty;
                }
            }

            // ProjectTo maps the entity query to TResult inside the query, so
            // hydrateQueryableAsync adds to a query that has not run yet.
            var preQueryable = await hydrateQueryableAsync(ApiEnvironment, queryParameters, query.ProjectTo<TResult>(Mapper.ConfigurationProvider));

            // Reached only when no entity-level sort consumed SortBy.
            if (!string.IsNullOrEmpty(queryParameters.SortBy) && Enum.IsDefined(queryParameters.Sort))
            {
                // Bauform is sorted through GetBauformString, that is by its text rather than by
                // its enum value.
                if (queryParameters.SortBy.Equals("Bauform", StringComparison.OrdinalIgnoreCase))
                    preQueryable = preQueryable.SortItemsByLocalizedEnum(item => item.Bauform, GetBauformString<TQueryParameters, TResult>, queryParameters, nameof(SchliessmediumDTO.Bauform));
                else if (queryParameters.SortBy.Equals(nameof(SchliessmediumDTO.AkkuRestkapazitaetProzent), StringComparison.OrdinalIgnoreCase))
                    preQueryable = preQueryable.Select(im => new
                    {
                        Identmedium = im,
                        BatterieRestkapazitaet = DbContext.SchliessmedienAkkuHistorie
                            .Where(akkuHistorie => akkuHistorie.SchliessmediumId == im.Id)
                            .OrderByDescending(akkuHistorie => akkuHistorie.EventErzeugt)
                            .Select(akkuHistorie => (byte?)akkuHistorie.RestkapazitaetProzent)
                            .FirstOrDefault() ?? im.AkkuRestkapazitaetProzent 
                    })
                    .OrderBy(t => t.BatterieRestkapazitaet, queryParameters.Sort)
                    .Select(t => t.Identmedium);

                else if (queryParameters.SortBy.Equals(nameof(SchliessmediumDTO.AkkuLetztesEreignis), StringComparison.OrdinalIgnoreCase))
                    preQueryable = preQueryable.Select(im => new
                        {
                            Identmedium = im,
                            EventErzeugt = DbContext.SchliessmedienAkkuHistorie
                                .Where(akkuHistorie => akkuHistorie.SchliessmediumId == im.Id)
                                .OrderByDescending(akkuHistorie => akkuHistorie.EventErzeugt)
                                .Select(akkuHistorie => (DateTime?)akkuHistorie.EventErzeugt)
                                .FirstOrDefault() ?? null
                    })
                        .OrderBy(t => t.EventErzeugt, queryParameters.Sort)
                        .Select(t => t.Identmedium);

                else
                    preQueryable = preQueryable.OrderBy(queryParameters.SortBy, queryParameters.Sort);
            }

            // Paging happens after sorting, so Page and PageSize pick rows from the final order.
            var queriedData = await preQueryable.SliceAsync(queryParameters.Page, queryParameters.PageSize, queryParameters.SkipTotal);

            // Only booked-on items are collected, so GetVnStatusesAsync is called once for the
            // whole page.
            var aufbuchungIds = queriedData.list.Where(item => item.Aufbuchung).Select(item => item.Id).ToList();
            var statuses = await GetVnStatusesAsync(aufbuchungIds);

            foreach (var item in queriedData.list)
            {
                // Equal AIdBuchungen and AId mark the transaction as Abgeschlossen regardless of
                // the fetched status. Items without a status entry keep their projected value.
                if (item.Aufbuchung && statuses.TryGetValue(item.Id, out var vnStatus))
                    item.TransaktionsStatus = item.AIdBuchungen == item.AId
                        ? TransaktionsStatus.Abgeschlossen
                        : vnStatus;

                // Battery data is fetched with one call for each active key on the page.
                if (item.Bauform == SchliessmediumDTO.Bauformen.AktiverSchluessel)
                {
                    var akkuzustand = await GetLatestBatteryDataAsync(item.Id);
                    item.AkkuLetztesEreignis = akkuzustand?.DateTimeUtc;
                    // When no battery data is found, the projected percentage is kept but
                    // AkkuLetztesEreignis becomes null.
                    item.AkkuRestkapazitaetProzent = akkuzustand?.RestkapazitaetProzent ?? item.AkkuRestkapazitaetProzent;
                }
            }

            // Page and PageSize are passed again so the result reports the paging values that were
            // requested.
            return PagedResult.FromSliceResult(queriedData, queryParameters.Page, queryParameters.PageSize);
        }
    }
}
