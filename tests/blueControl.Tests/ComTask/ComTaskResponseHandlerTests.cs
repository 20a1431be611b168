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
        var request = new TransientComTaskSyncRequest(new Zkz.SyncRequest { OpenDoor = new() { DoorNumber = 3 } }) { Requester = new Benutzer { BenutzerName = "", NameKurz = "" } };

        // No component is stored for door 3, so the handler has nothing to act on and returns the
        // default.
        var result = await new ZkzOpenDoorResponseHandler().HandleResponseAsync(
            program.ApiEnvironment, request, new Zkz.SyncResponse(), new ComTaskZkzComponent(1, 100), []);

        Assert.Equal(ComTaskResponseHandlerResult.Default, result);
    }

    [Fact]
    public void ComponentWhoseFailureHasTheTimeOfItsLastSuccessIsNotOnline()
    {
        // Success and failure at the same instant count as offline; a tie does not make a
        // component online.
        var now = DateTime.UtcNow;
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
        // Both events share one time. The first has an empty Time payload; only the second carries
        // a UtcTimeSet and may be stored.
        var zeit = new DateTime(2026, 12, 14, 8, 0, 0, DateTimeKind.Utc).ToTimestamp();
        var response = new Tap.ReadEventsResponse
        {
            EventList =
            {
                new Tap.ReadEventsResponse.Types.Event { TimeUtc = zeit, Time = new Time() },
                new Tap.ReadEventsResponse.Types.Event { TimeUtc = zeit, Time = new Time { UtcTimeSet = new() { OldTimeUtc = zeit, NewTimeUtc = zeit } } },
            },
        };

        await new StoreTimeEventsInEventTableHandler(TimeProvider.System).HandleEvent(response, null, null, program.ApiEnvironment);

        // One row means the empty event was skipped without dropping the one after it.
        Assert.Equal(1, await program.Db.Events.CountAsync(e => e.EventId == EventId.OnlineComponentTime));
    }
}
