/*
 * Yields one Danger-severity backup notification when database backups are enabled in the system
 * settings and the last backup is at least the configured number of days old, carrying that age as
 * the count.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Worker;

namespace blueControlAPI.Datamodell.DataManager.NotificationProvider;

public class BackupNotificationProvider : INotificationProvider
{
    IBackupDatabaseWorker _backupWorker;
    ISystemeinstellungenManager _systemeinstellungenManager;

    public BackupNotificationProvider(IBackupDatabaseWorker backupWorker, ISystemeinstellungenManager systemeinstellungenManager)
    {
        _backupWorker = backupWorker;
        _systemeinstellungenManager = systemeinstellungenManager;
    }


    public async IAsyncEnumerable<NotificationDTO> GetNotificationsAsync()
    {
        var einstellungen = await _systemeinstellungenManager.GetSystemeinstellungenAsync();

        if (!einstellungen.DatabaseBackupActive) yield break;

        var tage = _backupWorker.GetBackUpAgeInDays();

        // An age of zero or less yields nothing, whatever the threshold.
        if (tage <= 0) yield break;

        // With a threshold of 7, an age of 6 yields nothing, while an age of 7 yields a
        // notification with Count 7.
        if (tage < einstellungen.DatabaseBackupAlarmAfterNumberDays) yield break;

        var notification = new NotificationDTO
        {
            Count = tage,
            Severity = NotificationSeverity.Danger,
            Type = NotificationType.Backup,
        };

        yield return notification;
    }
}
