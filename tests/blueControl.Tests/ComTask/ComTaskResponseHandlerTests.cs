/*
 * The tests run response and event handlers against a fresh ProgramServicesOnSqlite database,
 * sometimes seeded with components and media first. They feed the handlers protobuf responses from
 * the Zkz and Tap namespaces. Several responses put a time event before another event, so a test
 * can show that the handler does not stop after the time event. The results are checked in the
 * handler's return value, in the rows stored through program.Db, or in a list that a callback
 * fills.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Monitoring;
using blueControlAPI.ComTask.Request;
using blueControlAPI.ComTask.Response.EventHandler;
using blueControlAPI.ComTask.Response.ResponseHandler;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.WhComm.Events;
using Google.Protobuf.WellKnownTypes;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Tap = blueControlAPI.WhComm.Tap;
using Zkz = blueControlAPI.WhComm.Zkz;

namespace blueControl.Tests.ComTask;

public class ComTaskResponseHandlerTests
{
    [Fact]
    public async Task OpenDoorResponseForADoorNumberWithoutComponentIsIgnored()
    {
        await using var program = new ProgramServicesOnSqlite();
        // The database is empty, so no component exists for door number 3; the requester's names
        // are empty strings.
        var request = new TransientComTaskSyncRequest(new Zkz.SyncRequest { OpenDoor = new() { DoorNumber = 3 } }) { Requester = new Benutzer { BenutzerName = "", NameKurz = "" } };

        var result = await new ZkzOpenDoorResponseHandler().HandleResponseAsync(
            program.ApiEnvironment, request, new Zkz.SyncResponse(), new ComTaskZkzComponent(1, 100), []);

        // Returning Default, rather than throwing, is what "ignored" means here.
        Assert.Equal(ComTaskResponseHandlerResult.Default, result);
    }

    [Fact]
    public void ComponentWhoseFailureHasTheTimeOfItsLastSuccessIsNotOnline()
    {
        var now = DateTime.UtcNow;
        // Both times are the same instant, and the test requires the component to count as
        // offline, so a tie counts against the component.
        var status = new ComTaskComponentConnectionStatus(new ComTaskZkzComponent(1, 100))
        {
            LastSuccessfulConnection = now,
            LastFailedConnection = now,
        };

        Assert.False(status.IsComponentOnline());
    }

    [Fact]
    public async Task TimeEventWithoutPayloadLeavesTheLaterTimeEventsOfTheResponseStored()
    {
        await using var program = new ProgramServicesOnSqlite();
        var zeit = new DateTime(2026, 12, 14, 8, 0, 0, DateTimeKind.Utc).ToTimestamp();
        // The first event has an empty Time with no payload; the second has a UtcTimeSet payload
        // with the same timestamp.
        var response = new Tap.ReadEventsResponse
        {
            EventList =
            {
                new Tap.ReadEventsResponse.Types.Event { TimeUtc = zeit, Time = new Time() },
                new Tap.ReadEventsResponse.Types.Event { TimeUtc = zeit, Time = new Time { UtcTimeSet = new() { OldTimeUtc = zeit, NewTimeUtc = zeit } } },
            },
        };

        // Exactly one OnlineComponentTime row is expected: the one from the second event, which
        // shows the empty first event does not stop the rest from being stored.
        await new StoreTimeEventsInEventTableHandler(TimeProvider.System).HandleEvent(response, null, null, program.ApiEnvironment);

        Assert.Equal(1, await program.Db.Events.CountAsync(e => e.EventId == EventId.OnlineComponentTime));
    }

    [Fact]
    public async Task TapEventThatFollowsATimeEventInTheSameResponseIsStillHandled()
    {
        await using var program = new ProgramServicesOnSqlite();
        // The event's IdMedium 501 matches this medium's WHSchliessmediumId.
        var tk = new Tuerkomponente { LanbeNex = 11 };
        var medium = new Schliessmedium { WHSchliessmediumId = 501, AufbuchintervallId = null };
        await program.AddAsync(tk, medium);
        var zeit = new DateTime(2026, 12, 14, 8, 0, 0, DateTimeKind.Utc).ToTimestamp();
        var response = new Tap.ReadEventsResponse
        {
            EventList =
            {
                new Tap.ReadEventsResponse.Types.Event { TimeUtc = zeit, Time = new Time { UtcTimeSet = new() { OldTimeUtc = zeit, NewTimeUtc = zeit } } },
                new Tap.ReadEventsResponse.Types.Event { TimeUtc = zeit, TapEvents = new TapEvents { EventInformation = new() { IdMedium = 501, Status = TapEvents.Types.EventInformation.Types.Status.InfoSilentAlarm } } },
            },
        };
        // The filter accepts every event, and the callback records the Id of the medium it is
        // given.
        var handledMediumIds = new List<long>();
        var handler = program.Services.GetRequiredService<EventHandlerFactory>().CreateTapEventInformationHandler(
            _ => true,
            (_, _, _, identMedium, _) => { handledMediumIds.Add(identMedium.Id); return Task.CompletedTask; });

        await handler.HandleResponseAsync(response, tk.Id, program.ApiEnvironment);

        // The recorded Id is the medium's database key, not 501, so the event was matched to the
        // stored medium.
        Assert.Equal([medium.Id], handledMediumIds);
    }

    [Fact]
    public async Task ControlUnitEventThatFollowsATimeEventInTheSameResponseIsStillHandled()
    {
        await using var program = new ProgramServicesOnSqlite();
        // The component's control unit needs a location with its region and country, so all of
        // them are stored, parents first.
        var standort = new Standort { Region = new Region { Land = new Land() } };
        var zkz = new blueControlAPI.Datamodell.DbModell.Zkz { Aktiv = true, Standort = standort };
        // The event's DoorNumber 1 is the same number as this component's ZkzModulAdresse.
        var tk = new Tuerkomponente { OnlineKomponente = true, Zkz = zkz, ZkzModulAdresse = 1 };
        var medium = new Schliessmedium { WHSchliessmediumId = 501, AufbuchintervallId = null };
        await program.AddAsync(standort.Region.Land, standort.Region, standort, zkz, tk, medium);
        var zeit = new DateTime(2026, 12, 14, 8, 0, 0, DateTimeKind.Utc).ToTimestamp();
        var response = new Zkz.ReadEventsResponse
        {
            EventList =
            {
                new Zkz.ReadEventsResponse.Types.Event { TimeUtc = zeit, Time = new Time { UtcTimeSet = new() { OldTimeUtc = zeit, NewTimeUtc = zeit } } },
                new Zkz.ReadEventsResponse.Types.Event { TimeUtc = zeit, ZkzEvents = new ZkzEvents { EventInformation = new() { AccessMediumUid = 501, DoorNumber = 1, Status = ZkzEvents.Types.EventInformation.Types.Status.InfoSilentAlarm } } },
            },
        };
        var handledMediumIds = new List<long>();
        var handler = program.Services.GetRequiredService<EventHandlerFactory>().CreateZkzEventInformationHandler(
            _ => true,
            (_, _, _, identMedium, _) => { handledMediumIds.Add(identMedium.Id); return Task.CompletedTask; });

        // Here the control unit's Id is passed, where the Tap test passes the door component's Id.
        await handler.HandleResponseAsync(response, zkz.Id, program.ApiEnvironment);

        Assert.Equal([medium.Id], handledMediumIds);
    }
}
