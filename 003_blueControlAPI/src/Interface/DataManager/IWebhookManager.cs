/*
 * Webhook data manager: base CRUD plus a query for active webhooks as DTOs.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager
{
	public interface IWebhookManager : IBaseDataManager<Webhook, WebhookDTO>
	{
		Task<List<WebhookDTO>> GetActiveWebhooksAsync();
	}
}
