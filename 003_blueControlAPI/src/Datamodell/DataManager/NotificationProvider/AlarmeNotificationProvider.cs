/*
 * Produces at most one alarm notification for the current user. It yields nothing unless the user
 * may show alarm messages; otherwise the open alarms are condensed into a status message, whose
 * count and highest urgency become the notification's count and severity.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.SignalR;

namespace blueControlAPI.Datamodell.DataManager.NotificationProvider;

public class AlarmeNotificationProvider : INotificationProvider
{
    private IAlarmeManager _alarmeManager;
    private readonly IBenutzergruppeBerechtigungenManager _berechtigungenManager;

    public AlarmeNotificationProvider(IAlarmeManager alarmeManager, IBenutzergruppeBerechtigungenManager berechtigungenManager)
    {
        _alarmeManager = alarmeManager;
        _berechtigungenManager = berechtigungenManager;
    }

    public async IAsyncEnumerable<NotificationDTO> GetNotificationsAsync()
    {
        // The permission check runs before any alarm is read, so an unauthorized user gets an
        // empty sequence.
        if (!await _berechtigungenManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AlarmmeldungenAnzeigen))
        {
            yield break;
        }

        AlarmStatusMessage? alarme = await AlarmeManager.GetAlarmStatusMessageAsync(_alarmeManager.GetOffeneAlarme(true));
        // A missing status message or a count of zero yields nothing rather than an empty
        // notification.
        if (alarme != null && alarme.Count != 0)
        {
            // Urgency maps upward step by step, e.g. Orange gives StrongWarning and Rot gives
            // Danger; any unlisted urgency falls back to Info.
            var notification = new NotificationDTO
            {
                Count = alarme.Count,
                Type = NotificationType.Alarm,
                Severity = alarme.MaxDringlichkeit switch
                {
                    Alarmdringlichkeiten.Default => NotificationSeverity.Info,
                    Alarmdringlichkeiten.Gelb => NotificationSeverity.Warning,
                    Alarmdringlichkeiten.Orange => NotificationSeverity.StrongWarning,
                    Alarmdringlichkeiten.Rot => NotificationSeverity.Danger,
                    _ => NotificationSeverity.Info,
                },
            };
            yield return notification;
        }
    }
}
