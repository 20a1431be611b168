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

            // Counts components with a holiday time set that still wait for their day-change update:
            // at least one open (Offen) holiday/special-day or holiday-region transaction. The Any subquery
            // counts each component once. Enums are compared as int so the filter translates to SQL.
            var tuerkomponentenCountDayChange = await tuerkomponentenManager.EntityQueryBase.Where(tk => tk.LetzteFeiertagZeit != null && transaktionenManager.EntityQueryBase.Any(t => t.Aktor != null && t.Aktor.TuerkomponenteId == tk.Id && (int)t.Transaktionsstatus == (int)TransaktionsStatus.Offen && ((int)t.Transaktionstyp == (int)TransaktionsTyp.DownFeiertagRegion || (int)t.Transaktionstyp == (int)TransaktionsTyp.DownFeiertagSondertag))).CountAsync();

            // No notice is produced when the count is zero.
            if (tuerkomponentenCountDayChange >= 1)
                yield return new NotificationDTO { Type = NotificationType.DoorComponentsNeedDayChangeUpdate, Severity = NotificationSeverity.StrongWarning, Count = tuerkomponentenCountDayChange };
        }
    }
}
