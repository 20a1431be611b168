/*
 * Reports pending firmware updates to users who may see the firmware update settings. The
 * constructor resolves the update and permission managers once, and each enumeration checks
 * permission, fetches the counts and yields at most one info notification whose count sums the
 * three values.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.DataManager.NotificationProvider
{
    public class SoftwareUpdateNotificationProvider : INotificationProvider
    {
        private readonly IFirmwareupdatesManager _firmwareupdatesManager;

        private readonly IBenutzergruppeBerechtigungenManager _berechtigungenManager;

        public SoftwareUpdateNotificationProvider(IApiEnvironment apiEnvironment)
        {
            _firmwareupdatesManager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();
            _berechtigungenManager = apiEnvironment.ResolveService<IBenutzergruppeBerechtigungenManager>();
        }

        public async IAsyncEnumerable<NotificationDTO> GetNotificationsAsync()
        {
            // Without the permission the stream ends empty, so the count query never runs for such
            // users.
            if (!await _berechtigungenManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates))
                yield break;

            var updateableComponents = await _firmwareupdatesManager.UpdateableComponentsCountsAsync();

            // Skips only when all three counts are zero or below; for example, total 0, online
            // programmers 2 and components 0 still yields a notification with Count 2.
            if (updateableComponents.total <= 0 && updateableComponents.programmiergeraeteOnline <= 0 && updateableComponents.tuerkomponenten <= 0)
                yield break;

            yield return new NotificationDTO
            {
                Count = updateableComponents.total + updateableComponents.programmiergeraeteOnline + updateableComponents.tuerkomponenten,
                Severity = NotificationSeverity.Info,
                Type = NotificationType.SoftwareUpdate,
            };
        }
    }
}
