/*
 * Builds Entity Framework queries over booking events for presence views and for daily "Gehen"
 * reporting. The central EventsQueryable overload reduces events to the newest matching one per
 * person and door component and attaches each person's matching events of the period.
 * PersonenEventsQueryable group-joins a person query with such an event query, and the
 * RelevanteEventsFuerAnwesenheit methods combine both with a person search and, for NFC-mobile
 * filters, a device or door filter. The IQueryable-returning methods only compose queries that run
 * when the caller enumerates them, while the two Gehen methods await their results. Several
 * collaborators are resolved from serviceProvider on each call.
 */
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using AutoMapper;
using blueControlAPI.Config.Redis.Interface;
using blueControlAPI.Datamodell.Converter.Interface;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using Google.Protobuf.WellKnownTypes;
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Worker.UpdateSettersSinks;

namespace blueControlAPI.Datamodell.DataManager;

public partial class EventManager : BaseDataManager<
    Event,
    EventDTO>,
    IEventManager
{
    public async Task<GehenWerteDTO> GetGehenWerteAsync(GehenWerte.QueryParameters queryParameters, CancellationToken cancellationToken)
    {
        // Only Gehen events of the display date flagged StammdatenFelder, on the event itself or
        // on its door, are counted. Grouping by Buchungstyp gives at most one group.
        var gehenWerte = 
            from k in Set.Where(e => (e.StammdatenFelder || e.Tuer.StammdatenFelder) && e.Buchungstyp == Buchungstyp.Gehen && e.DataFields.UhrzeitErstellt.Date == queryParameters.Anzeigedatum)
            group k by k.Buchungstyp
            into g
            select new GehenWerteDTO()
            {
                // The fallback result at the end uses the same long.MinValue Id, so Id alone does
                // not show whether any booking was found; Gehen and Abschluss do.
                Id = long.MinValue,
                Datum = queryParameters.Anzeigedatum,
                Abschluss = g.Max(e => e.Typ),
                UhrzeitAbschluss = (Timestamp?)(object?)g.Max(e => e.Timestamp),
                Gehen = g.Has(e => e.Typ, BuchungsTypEnum.GehenGeschlossen)
            };

        // With no matching booking the grouped query yields no row, so a default for the display
        // date with Gehen false and MandantenId 0 is returned instead of null.
        return await gehenWerte.FirstOrDefaultAsync(cancellationToken) ?? new GehenWerteDTO()
        {
            Id = long.MinValue,
            MandantenId = 0,
            Datum = queryParameters.Anzeigedatum,
            Gehen = false
        };
    }

    /// <summary>
    /// ProtobufAnwesenheitConverter must be registered in the container, since the resolved
    /// instance is used without a null check.
    /// </summary>
    public ProtobufAnwesenheitDTO Map(AnwesenheitDTO anwesenheit)
    {
        var converter = serviceProvider.GetService<ProtobufAnwesenheitConverter>()!;
        return converter.Convert(anwesenheit);
    }

    /// <summary>
    /// GroupJoin behaves like a left join: every person from the tuple's person query appears once,
    /// with an empty EventsDesZeitraums when no event carries its Id as PersonId.
    /// </summary>
    private IQueryable<BaseQuery.PersonEvents> PersonenEventsQueryable(
        (IQueryable<Person> p, IQueryable<Event> e) arg)
    {
        var personenEventsQuery = from p in arg.p.GroupJoin(arg.e, p => p.Id, e => e.PersonId,
            (person, events) => new
            {
                Person = person,
                events
            })
            select new BaseQuery.PersonEvents
            {
                Person = p.Person,
                EventsDesZeitraums = p.events,
            };
        return personenEventsQuery;
    }

    /// <summary>
    /// Events come through the IEventManager resolved from the container rather than through this
    /// instance, limited to events with a person, the status time cutoff and the optional time
    /// range.
    /// </summary>
    public IQueryable<BaseQuery.PersonEvents> PersonenEventsUndLetzteBuchungQueryable(AnwesenheitDTO.QueryParameters queryParameters)
    {
        var personen = serviceProvider.GetService<IPersonService>()!.GetByMandantIdAndSuchstring(queryParameters.MandantenIds, queryParameters.PersonFilter);
        
        var eventsQuery = serviceProvider.GetService<IEventManager>()!.EventsQueryable(e => e.PersonId != null, queryParameters.GetAnwesenheitsStatusLocalTime(), queryParameters.TimeRange);

        return PersonenEventsQueryable((personen, eventsQuery));
    }

    /// <summary>
    /// Each row is the newest event per person and door component that has a door component,
    /// flattened to the component's Id, name and Lokalitaet.
    /// </summary>
    public IQueryable<BaseQuery.Event?> TuerArtEventsQueryable()
    {
        var eventsQuery = serviceProvider.GetService<IEventManager>()!
            .EventsQueryable(e => e.TuerkomponenteId != null);

        return from e in eventsQuery
            select new BaseQuery.Event()
            {
                Id = e.Id,
                Buchungstyp = e.Buchungstyp,
                UhrzeitErstellt = e.UhrzeitErstellt,
                TuerkomponenteId = e.Tuerkomponente!.Id,
                TuerkomponenteName = e.Tuerkomponente!.KomponentenName,
                TuerkomponenteLokalitaet = e.Tuerkomponente!.Lokalitaet
            };
    }

    /// <summary>
    /// Keeps technical bookings whose door component is of type ZutrittsCodeKasten and copies the
    /// event, its door, device and DataFields into the flat query type.
    /// </summary>
    public IQueryable<BaseQuery.Event> TechnischEventsQueryable()
    {
        var eventsQuery = from e in this.EventsQueryable()
            where e.Buchungstyp == Buchungstyp.Technisch &&
                  e.Tuerkomponente!.KomponentenTypId == TuerkomponenteTyp.ZutrittsCodeKasten
            select new BaseQuery.Event
            {
                Buchungstyp = e.Buchungstyp,
                UhrzeitErstellt = e.UhrzeitErstellt,
                Tuerkomponente = e.Tuerkomponente,
                TuerkomponenteId = e.TuerkomponenteId,
                Geraet = e.Geraet,
                Tuer = e.Tuer,
                Id = e.Id,
                DataFields = e.DataFields
            };

        return eventsQuery;
    }

    /// <summary>
    /// When timeRange is given, both Start and Finish must be set, as their values are read
    /// directly; both bounds are inclusive, and zeit is an inclusive upper cutoff applied in
    /// addition.
    /// </summary>
    public IQueryable<BaseQuery.Event> EventsQueryable(Expression<Func<Event, bool>> whereExpr,
        DateTime? zeit = null,
        (DateTime? Start, DateTime? Finish)? timeRange = null)
    {
        // Per (PersonId, TuerkomponenteId) pair the events are sorted newest first and the first
        // one passing whereExpr is taken. Example: a person with door A at 08:00 and 12:00 and
        // door B at 09:00 gives the 12:00 A event and the 09:00 B event.
        var eventsQuery = from e in EventsQueryable()
            where timeRange == null || e.UhrzeitErstellt >= timeRange.Value.Start!.Value && e.UhrzeitErstellt <=
                timeRange.Value.Finish!.Value
            where zeit == null || e.UhrzeitErstellt <= zeit
            group e by new
            {
                e.PersonId,
                e.TuerkomponenteId
            }
            into g
            select g.OrderByDescending(e => e.UhrzeitErstellt).FirstOrDefault(e => whereExpr.Check(e));

        // Same filters, but grouped by person only, keeping every event that passes whereExpr, so
        // it holds the person's whole period independent of door.
        var eventsDesZeitraumsQuery = from e in EventsQueryable()
            where timeRange == null || e.UhrzeitErstellt >= timeRange.Value.Start!.Value && e.UhrzeitErstellt <=
                timeRange.Value.Finish!.Value
            where zeit == null || e.UhrzeitErstellt <= zeit
            group e by new
            {
                e.PersonId,
            }
            into g
            select new
            {
                g.Key.PersonId,
                Dataset = g.Where(e => whereExpr.Check(e))
            };

        // Each newest-per-door event is paired with its person's period group; DefaultIfEmpty
        // keeps the event when no group exists. In the example above both the A and the B row
        // carry all three events.
        return from e in eventsQuery
            from d in eventsDesZeitraumsQuery.Where(d => d.PersonId == e.PersonId).DefaultIfEmpty()
            group d by new
            {
                // Grouping on the newest event and its Id collapses the joined rows back to one
                // row per newest event, collecting the paired period groups.
                LetzterDataset = e,
                e.Id
            }
            into et
            select new BaseQuery.Event()
            {
                // BuchungEingelesen is null without a device, otherwise true when any of the
                // device's EingeleseneBuchungen references this event's Id. EventsDesZeitraums is
                // a sequence of the collected Dataset sequences.
                LetzterEvent = et.Key.LetzterDataset,
                Buchungstyp = et.Key.LetzterDataset.Buchungstyp,
                UhrzeitErstellt = et.Key.LetzterDataset.UhrzeitErstellt,
                Tuerkomponente = et.Key.LetzterDataset.Tuerkomponente,
                TuerkomponenteId = et.Key.LetzterDataset.TuerkomponenteId,
                Geraet = et.Key.LetzterDataset.Geraet,
                Tuer = et.Key.LetzterDataset.Tuer,
                BuchenderLeser = et.Key.LetzterDataset.Tuerkomponente!.RelayIn,
                PersonId = et.Key.LetzterDataset.PersonId,
                PersonNachname = et.Key.LetzterDataset.Person!.Nachname,
                PersonVorname = et.Key.LetzterDataset.Person!.Vorname,
                BuchungEingelesen = et.Key.LetzterDataset.Geraet != null ? et.Key.LetzterDataset.Geraet.EingeleseneBuchungen.Any(b => b.EventId == et.Key.LetzterDataset.Id) : null,
                EventsDesZeitraums = et.Select(l => l.Dataset),
                Id = et.Key.Id,
                DataFields = et.Key.LetzterDataset.DataFields,
            };
    }

    public async Task<List<GehenWerteDTO>> GetGehenMeldungenAsync(GehenWerte.QueryParameters queryParam,
        CancellationToken cancellationToken)
    {
        // Reads DbContext.Event directly and groups every Gehen booking by the calendar date of
        // UhrzeitErstellt, with no date or mandant filter.
        var datenQueryable = DbContext.Event.Where(e => e.Buchungstyp == Buchungstyp.Gehen).GroupBy(e => e.DataFields.UhrzeitErstellt.Date);

        var query = from d in datenQueryable
            select new GehenWerteDTO
            {
                // The Ticks of the day's midnight give one distinct Id per day. Abschluss and
                // UhrzeitAbschluss both come from the day's newest booking of type
                // GehenGeschlossen or GehenGeoeffnet.
                Id = d.Key.Ticks,
                Datum = d.Key,
                Gehen = true,
                Abschluss = d.OrderByDescending(t => t.DataFields.UhrzeitErstellt).FirstOrDefault(a => a.Typ == BuchungsTypEnum.GehenGeschlossen || a.Typ == BuchungsTypEnum.GehenGeoeffnet)!.Typ,
                UhrzeitAbschluss = d.OrderByDescending(t => t.DataFields.UhrzeitErstellt).FirstOrDefault(a => a.Typ == BuchungsTypEnum.GehenGeschlossen || a.Typ == BuchungsTypEnum.GehenGeoeffnet)!.Timestamp
            };
        
        var result = await query.ToListAsync(cancellationToken);
        
        // The list is already loaded before this chain runs; if ExecuteAsync throws, the method
        // throws instead of returning the list.
        var state = CompleteOperation(cancellationToken, true)
            .ValidateExistence(RefState.Alive | RefState.AssumedAlive)
            .ValidateReferences(
                ValidRefs.MandatorIsActive | ValidRefs.MandatorIsVisible | ValidRefs.MandatorIsWritable);
        
        await state.ExecuteAsync();
        
        return result;
    }

    /// <summary>
    /// Each read builds a new list from the extra export columns mapped for EventDTO to EventDTO.
    /// </summary>
    public List<ExportExtraColumnDefinition> GetExportExtraColumnDefinitions
        => AutoMapperHelper.ExportDtoExtraColumnExpressions.GetMap<EventDTO, EventDTO>().ToList();

    public Task<IQueryable<BaseQuery.PersonEvents?>?> RelevanteEventsFuerAnwesenheitOhneTimeRangeAsync(
        AnwesenheitDTO.QueryParameters queryParameters, CancellationToken cancellationToken)
    {
        // This variant rejects a time range, so the events are limited only by the status time
        // cutoff.
        if (queryParameters.TimeRange != null)
            throw new NotSupportedException(
                $"TimeRange dürfen bei Hard-Schattenanwesenheit nicht gesetzt sein!");

        return RelevanteEventsFuerAnwesenheitAsync(queryParameters,
            null, cancellationToken);
    }

    /// <summary>
    /// Unlike the variant above, a set TimeRange is passed on unchanged; both variants pass a null
    /// personId.
    /// </summary>
    public Task<IQueryable<BaseQuery.PersonEvents?>?> RelevanteEventsFuerAnwesenheitHistorischAsync(
        AnwesenheitDTO.QueryParameters queryParameters, CancellationToken cancellationToken)
    {
        return RelevanteEventsFuerAnwesenheitAsync(queryParameters,
            null, cancellationToken);
    }

    public Task<IQueryable<BaseQuery.PersonEvents?>?> RelevanteEventsFuerAnwesenheitAsync(
        AnwesenheitDTO.QueryParameters queryParameters, long? personId,
        CancellationToken cancellationToken)
    {
        var personenService = serviceProvider.GetService<IPersonService>()!;
        var personenQuery =
            personenService.GetByMandantIdAndSuchstring(queryParameters.MandantenIds, queryParameters.PersonFilter);

        // In NFC-mobile mode events without a person are also kept, so door-side bookings can
        // match the filter below.
        var nfcMobil = queryParameters.IsNfcMobil();

        var eventsQuery =
            from e in EventsQueryable(t => true, queryParameters.GetAnwesenheitsStatusLocalTime(),
                queryParameters.TimeRange)
            where
                nfcMobil ? e.PersonId == null || e.PersonId == personId : e.PersonId != null && e.PersonId == personId
            select e;

        if (nfcMobil)
        {
            // A person event matches when its device's Imei matches the escaped filter, with each
            // literal '+' turned into an optional whitespace, or when its Seriennummer equals the
            // filter. For example "49+151" becomes "49\s?151" and matches "49151" or "49 151"
            // anywhere in the Imei. A person-less event matches when its door component's
            // Lokalitaet or KomponentenName equals the filter.
            eventsQuery = from e in eventsQuery
                where
                    e.PersonId == personId && e.Geraet != null &&
                    (new Regex(Regex.Escape(queryParameters.ImeiFilter!).Replace(@"\+", @"\s?")).IsMatch(e.Geraet.Imei) ||
                     e.Geraet.Seriennummer == queryParameters.ImeiFilter) ||
                    e.PersonId == null && e.Tuerkomponente != null &&
                    (e.Tuerkomponente.Lokalitaet == queryParameters.ImeiFilter ||
                     e.Tuerkomponente.KomponentenName == queryParameters.ImeiFilter!)
                select e;
        }

        var personenEventsQuery = PersonenEventsQueryable((personenQuery, eventsQuery));

        // Person-less rows become null. LetzterAutonom looks at all of the person's events, not
        // just the filtered ones: if the newest Ankunft booking's door component is in
        // AnwesendTuerkomponentenIds, its LetzterGescannterEvent at the status time is used,
        // otherwise the same test runs on the newest Gehen booking, else null. Task.FromResult
        // wraps the still unexecuted query.
        return Task.FromResult<IQueryable<BaseQuery.PersonEvents?>>(personenEventsQuery.Select(p => p.Person != null
            ? new BaseQuery.PersonEvents
            {
                Person = p.Person,
                EventsDesZeitraums = p.EventsDesZeitraums,
                LetzterAutonom = ((p.Person as Person)!.Events.OrderByDescending(e => e.UhrzeitErstellt)
                    .FirstOrDefault(e => e.Buchungstyp == Buchungstyp.Ankunft) != null && queryParameters.AnwesendTuerkomponentenIds.Contains((long)((p.Person as Person)!.Events.OrderByDescending(e => e.UhrzeitErstellt).FirstOrDefault(e => e.Buchungstyp == Buchungstyp.Ankunft)!.TuerkomponenteId)))
                    ? (p.Person as Person)!.Events.OrderByDescending(e => e.UhrzeitErstellt)
                        .FirstOrDefault(e => e.Buchungstyp == Buchungstyp.Ankunft)!.LetzterGescannterEvent(
                            queryParameters.AnwesenheitsStatusLocalTime)
                    : (p.Person as Person)!.Events.OrderByDescending(e => e.UhrzeitErstellt)
                        .FirstOrDefault(e => e.Buchungstyp == Buchungstyp.Gehen) != null && queryParameters.AnwesendTuerkomponentenIds.Contains((long)((p.Person as Person)!.Events.OrderByDescending(e => e.UhrzeitErstellt).FirstOrDefault(e => e.Buchungstyp == Buchungstyp.Gehen)!.TuerkomponenteId))
                        ? (p.Person as Person)!.Events.OrderByDescending(e => e.UhrzeitErstellt)
                            .FirstOrDefault(e => e.Buchungstyp == Buchungstyp.Gehen)!.LetzterGescannterEvent(
                                queryParameters.AnwesenheitsStatusLocalTime)
                        : null
            }
            : null));
    }
}

public static class PersonenParameterErweiterungMetoden
{
    /// <summary>
    /// True for a non-null filter that contains '+' or is exactly 15 characters long; "49+151"
    /// qualifies, while a 14-character filter without '+' does not.
    /// </summary>
    public static bool IsNfcMobil(this AnwesenheitDTO.QueryParameters queryParameters)
        => queryParameters.ImeiFilter != null && (queryParameters.ImeiFilter.Contains('+') ||
                                                  queryParameters.ImeiFilter.Length == 15);
}
