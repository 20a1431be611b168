using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;

namespace blueControlAPI.HostedServices.BackgroundTaskQueue.Tasks;

/// <summary>
/// Background task that sends the content of an event to a webhook.
/// </summary>
/// <param name="anlage">The <see cref="Anlage"/> the background task is associated to.</param>
/// <param name="webhook">The webhook to trigger.</param>
/// <param name="eventId">The id of the event the webhook is triggered for.</param>
public sealed class WebhookBackgroundTask(Anlage anlage, WebhookDTO webhook, long eventId)
    : AnlageBackgroundTaskItem(anlage)
{
    private WebhookDTO _webhook = webhook;
    private long _eventId = eventId;

    /// <inheritdoc />
    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken ct)
    {
        // Every failure, including cancellation and non-success status codes, is caught and only
        // logged, so the queue never sees the webhook fail and nothing retries it.
        try
        {
            var factory = apiEnvironment.ResolveService<IHttpClientFactory>();
            var eventManager = apiEnvironment.ResolveService<IEventManager>();
            // The named "Webhook" client picks up whatever handlers and timeouts are registered
            // under that name.
            using var httpClient = factory.CreateClient("Webhook");
            // Method and Url come from stored webhook data; an unparsable method or invalid URL
            // throws here and is caught below.
            using var httpRequest = new HttpRequestMessage(HttpMethod.Parse(this._webhook.Method), this._webhook.Url);
            foreach (var header in _webhook.Header)
            {
                // Headers.Add throws for content headers such as Content-Type, which aborts the
                // whole request.
                httpRequest.Headers.Add(header.Name, header.Value);
            }
            // The body is set after the headers, so the JSON content type comes from JsonContent
            // rather than from the configured headers.
            httpRequest.Content = JsonContent.Create(await eventManager.GetWebhookContentAsync(this._webhook, this._eventId));
            using var httpResponse = await httpClient.SendAsync(httpRequest, ct);
            // Turns a non-success status into an exception so it is logged like any other failure.
            httpResponse.EnsureSuccessStatusCode();
        }
        catch (Exception ex)
        {
            apiEnvironment.Log.LogWarning(ex, "Failed to trigger webhook {webhookId} / \"{webhookLabel}\" for event with id {eventId}", this._webhook.Id, this._webhook.Bezeichnung, this._eventId);
        }
    }
}
