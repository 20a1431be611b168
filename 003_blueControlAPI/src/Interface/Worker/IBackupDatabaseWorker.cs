using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.SignalR.Progress;
using Microsoft.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Interface.Worker;

/// <summary>
/// Backup operations take an open SqlConnection where SQL runs directly, and a ProgressStep where
/// progress is reported.
/// </summary>
public interface IBackupDatabaseWorker
{
    /// <summary>
    /// Lädt das <see cref="Einstellungen.BackUpAge"/> = Maximales Alter des Backups in Tagen. Falls nicht konfiguriert, wird <see cref="Einstellungen.BACKUP_AGE_DEFAULT"/> verwendet.
    /// </summary>
    int GetBackUpAgeInDays();

    /// <summary>
    /// Needs a principal, unlike the scheduled variant, which takes only the database id.
    /// </summary>
    Task CreateBackupAsync(long datenbankId, IBlueControlPrincipal principal, ProgressStep progressStep);

    /// <summary>
    /// Takes neither a database id nor a principal, so the backup target is fixed by the
    /// implementation.
    /// </summary>
    Task CreateBackupAvAsync(ProgressStep progressStep);

    /// <summary>
    /// Erstellt ein System-Backup (Export) der Datenbank.
    /// </summary>
    /// <param name="datenbankId">ID der zu sichernden Datenbank</param>
    Task CreateBackupScheduledAsync(long datenbankId);

    /// <summary>
    /// Prüft, ob das konfigurierte BackupPath Schreibzugriff hat, indem eine temporäre Datei erstellt und gelöscht wird
    /// </summary>
    Task HasWriteAccessToBackupFolderAsync(ProgressStep progressStep, string? backupPath);

    /// <summary>
    /// [NotNull] on backupPath tells the nullable analysis that the path is non-null once the call
    /// returns normally. A caller holding a nullable path may rely on that afterwards.
    /// </summary>
    Task ExecuteBackupAndRestoreAsync(SqlConnection sqlConnection, string databaseName, string targetDatabaseName, [NotNull] string? backupPath, string backupFileName, ProgressStep progressStep);

    /// <returns>Dateipfad zum erstellten Backup</returns>
    Task<(string FullBackupPath, bool DifferentialBackup)> ExecuteBackupSqlAsync(SqlConnection sqlConnection, string databaseName, [NotNull] string? backupPath, string backupFileName, ProgressStep progressStep, bool copyOnly);
}
