/*
 * Creates SQL Server backups through SMO for a plant database and for the database behind
 * _avDbContext, and can copy a database by backing it up and restoring it under another name.
 * Manual, scheduled and test backups all end in ExecuteBackupSqlAsync. It writes a full backup
 * and, unless the recovery model is Simple, appends a log backup to the same file. Progress goes
 * to the message broker as sub-steps of the caller's ProgressStep. SMO information messages are
 * tracked so that known failure numbers become specific backup exceptions, and plant backup
 * outcomes go to the system protocol, which GetBackUpAgeInDays and the scheduler read back.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.DependencyInjection;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using blueControlAPI.SignalR.Main;
using blueControlAPI.SignalR.Progress;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Worker
{
  internal sealed class BackupDatabaseWorker : IBackupDatabaseWorker
  {
    private IApiEnvironment _apiEnv;
    private readonly TimeProvider _timeProvider;
    private readonly AvDbContext _avDbContext;
    private readonly ApiDbContext _dbContext;
    private readonly ISystemprotokollManager _sysProtMngr;
    private readonly MainMessageBroker _messageBroker;
    /// <summary>
    /// Settings snapshot taken once in the constructor; changes made to the system settings
    /// afterwards are not seen by this instance, including the backup path, active flag and time.
    /// </summary>
    private readonly SystemeinstellungenDTO _systemeinstellungenDto;

    public BackupDatabaseWorker(IApiEnvironment apiEnv)
    {
      _apiEnv = apiEnv;
      _timeProvider = _apiEnv.ResolveService<TimeProvider>();
      _avDbContext = _apiEnv.AvDbContext;
      _dbContext = _apiEnv.DbContext;
      _sysProtMngr = _apiEnv.ResolveService<ISystemprotokollManager>();
      _messageBroker = _apiEnv.ResolveService<MainMessageBroker>();
      _systemeinstellungenDto = new SystemeinstellungenManager(_apiEnv).GetSystemeinstellungenDto();
    }

    /// <summary>
    /// Whole days since the newest SystemDatabaseBackupOk protocol entry, or -1 when no such entry
    /// exists. For example, a last success 2 days and 23 hours ago gives 2, because TimeSpan.Days
    /// truncates.
    /// </summary>
    public int GetBackUpAgeInDays()
    {
      var lastBackupTime = _sysProtMngr.EntityQueryBase
        .Where(t => t.EreignisId == SystemEreignis.SystemDatabaseBackupOk)
        .Max(dto => dto.Erstellt);

      return lastBackupTime.HasValue
        ? (_timeProvider.GetUtcNow().UtcDateTime - lastBackupTime.Value).Days
        : -1;
    }

    /// <summary>
    /// Backs up the plant's database over the connection of _dbContext, writes the outcome to the
    /// system protocol as the given principal and rethrows any failure after logging it.
    /// </summary>
    public async Task CreateBackupAsync(long datenbankId, IBlueControlPrincipal principal, ProgressStep progressStep)
    {
      SystemprotokollWriter systemprotokoll = new(_apiEnv);

      try
      {
        var anlagenManager = _apiEnv.ResolveService<IAnlagenManager>();

        var dbAnlage = await anlagenManager.GetByIdAsync(datenbankId);
        // A missing plant and a plant without a database name are treated alike, as not found.
        if (dbAnlage?.Datenbankname == null)
        {
          throw new ObjectNotFound();
        }

        // The weekday in the name makes the files rotate: a backup of "Plant" on a UTC Monday
        // overwrites "Plant_Monday.bak", so at most seven files exist per database.
        var backupFileName = $"{dbAnlage.Datenbankname}_{_timeProvider.GetUtcNow().UtcDateTime.DayOfWeek}.bak";
        await ExecuteBackupSqlAsync(_dbContext.Database.GetDbConnection() as SqlConnection, dbAnlage.Datenbankname, _systemeinstellungenDto.DatabaseBackupPathHost ?? "", backupFileName, progressStep, false);

        await systemprotokoll.WriteProtokollAsync(
          SystemEreignisGruppe.System,
          SystemEreignis.SystemDatabaseBackupOk,
          "",
          principal);
      }
      catch (DatabaseBackupCannotOpenDevice)
      {
        await systemprotokoll.WriteProtokollAsync(
          SystemEreignisGruppe.System,
          SystemEreignis.SystemDatabaseBackupOpenDeviceError,
          "",
          principal);

        var alarmeManager = _apiEnv.ResolveService<IAlarmeManager>();
        await alarmeManager.AlarmEventAsync(Alarmtypen.DatenbanksicherungFehlgeschlagen, null, null, null, "", _timeProvider.GetUtcNow().UtcDateTime);

        throw;
      }
      catch (Exception e)
      {
        await systemprotokoll.WriteProtokollAsync(
          SystemEreignisGruppe.System,
          SystemEreignis.SystemDatabaseBackupDefaultError,
          e.Message,
          principal);

        ExceptionHandler.HandleException(e);

        throw;
      }
    }

    /// <summary>
    /// Backs up the _avDbContext database to the configured host path; an unset path reaches
    /// CheckBackupPath as "" and throws DatabaseBackupDirectoryNotSet.
    /// </summary>
    public async Task CreateBackupAvAsync(ProgressStep? progressStep)
    {
      await CreateBackupAvAsync(progressStep, _systemeinstellungenDto.DatabaseBackupPathHost ?? "");
    }

    private async Task CreateBackupAvAsync(ProgressStep? progressStep, string backupPath)
    {
      try
      {
        var connection = _avDbContext.Database.GetDbConnection() as SqlConnection;

        // SMO works on this connection, so it is opened first when closed; a connection in any
        // other state is used as it is.
        if (connection!.State == ConnectionState.Closed)
        {
          await connection.OpenAsync();
        }

        // The weekday here comes from local time, while CreateBackupAsync uses the UTC weekday for
        // its file name.
        var backupFileName = $"{connection.Database}_{_timeProvider.GetLocalNow().DayOfWeek}.bak";
        await ExecuteBackupSqlAsync(connection, connection.Database, backupPath, backupFileName, progressStep, false);
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        throw;
      }
    }

    /// <summary>
    /// Runs the plant backup only when backups are active, a time is set, now lies within five
    /// minutes of that time and no backup outcome was logged in that window. A caller that polls
    /// often therefore starts at most one backup per window.
    /// </summary>
    public async Task CreateBackupScheduledAsync(long datenbankId)
    {
      if (_systemeinstellungenDto is not { DatabaseBackupActive: true, DatabaseBackupTime: { } databaseBackupTime })
        return;

      var nowMinus5 = _timeProvider.GetUtcNow().UtcDateTime.AddMinutes(-5);
      var nowPlus5 = _timeProvider.GetUtcNow().UtcDateTime.AddMinutes(5);
      // For a configured time of 02:00, a call at 02:03 gives a window of 01:58 to 02:08 that
      // contains 02:00 and proceeds. A call at 02:06 gives a window starting at 02:01, so it
      // returns.
      var backupTime = _timeProvider.GetUtcNow().UtcDateTime.AtTime(databaseBackupTime);

      if (backupTime < nowMinus5 || backupTime > nowPlus5)
      {
        return;
      }

      // Looks for success or error entries of user 1 inside the same ten-minute window; any hit
      // means this window was already handled, whatever its result.
      var queryParameters = new SystemprotokollDTO.ListQueryParameters
      {
        Page = 0,
        PageSize = 1,
        DateTimeStart = nowMinus5,
        DateTimeEnd = nowPlus5,
        Benutzer = [1],
        Meldung =
        [
          SystemEreignis.SystemDatabaseBackupOk,
          SystemEreignis.SystemDatabaseBackupOpenDeviceError,
          SystemEreignis.SystemDatabaseBackupDefaultError
        ]
      };

      var systemprotokolle = _sysProtMngr.GetSystemprotokoll(queryParameters);

      if (systemprotokolle.Data.Count > 0)
      {
        return;
      }

      // For database id 1 the _avDbContext database is backed up first, and then the plant backup
      // below runs as well.
      if (datenbankId == 1)
      {
        await CreateBackupAvAsync(null);
      }

      var principal = BlueControlPrincipal.GetSystemUserPrincipal(datenbankId);
      await CreateBackupAsync(datenbankId, principal, null);
    }

    /// <summary>
    /// Checks the folder by running a real backup of the _avDbContext database into it. Lack of
    /// access surfaces as the exception mapped from the SMO message, for example
    /// DatabaseBackupUnauthorizedAccess.
    /// </summary>
    public async Task HasWriteAccessToBackupFolderAsync(ProgressStep? progressStep, string? backupPath = null)
    {
      var checkedBackupPath = CheckBackupPath(backupPath ?? _systemeinstellungenDto.DatabaseBackupPathHost ?? "");
      await CreateBackupAvAsync(progressStep, checkedBackupPath);
    }

    /// <summary>
    /// Rejects null, empty or whitespace paths and ensures a trailing separator so the file name
    /// can be appended directly. "D:\Backups" becomes "D:\Backups\", while "/var/bak/" stays as it
    /// is.
    /// </summary>
    private static string CheckBackupPath([NotNull] string backupPath)
    {
      if (string.IsNullOrWhiteSpace(backupPath))
      {
        throw new DatabaseBackupDirectoryNotSet();
      }

      var lastChar = backupPath[^1];
      if (lastChar != '\\' && lastChar != '/')
      {
        backupPath += "\\";
      }

      return backupPath;
    }

    /// <summary>
    /// Copies databaseName to targetDatabaseName on the same server. It takes a copy-only backup,
    /// maps every data and log file to a renamed path, drops any existing target and restores the
    /// backup under the target name with those paths.
    /// </summary>
    public async Task ExecuteBackupAndRestoreAsync(SqlConnection sqlConnection, string databaseName, string? targetDatabaseName, [NotNull] string backupPath, string backupFileName, ProgressStep? progressStep)
    {
      var baseMessage = progressStep?.Message;

      var server = new Server(new ServerConnection(sqlConnection));

      if (progressStep is not null)
        progressStep.Message = baseMessage + " - " + _apiEnv.Loc.ValueForKey(Resources.Localization.L10n.Datensicherung);

      // The backup runs with copyOnly true, so the copy is taken with the CopyOnly option set.
      var (databaseBackupPath, _) = await ExecuteBackupSqlAsync(server, databaseName, backupPath, backupFileName, progressStep, true);

      var sourceDatabase = server.Databases[databaseName];
      // Refresh reloads the file groups and log files so that the relocation list matches the
      // database's current files.
      await sourceDatabase.RefreshAsync();
      List<RelocateFile> relocateFiles = [];
      // Target file paths are the source paths with the database name replaced in the file name.
      // For example, "C:\Main\Main.mdf" becomes "C:\Main\Copy.mdf" for target "Copy". Every
      // occurrence of the name in the file name is replaced; the folders stay.
      string TargetFileName(string fileName)
      {
        var nameStart = fileName.LastIndexOfAny(['\\', '/']) + 1;
        return fileName[..nameStart] + fileName[nameStart..].Replace(databaseName, targetDatabaseName);
      }
      // Logical file names stay the same; only the physical paths change, so the restore does not
      // write over the source's files.
      relocateFiles.AddRange(sourceDatabase.FileGroups.Cast<FileGroup>().SelectMany(fg => fg.Files.Cast<DataFile>()).Select(sourceDataFile => new RelocateFile(sourceDataFile.Name, TargetFileName(sourceDataFile.FileName))));
      relocateFiles.AddRange(sourceDatabase.LogFiles.Cast<LogFile>().Select(sourceDatabaseLogFile => new RelocateFile(sourceDatabaseLogFile.Name, TargetFileName(sourceDatabaseLogFile.FileName))));

      if (progressStep is not null)
      {
        // Advances the parent step by one before the restore starts reporting its own
        // sub-progress.
        progressStep.ClearSubProgressAdvancingProgressBy(1);
        progressStep.Message = baseMessage + " - " + _apiEnv.Loc.ValueForKey(Resources.Localization.L10n.Datenwiederherstellen);
      }

      var targetDatabase = server.Databases[targetDatabaseName];
      // The target is dropped before the restore, so an existing database with that name is
      // replaced.
      targetDatabase?.DropIfExists();
      await ExecuteRestoreSqlAsync(server, targetDatabaseName, databaseBackupPath, relocateFiles, progressStep);
    }

    /// <summary>
    /// Public entry that wraps the given connection in an SMO Server. The returned flag is true
    /// only when a log backup was appended after the full backup.
    /// </summary>
    public async Task<(string FullBackupPath, bool DifferentialBackup)> ExecuteBackupSqlAsync(SqlConnection sqlConnection, string databaseName, [NotNull] string backupPath, string backupFileName, ProgressStep? progressStep, bool copyOnly)
    {
      var server = new Server(new ServerConnection(sqlConnection));
      return await ExecuteBackupSqlAsync(server, databaseName, backupPath, backupFileName, progressStep, copyOnly);
    }

    private async Task<(string FullBackupPath, bool DifferentialBackup)> ExecuteBackupSqlAsync(Server server, string databaseName, [NotNull] string backupPath, string backupFileName, ProgressStep? progressStep, bool copyOnly)
    {
      backupPath = CheckBackupPath(backupPath);
      var fullBackupPath = backupPath + backupFileName;

      var database = server.Databases[databaseName];
      // Refresh makes RecoveryModel reflect the server's current setting, which decides whether a
      // log backup follows and how progress is scaled.
      await database.RefreshAsync();
      var recoveryModel = database.RecoveryModel;
      // FormatMedia and Initialize make the full backup overwrite the file, so the same weekday
      // file starts fresh each time.
      var backup = new Backup
      {
        Action = BackupActionType.Database,
        Database = databaseName,
        Devices = { new BackupDeviceItem(fullBackupPath, DeviceType.File) },
        FormatMedia = true,
        Initialize = true,
        SkipTapeHeader = true,
        CopyOnly = copyOnly,
      };

      // Progress sends are chained onto progressTask so they go out one after another. The finally
      // block awaits the chain, so all queued messages are sent before the method returns or
      // rethrows.
      var progressTask = Task.CompletedTask;
      if (progressStep is not null)
      {
        backup.PercentCompleteNotification = 10;
        progressStep = progressStep with { Message = progressStep.Message + " - " + databaseName };
        backup.PercentComplete += (_, args) =>
        {
          progressTask = progressTask.AndThenAsync(async () =>
          {
            // With Simple recovery the full backup fills 100 of 100 sub-steps; otherwise it fills
            // the first 200 of 300. For example, 50 percent under Full recovery reports 100 of
            // 300.
            await _messageBroker.SendProgress((progressStep with
            {
              TotalSubSteps = recoveryModel == RecoveryModel.Simple
                ? 100
                : 300,
              CurrentSubStep = recoveryModel == RecoveryModel.Simple
                ? args.Percent
                : args.Percent * 2
            }).CopyWithSubProgressScaledIntoTotal());
          });
        };
        backup.Complete += (_, _) =>
        {
          progressTask = progressTask.AndThenAsync(async () =>
          {
            await _messageBroker.SendProgress((progressStep with
            {
              TotalSubSteps = recoveryModel == RecoveryModel.Simple
                ? 100
                : 300,
              CurrentSubStep = recoveryModel == RecoveryModel.Simple
                ? 100
                : 200
            }).CopyWithSubProgressScaledIntoTotal());
          });
        };
      }

      // Holds the number of the last SMO information message that is neither 3013 nor 4035, so the
      // catch below can pick a specific exception.
      int? lastErrorNumber = null;
      backup.Information += (_, args) =>
      {
        switch (args.Error.Number)
        {
          case 3013:
            break;
          case 4035: //Processed {0} pages for database '{1}', file '{2}' on file {3}.
            break;
          default:
            lastErrorNumber = args.Error.Number;
            break;
        }
      };


      // Compression is turned on for editions that do not start with "Express" when VersionMajor
      // is above 10, when it is 10 with a minor version above 0, or when it is 10.0 and the
      // edition contains "enterprise". Major 10, minor 0, Standard gets no compression.
      if (!server.Edition.StartsWith("Express", StringComparison.OrdinalIgnoreCase))
      {
        if (server.VersionMajor > 10 || server.VersionMajor == 10 && (server.VersionMinor > 0 || server.Edition.Contains("enterprise", StringComparison.OrdinalIgnoreCase)))
        {
          backup.CompressionOption = BackupCompressionOptions.On;
        }
      }

      try
      {
        backup.SqlBackup(server);
      }
      catch (FailedOperationException ex)
      {
        // Numbers without a mapping, and a null number, rethrow the original
        // FailedOperationException.
        if (lastErrorNumber != null)
        {
          switch (lastErrorNumber)
          {
            case 3201: //Cannot open backup device '{0}'. Operating system error {1}.
              throw new DatabaseBackupCannotOpenDevice(ex, ex.Message);

            case 3206:
              throw new DatabaseBackupDirectoryNotFound(ex, ex.Message);

            case 3202:
              throw new DatabaseBackupUnauthorizedAccess(ex, ex.Message);
          }
        }

        throw;
      }
      finally
      {
        await progressTask;
      }

      // Under Simple recovery the file holds only the full backup, so the method stops here with
      // no log part.
      if (recoveryModel == RecoveryModel.Simple)
        return (fullBackupPath, false);

      // FormatMedia and Initialize are false, so the log backup is appended to the file that holds
      // the full backup, not written over it.
      backup = new Backup
      {
        Action = BackupActionType.Log,
        Database = databaseName,
        Devices = { new BackupDeviceItem(fullBackupPath, DeviceType.File) },
        FormatMedia = false,
        Initialize = false,
        SkipTapeHeader = true,
        CopyOnly = copyOnly,
      };

      if (progressStep is not null)
      {
        backup.PercentCompleteNotification = 10;
        progressStep = progressStep with { Message = progressStep.Message + " - " + databaseName };
        backup.PercentComplete += (_, args) =>
        {
          progressTask = progressTask.AndThenAsync(async () =>
          {
            // The log backup fills sub-steps 200 to 300; 40 percent reports 240 of 300.
            await _messageBroker.SendProgress((progressStep with
            {
              TotalSubSteps = 300,
              CurrentSubStep = 200 + args.Percent
            }).CopyWithSubProgressScaledIntoTotal());
          });
        };
        backup.Complete += (_, _) =>
        {
          var message = progressStep with
          {
            TotalSubSteps = 300,
            CurrentSubStep = 300
          };
          progressTask = progressTask.AndThenAsync(async () =>
          {
            await _messageBroker.SendProgress(message.CopyWithSubProgressScaledIntoTotal());
          });
        };
      }

      // This handler is added to the new Backup object; lastErrorNumber is the same variable used
      // by the full backup.
      backup.Information += (_, args) =>
      {
        switch (args.Error.Number)
        {
          case 3013:
            break;
          case 4035: //Processed {0} pages for database '{1}', file '{2}' on file {3}.
            break;
          default:
            lastErrorNumber = args.Error.Number;
            break;
        }
      };


      if (!server.Edition.StartsWith("Express", StringComparison.OrdinalIgnoreCase))
      {
        if (server.VersionMajor > 10 || server.VersionMajor == 10 && (server.VersionMinor > 0 || server.Edition.Contains("enterprise", StringComparison.OrdinalIgnoreCase)))
        {
          backup.CompressionOption = BackupCompressionOptions.On;
        }
      }

      try
      {
        backup.SqlBackup(server);
      }
      catch (FailedOperationException ex)
      {
        switch (lastErrorNumber)
        {
          case 3201: //Cannot open backup device '{0}'. Operating system error {1}.
            throw new DatabaseBackupCannotOpenDevice(ex, ex.Message);

          case 3206:
            throw new DatabaseBackupDirectoryNotFound(ex, ex.Message);

          case 3202:
            throw new DatabaseBackupUnauthorizedAccess(ex, ex.Message);

          // In copy-only mode this case counts as a finished backup without a log part: progress
          // is completed at 300 of 300 and the flag is false. Without copyOnly the original
          // exception is rethrown.
          case 4214: //BACKUP cannot be performed because there was no current database backup
            if (copyOnly)
            {
              if (progressStep is not null)
              {
                progressTask = progressTask.AndThenAsync(ContinueBackup);

                async Task ContinueBackup()
                {
                  await _messageBroker.SendProgress((progressStep with
                  {
                    TotalSubSteps = 300,
                    CurrentSubStep = 300
                  }).CopyWithSubProgressScaledIntoTotal());
                }
              }

              return (fullBackupPath, false);
            }

            break;
        }

        throw;
      }
      finally
      {
        await progressTask;
      }

      return (fullBackupPath, true);
    }

    /// <summary>
    /// Restores the backup file as databaseName, moving files to the relocation paths. Progress
    /// runs from 0 to 100 sub-steps and errors are mapped like those of the backup.
    /// </summary>
    private async Task ExecuteRestoreSqlAsync(Server server, string databaseName, string databaseBackupPath, List<RelocateFile> relocateFiles, ProgressStep? progressStep)
    {
      var backup = new Restore
      {
        Action = RestoreActionType.Database,
        Database = databaseName,
        Devices = { new BackupDeviceItem(databaseBackupPath, DeviceType.File) },
      };

      backup.RelocateFiles.AddRange(relocateFiles);

      var progressTask = Task.CompletedTask;
      if (progressStep is not null)
      {
        backup.PercentCompleteNotification = 10;
        progressStep = progressStep with { Message = progressStep.Message + " - " + databaseName };
        backup.PercentComplete += (_, args) =>
        {
          progressTask = progressTask.AndThenAsync(async () =>
          {
            await _messageBroker.SendProgress((progressStep with
            {
              TotalSubSteps = 100,
              CurrentSubStep = args.Percent
            }).CopyWithSubProgressScaledIntoTotal());
          });
        };
        backup.Complete += (_, _) =>
        {
          var message = progressStep with
          {
            TotalSubSteps = 100,
            CurrentSubStep = 100
          };
          progressTask = progressTask.AndThenAsync(async () =>
          {
            await _messageBroker.SendProgress(message.CopyWithSubProgressScaledIntoTotal());
          });
        };
      }

      int? lastErrorNumber = null;
      backup.Information += (_, args) =>
      {
        switch (args.Error.Number)
        {
          case 3013:
            break;
          case 4035: //Processed {0} pages for database '{1}', file '{2}' on file {3}.
            break;
          default:
            lastErrorNumber = args.Error.Number;
            break;
        }
      };


      try
      {
        backup.SqlRestore(server);
      }
      catch (FailedOperationException ex)
      {
        switch (lastErrorNumber)
        {
          case 3201: //Cannot open backup device '{0}'. Operating system error {1}.
            throw new DatabaseBackupCannotOpenDevice(ex, ex.Message);

          case 3206:
            throw new DatabaseBackupDirectoryNotFound(ex, ex.Message);

          case 3202:
            throw new DatabaseBackupUnauthorizedAccess(ex, ex.Message);
        }

        throw;
      }
      finally
      {
        await progressTask;
      }
    }

    /// <summary>
    /// Sets the recovery model of the context's current database and returns the previous one, so a
    /// caller can set it back later. The Alter call only runs when the model actually changes and
    /// rolls back open transactions at once.
    /// </summary>
    internal static async Task<RecoveryModel> SetRecoveryModelAsync(DbContext dbContext, RecoveryModel recoveryModel)
    {
      var dbConnection = dbContext.Database.GetDbConnection() as SqlConnection;
      if (dbConnection!.State != ConnectionState.Open)
      {
        await dbConnection.OpenAsync();
      }

      var server = new Server(new ServerConnection(dbConnection));
      var database = server.Databases[dbConnection.Database];
      await database.RefreshAsync();
      var originalRecoveryModel = database.RecoveryModel;
      if (originalRecoveryModel != recoveryModel)
      {
        database.RecoveryModel = recoveryModel;
        database.Alter(TerminationClause.RollbackTransactionsImmediately);
      }

      // If the database found through SMO has a different name than the connection's current
      // database, the connection is switched to it.
      if (dbConnection.Database != database.Name)
      {
        await dbConnection.ChangeDatabaseAsync(database.Name);
      }

      return originalRecoveryModel;
    }
  }
}
