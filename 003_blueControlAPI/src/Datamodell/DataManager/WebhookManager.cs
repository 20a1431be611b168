/*
 * Data manager for webhooks that adds a query for active webhooks and removes a webhook's HTTP
 * headers before the webhook itself is deleted.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public class WebhookManager(IApiEnvironment apiEnvironment) : BaseDataManager<Webhook, WebhookDTO>(apiEnvironment), IWebhookManager
{
    public async Task<List<WebhookDTO>> GetActiveWebhooksAsync()
    {
        // Inactive webhooks are filtered out in the database query.
        var list = await EntityDtoQueryBase.Where(webhook => webhook.Aktiv).ToListAsync();
        return list;
    }

    /// <summary>
    ///     Sovor der eigentliche Operation durchgeführt wird, werden HTTP-Header entfernt
    /// </summary>
    protected override Task BeforeDeleteAsync(Webhook entity, IBlueControlPrincipal? principal)
    {
        // A null or empty header collection is skipped, so only existing header entries are
        // removed.
        if (entity.Header is { Count: > 0 })
        {
            DbContext.RemoveRange(entity.Header);
        }

        return Task.CompletedTask;
    }
}
