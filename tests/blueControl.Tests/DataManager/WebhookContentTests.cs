/*
 * Saves an authorized and a rejected access event at one door component, plus an inactive and an
 * active webhook whose filter asks for authorized events at that component. The test then checks
 * three things. Only the active webhook is read, with its header and filter mapped. Triggering
 * both events puts exactly one WebhookBackgroundTask on the queue. The content built for the
 * authorized event carries its timestamp, medium, person and door component.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.HostedServices.BackgroundTaskQueue;
using blueControlAPI.HostedServices.BackgroundTaskQueue.Tasks;
using blueControlAPI.Interface.DataManager;
using Xunit;

namespace blueControl.Tests.DataManager;

/// <summary>
/// A webhook as the event store sends it: EventManager.TriggerWebhooksAsync reads the active webhooks
/// (IWebhookManager.GetActiveWebhooksAsync, with headers and event filter mapped) and WebhookBackgroundTask posts
/// IEventManager.GetWebhookContentAsync for the event.
/// </summary>
public class WebhookContentTests
{
    [Fact]
    public async Task ActiveWebhookWithFilterGetsTheEventsContent()
    {
        await using var program = new ProgramServicesOnSqlite();
        // Land, region and site give the door a saved location chain.
        var standort = new Standort { Region = new Region { Land = new Land() } };
        var tuer = new Tuer { Tuername = "Eingang", Tuernummer = 10, Standort = standort };
        var tk = new Tuerkomponente { LanbeNex = 42, Tuer = tuer };
        var person = new Person { Vorname = "Anna", Nachname = "Berg", Personenart = PersonDTO.Personenarten.Normal };
        var medium = new Schliessmedium { LanbeNex = 7, Person = person, AufbuchintervallId = null };
        var zeit = new DateTime(2026, 12, 14, 8, 0, 0, DateTimeKind.Utc);
        var ereignis = new Event { EventId = EventId.Access, Tuerkomponente = tk, Tuer = tuer, Schliessmedium = medium, Person = person, Berechtigt = true, UhrzeitErstellt = zeit, UhrzeitAbgefragt = zeit };
        // This event has no door, medium or person and is not authorized, so it fails the webhook
        // filter.
        var abgewiesen = new Event { EventId = EventId.Access, Tuerkomponente = tk, Berechtigt = false, UhrzeitErstellt = zeit, UhrzeitAbgefragt = zeit };
        await program.AddAsync(standort.Region.Land, standort.Region, standort, tuer, tk, person, medium, ereignis, abgewiesen);
        // The webhooks are saved after the first AddAsync, because the filter needs tk.Id, which
        // exists only once the component is stored.
        await program.AddAsync(Webhook("inaktiv", false, tk.Id), Webhook("aktiv", true, tk.Id));

        // Assert.Single proves the inactive webhook is left out.
        var webhook = Assert.Single(await program.ApiEnvironment.ResolveService<IWebhookManager>().GetActiveWebhooksAsync());
        Assert.Equal("aktiv", webhook.Bezeichnung);
        Assert.Equal(("X-Key", "geheim"), (webhook.Header.Single().Name, webhook.Header.Single().Value));
        Assert.True(webhook.EventFilter.Berechtigt);
        Assert.Equal([tk.Id], webhook.EventFilter.TuerkomponenteId);

        // The filter (authorized, this door component) lets only the matching event through to the queue.
        var eventManager = program.ApiEnvironment.ResolveService<IEventManager>();
        // The rejected event is triggered first: if it passed the filter, its task would be
        // dequeued first, and the second dequeue would not time out.
        await eventManager.TriggerWebhooksAsync(abgewiesen);
        await eventManager.TriggerWebhooksAsync(ereignis);
        var queue = program.ApiEnvironment.ResolveService<IBackgroundTaskQueue>();
        // Dequeueing from an empty queue waits until its token cancels, so two seconds bounds the
        // wait for the one expected task.
        Assert.IsType<WebhookBackgroundTask>(await queue.DequeueAsync(new CancellationTokenSource(2000).Token));
        // With nothing left on the queue, this dequeue must end in cancellation after 300 ms,
        // which shows the rejected event queued nothing.
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => queue.DequeueAsync(new CancellationTokenSource(300).Token));

        // The content is built from the webhook and only the event's Id.
        var inhalt = await eventManager.GetWebhookContentAsync(webhook, ereignis.Id);
        Assert.NotNull(inhalt);
        Assert.Equal((ereignis.Id, zeit, true), (inhalt.Id, inhalt.Timestamp, inhalt.Authorized));
        Assert.Equal((medium.Id, 7L, "Anna", "Berg"), (inhalt.Identmedium.Id, inhalt.Identmedium.Lanbenex, inhalt.Identmedium.FirstName, inhalt.Identmedium.LastName));
        Assert.Equal((tk.Id, 42L, "Eingang"), (inhalt.Doorcomponent!.Id, inhalt.Doorcomponent.Lanbenex, inhalt.Doorcomponent.Doorname));
    }

    private static Webhook Webhook(string bezeichnung, bool aktiv, long tuerkomponenteId) => new()
    {
        Bezeichnung = bezeichnung, Aktiv = aktiv, Url = "https://localhost:1/hook", Method = "POST",
        Header = [new HttpHeader { Name = "X-Key", Value = "geheim" }],
        EventFilter = new Webhook.EventQueryParameters { Berechtigt = true, TuerkomponenteId = [tuerkomponenteId] },
    };
}
