/*
 * Streams NotificationDTO items asynchronously, so callers consume them with await foreach.
 */
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.DataManager.NotificationProvider;

public interface INotificationProvider
{
    IAsyncEnumerable<NotificationDTO> GetNotificationsAsync();
}
