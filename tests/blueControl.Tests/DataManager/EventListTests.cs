/*
 * Calls the event list the way GET api/events does, over five access events at one location. A
 * local helper starts each query from a base filter of one hour after t and door numbers 5 to 20.
 * It then lets each case change one setting and returns the ids in order. The cases cover default
 * ascending time order, descending sort, refused access only, and person reference only.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using Xunit;

namespace blueControl.Tests.DataManager;

/// <summary>
/// The event list as EventsController's GET api/events calls it (IEventManager.ListEventAsync with the query's
/// filter): time range, door number range, access result and person reference filter the rows; the sort orders them.
/// </summary>
public class EventListTests
{
    [Fact]
    public async Task FiltersByTimeDoorNumberAccessAndPersonAndSortsByTime()
    {
        await using var program = new ProgramServicesOnSqlite();
        // Land, region and location are chained because a door needs a location.
        var standort = new Standort { Region = new Region { Land = new Land() } };
        var tuer10 = new Tuer { Tuername = "Eingang", Tuernummer = 10, Standort = standort };
        var tuer30 = new Tuer { Tuername = "Lager", Tuernummer = 30, Standort = standort };
        var tk = new Tuerkomponente();
        var person = new Person { Vorname = "Anna", Nachname = "Berg", Personenart = PersonDTO.Personenarten.Normal };
        var t = new DateTime(2026, 12, 14, 8, 0, 0, DateTimeKind.Utc);
        // Each event below sits just inside or just outside one filter, so each exclusion has its
        // own reason.
        var mitPerson = Ereignis(tk, tuer10, person, true, t.AddMinutes(1));
        var abgewiesen = Ereignis(tk, tuer10, null, false, t.AddMinutes(3));
        // Door 30 is above TuernummerMax 20, so this event never appears even though its time
        // fits.
        var andereTuer = Ereignis(tk, tuer30, person, true, t.AddMinutes(2));
        // Five minutes before t, so the time range drops it.
        var zuFrueh = Ereignis(tk, tuer10, person, true, t.AddMinutes(-5));
        // In time but without a door, so the door number range drops it too.
        var ohneTuer = Ereignis(tk, null, person, true, t.AddMinutes(4));
        await program.AddAsync(standort.Region.Land, standort.Region, standort, tk, tuer10, tuer30, person, mitPerson, abgewiesen, andereTuer, zuFrueh, ohneTuer);
        var manager = program.ApiEnvironment.ResolveService<IEventManager>();
        async Task<List<long>> ListeAsync(Action<EventDTO.EventQueryParameters> filter)
        {
            // Base filter for every case: one hour after t and doors 5 to 20, which leaves only
            // mitPerson and abgewiesen.
            var parameters = new EventDTO.EventQueryParameters { DateTimeStart = t, DateTimeEnd = t.AddHours(1), TuernummerMin = 5, TuernummerMax = 20 };
            filter(parameters);
            return (await manager.ListEventAsync(parameters)).Data.Select(e => e.Id).ToList();
        }

        // Without a sort the two events come oldest first: t+1 min, then t+3 min.
        Assert.Equal([mitPerson.Id, abgewiesen.Id], await ListeAsync(_ => { }));
        Assert.Equal([abgewiesen.Id, mitPerson.Id], await ListeAsync(p => p.Sort = SortType.DESC));
        // Berechtigt=false keeps only the refused event.
        Assert.Equal([abgewiesen.Id], await ListeAsync(p => p.Berechtigt = false));
        // abgewiesen has no person, so asking for a person reference leaves only mitPerson.
        Assert.Equal([mitPerson.Id], await ListeAsync(p => p.NurMitPersonenBezug = true));
        // A person list sent as null restricts nothing, like an empty one.
        Assert.Equal([mitPerson.Id], await ListeAsync(p => { p.NurMitPersonenBezug = true; p.PersonId = null; }));
    }

    /// <summary>
    /// Creation and query time are the same, so the test does not depend on which one the filter
    /// reads.
    /// </summary>
    private static Event Ereignis(Tuerkomponente tk, Tuer? tuer, Person? person, bool berechtigt, DateTime zeit) => new()
    {
        EventId = EventId.Access, EventCategory = EventCategory.Access, Tuerkomponente = tk, Tuer = tuer, Person = person,
        Berechtigt = berechtigt, UhrzeitErstellt = zeit, UhrzeitAbgefragt = zeit,
    };
}
