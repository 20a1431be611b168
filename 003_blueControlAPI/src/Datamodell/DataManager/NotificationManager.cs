/*
 * Collects notifications from every registered INotificationProvider into one list. The providers
 * are resolved from the API environment on each call, and their asynchronous notification streams
 * are flattened in provider order, with each provider's items kept in the order it yields them.
 */
using System.Collections.Generic;
using blueControlAPI.Datamodell.DataManager.NotificationProvider;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.DataManager
{
    public class NotificationManager : INotificationManager
    {
        private IApiEnvironment _apiEnvironment;

        public NotificationManager(IApiEnvironment apiEnv)
        {
            _apiEnvironment = apiEnv;
        }

        public async Task<List<NotificationDTO>> GetNotificationsAsync()
        {
            var notificationProviders = _apiEnvironment.ResolveServices<INotificationProvider>();

            var res = await notificationProviders.ToAsyncEnumerable()
                .SelectMany(notificationProvider => notificationProvider.GetNotificationsAsync())
                .ToListAsync();

            return res;
        }
    }
}
