using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager.NotificationProvider
{
    /// <summary>
    /// Both managers are resolved per call rather than in the constructor.
    /// </summary>
    public class FeiertageNotificationProvider : INotificationProvider
    {
        private IApiEnvironment _apiEnvironment;

        public FeiertageNotificationProvider(IApiEnvironment apiEnvironment)
        {
            this._apiEnvironment = apiEnvironment;
        }


        public async IAsyncEnumerable<NotificationDTO> GetNotificationsAsync()
        {
            var tuerkomponentenManager = _apiEnvironment.ResolveService<ITuerkomponentenManager>();
            var transaktionenManager = _apiEnvironment.ResolveService<ITransaktionenManager>();

            // Counts components with a holiday time set that still have at least one pending
            // one-time key transaction. The Any subquery counts each component once, however many
            // transactions it has. Enums are compared as int so the filter translates to SQL.
            var tuerkomponentenCountDayChange = await tuerkomponentenManager.EntityQueryBase.Where(tk => tk.LetzteFeiertagZeit != null && transaktionenManager.EntityQueryBase.Any(t => t.Aktor != null && t.Aktor.TuerkomponenteId == tk.Id && (int)t.Transaktionsstatus == (int)Transaktionsstatus.PendingResponse && ((int)t.Transaktionstyp == (int)Transaktionstyp.EinmaligerSchuesselErlaubtInterface || (int)t.Transaktionstyp == (int)Transaktionstyp.EinmaligerSchuesselErlaubt))).CountAsync();

            // No notice is produced when the count is zero.
            if (tuerkomponentenCountDayChange >= 1)
                yield return new NotificationDTO { Type = NotificationType.DoorComponentsNeedDayChangeUpdate, Severity = NotificationSeverity.StrongWarning, Count = tuerkomponentenCountDayChange };
        }
    }
}
