/*
 * Reports each person's presence from their latest authorised door booking. The method narrows
 * persons by the query's id filters and builds the recent-booking query. It then takes, per
 * person, the newest booking and derives a status according to the requested evaluation type.
 * Persons are filtered by the requested statuses, projected into AnwesenheitDTO rows and returned
 * as a paged result.
 */
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public partial class EventManager : BaseDataManager<Event, EventDTO>, IEventManager
{
    /// <summary>
    /// Returns one row per matching person, including persons with no qualifying booking, whose
    /// status is KeineBuchungImZeitraum. Any Typ other than Ausstempeln or Inaktivitaet throws
    /// ObjectIsInvalid.
    /// </summary>
    public async Task<PagedResult<AnwesenheitDTO>> GetAnwesenheitenAsync(AnwesenheitDTO.QueryParameters parameter)
    {
        // Each person filter is applied through IsOneOfIfSet on the resolved person manager's base
        // query, so the person set and the booking query are composed from separate managers.
        var personManager = ApiEnvironment.ResolveService<IPersonManager>();
        var personen = personManager.EntityQueryBase
            .IsOneOfIfSet(p => p.Id, parameter.PersonIds)
            .IsOneOfIfSet(p => p.FirmaId, parameter.PersonUnternehmenIds)
            .IsOneOfIfSet(p => p.AbteilungId, parameter.PersonAbteilungIds)
            .IsOneOfIfSet(p => p.StandortId, parameter.PersonStandortIds)
            .IsOneOfIfSet(p => p.PersonReserveWm1Id, parameter.PersonReserveWm1Ids)
            .IsOneOfIfSet(p => p.PersonReserveWm2Id, parameter.PersonReserveWm2Ids)
            .IsOneOfIfSet(p => p.PersonReserveWm3Id, parameter.PersonReserveWm3Ids)
            .IsOneOfIfSet(p => p.PersonReserveWm4Id, parameter.PersonReserveWm4Ids)
            .IsOneOfIfSet(p => p.PersonReserveWm5Id, parameter.PersonReserveWm5Ids);

        // Only bookings at door components flagged OnlineKomponente count in either evaluation
        // type.
        var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
        var onlineTuerkomponentenQuery = tuerkomponentenManager.EntityQueryBase
            .Where(tk => tk.OnlineKomponente);
        // A single now value is used both for the booking window and for the inactivity threshold.
        var jetzt = _timeProvider.GetUtcNow().UtcDateTime;
        // The window is counted back in whole minutes via ticks; for example, 60 minutes gives 60
        // × 600,000,000 = 36,000,000,000 ticks, one hour before now. A value of 0 keeps only
        // bookings at or after now.
        var buchungenSeit = jetzt.AddTicks(-parameter.BuchungenDerLetztenMinuten * TimeSpan.TicksPerMinute);
        // A booking qualifies only if it has both a door component and a person, falls inside the
        // window and has Berechtigt equal to true.
        var buchungenQuery = EntityDbSet
            .Where(e => e.TuerkomponenteId != null
                        && e.PersonId != null
                        && e.UhrzeitErstellt >= buchungenSeit
                        && e.Berechtigt == true)
            ;

        // Ausstempeln considers only bookings at online components listed in
        // AnwesendTuerkomponentenIds or AbwesendTuerkomponentenIds. For each person, the group
        // join picks the newest booking id, with ties on UhrzeitErstellt broken by the higher Id.
        // The left join then loads that booking, or null if the group was empty. The person is
        // Anwesend when that booking's component is in the present list, otherwise Abwesend.
        var letzteBuchungenJeKomponente = parameter.Typ switch
        {
            AnwesenheitDTO.AbwesenheitsTyp.Ausstempeln =>
                personen
                    .GroupJoin(
                        buchungenQuery.Where(e => onlineTuerkomponentenQuery
                            .Where(tk => parameter.AnwesendTuerkomponentenIds.Contains(tk.Id) || parameter.AbwesendTuerkomponentenIds.Contains(tk.Id))
                            .Any(tk => tk.Id == e.TuerkomponenteId)),
                        p => p.Id,
                        e => e.PersonId,
                        (p, events) => new
                        {
                            Person = p,
                            LetzteBuchungId = events.OrderByDescending(e => e.UhrzeitErstellt).ThenByDescending(e => e.Id).Select(e => (long?)e.Id).FirstOrDefault()
                        })
                    .LeftJoin(
                        EntityDbSet,
                        t => t.LetzteBuchungId,
                        e => e.Id,
                        (t, e) => new
                        {
                            Person = t.Person,
                            LetzteBuchung = e,
                            Anwesend = e == null
                                ? AnwesenheitDTO.AnwesenheitsStatus.KeineBuchungImZeitraum
                                : parameter.AnwesendTuerkomponentenIds.Contains(e.TuerkomponenteId!.Value) ? AnwesenheitDTO.AnwesenheitsStatus.Anwesend : AnwesenheitDTO.AnwesenheitsStatus.Abwesend
                        }),
            AnwesenheitDTO.AbwesenheitsTyp.Inaktivitaet =>
                personen.ChainSpecialLogic((buchungenQuery, onlineTuerkomponentenQuery, parameter), static (query, state) => query
                    .GroupJoin(
                        state.buchungenQuery.Where(e => state.onlineTuerkomponentenQuery.Any(tk => tk.Id == e.TuerkomponenteId)),
                        p => p.Id,
                        e => e.PersonId,
                        (p, events) => new
                        {
                            Person = p,
                            LetzteBuchungId = events.OrderByDescending(e => e.UhrzeitErstellt).ThenByDescending(e => e.Id).Select(e => (long?)e.Id).FirstOrDefault()
                        }))
                    .LeftJoin(
                        EntityDbSet,
                        t => t.LetzteBuchungId,
                        e => e.Id,
                        (t, e) => new
                        {
                            Person = t.Person,
                            LetzteBuchung = e,
                            Anwesend = e == null
                                ? AnwesenheitDTO.AnwesenheitsStatus.KeineBuchungImZeitraum
                                : e.UhrzeitErstellt >= jetzt.AddMinutes(-parameter.AnwesendFuerMinuten!.Value) ? AnwesenheitDTO.AnwesenheitsStatus.Anwesend : AnwesenheitDTO.AnwesenheitsStatus.Abwesend
                        }),
            _ => throw new ObjectIsInvalid(),
        };

        // The requested statuses are turned into one of eight predicates. A missing latest booking
        // is tested with LetzteBuchung == null, which matches exactly the rows marked
        // KeineBuchungImZeitraum. Likewise, requesting both Abwesend and Anwesend reduces to
        // LetzteBuchung != null.
        var filtered = letzteBuchungenJeKomponente
            .IfNotEmptyThenWhere(parameter.Anwesend,
                anwesend =>
                {
                    // Duplicate entries in the status list have no effect, because only membership
                    // of each of the three statuses is checked.
                    var keineBuchung = anwesend.Contains(AnwesenheitDTO.AnwesenheitsStatus.KeineBuchungImZeitraum);
                    var abwesend = anwesend.Contains(AnwesenheitDTO.AnwesenheitsStatus.Abwesend);
                    var istAnwesend = anwesend.Contains(AnwesenheitDTO.AnwesenheitsStatus.Anwesend);
                    // The fallback arm covers a list that contains none of the three statuses, and
                    // it excludes every row.
                    return (keineBuchung, abwesend, istAnwesend) switch
                    {
                        (true, true, true) => t => true,
                        (true, true, false) => t => t.LetzteBuchung == null || t.Anwesend == AnwesenheitDTO.AnwesenheitsStatus.Abwesend,
                        (true, false, true) => t => t.LetzteBuchung == null || t.Anwesend == AnwesenheitDTO.AnwesenheitsStatus.Anwesend,
                        (true, false, false) => t => t.LetzteBuchung == null,
                        (false, true, true) => t => t.LetzteBuchung != null,
                        (false, true, false) => t => t.Anwesend == AnwesenheitDTO.AnwesenheitsStatus.Abwesend,
                        (false, false, true) => t => t.Anwesend == AnwesenheitDTO.AnwesenheitsStatus.Anwesend,
                        _ => t => false,
                    };
                });

        // Door, medium and booking fields come only from the selected latest booking and stay null
        // when there is none. Each nested navigation is null-checked step by step, so a booking
        // without a door or a door without a location still yields a row.
        var dtoQuery = filtered.Select(t => new AnwesenheitDTO
        {
            Anwesend = t.Anwesend,
            PersonId = t.Person.Id,
            Vorname = t.Person.Vorname,
            Nachname = t.Person.Nachname,
            PersonUnternehmenId = t.Person.FirmaId,
            PersonUnternehmen = t.Person.Firma == null ? null : t.Person.Firma.Bezeichnung,
            PersonAbteilungId = t.Person.AbteilungId,
            PersonAbteilung = t.Person.Abteilung == null ? null : t.Person.Abteilung.Bezeichnung,
            PersonStandortId = t.Person.StandortId,
            PersonStandort = t.Person.Standort == null ? null : t.Person.Standort.Bezeichnung,
            PersonReserveWm1Id = t.Person.PersonReserveWm1Id,
            PersonReserveWm2Id = t.Person.PersonReserveWm2Id,
            PersonReserveWm3Id = t.Person.PersonReserveWm3Id,
            PersonReserveWm4Id = t.Person.PersonReserveWm4Id,
            PersonReserveWm5Id = t.Person.PersonReserveWm5Id,
            PersonReserveStr1 = t.Person.PersonReserveStr1,
            PersonReserveStr2 = t.Person.PersonReserveStr2,
            PersonReserveStr3 = t.Person.PersonReserveStr3,
            PersonReserveStr4 = t.Person.PersonReserveStr4,
            PersonReserveStr5 = t.Person.PersonReserveStr5,
            LetzteBuchungId = t.LetzteBuchung != null ? t.LetzteBuchung.Id : null,
            LetzteBuchung = t.LetzteBuchung != null ? t.LetzteBuchung.UhrzeitErstellt : null,
            SchliessmediumId = t.LetzteBuchung != null ? t.LetzteBuchung.SchliessmediumId : null,
            SchliessmediumLanbeNex = t.LetzteBuchung != null && t.LetzteBuchung.Schliessmedium != null ? t.LetzteBuchung.Schliessmedium.LanbeNex : null,
            TuerkomponenteId = t.LetzteBuchung != null ? t.LetzteBuchung.TuerkomponenteId : null,
            TuerId = t.LetzteBuchung != null ? t.LetzteBuchung.TuerId : null,
            Tuername = t.LetzteBuchung != null && t.LetzteBuchung.Tuer != null ? t.LetzteBuchung.Tuer.Tuername : null,
            Tuernummer = t.LetzteBuchung != null && t.LetzteBuchung.Tuer != null ? t.LetzteBuchung.Tuer.Tuernummer : null,
            TuerStandortId = t.LetzteBuchung != null && t.LetzteBuchung.Tuer != null ? t.LetzteBuchung.Tuer.StandortId : null,
            TuerStandort = t.LetzteBuchung != null && t.LetzteBuchung.Tuer != null && t.LetzteBuchung.Tuer.Standort != null ? t.LetzteBuchung.Tuer.Standort.Bezeichnung : null,
            TuerReserveWm1Id = t.LetzteBuchung != null && t.LetzteBuchung.Tuer != null ? t.LetzteBuchung.Tuer.TuerReserveWm1Id : null,
            TuerReserveWm2Id = t.LetzteBuchung != null && t.LetzteBuchung.Tuer != null ? t.LetzteBuchung.Tuer.TuerReserveWm2Id : null,
            TuerReserveWm3Id = t.LetzteBuchung != null && t.LetzteBuchung.Tuer != null ? t.LetzteBuchung.Tuer.TuerReserveWm3Id : null,
            TuerReserveWm4Id = t.LetzteBuchung != null && t.LetzteBuchung.Tuer != null ? t.LetzteBuchung.Tuer.TuerReserveWm4Id : null,
            TuerReserveWm5Id = t.LetzteBuchung != null && t.LetzteBuchung.Tuer != null ? t.LetzteBuchung.Tuer.TuerReserveWm5Id : null,
            TuerReserveStr1 = t.LetzteBuchung != null && t.LetzteBuchung.Tuer != null ? t.LetzteBuchung.Tuer.TuerReserveStr1 : null,
            TuerReserveStr2 = t.LetzteBuchung != null && t.LetzteBuchung.Tuer != null ? t.LetzteBuchung.Tuer.TuerReserveStr2 : null,
            TuerReserveStr3 = t.LetzteBuchung != null && t.LetzteBuchung.Tuer != null ? t.LetzteBuchung.Tuer.TuerReserveStr3 : null,
            TuerReserveStr4 = t.LetzteBuchung != null && t.LetzteBuchung.Tuer != null ? t.LetzteBuchung.Tuer.TuerReserveStr4 : null,
            TuerReserveStr5 = t.LetzteBuchung != null && t.LetzteBuchung.Tuer != null ? t.LetzteBuchung.Tuer.TuerReserveStr5 : null,
        });

        // The composed query is paged according to the same parameter object that supplied the
        // filters.
        return await dtoQuery.GetPagedResultAsync(parameter);
    }
}
