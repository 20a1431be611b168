/*
 * Exposes three permission-gated POST endpoints that back up the database, check write access to a
 * backup folder, or optimize the databases, reporting progress to clients along the way. Each
 * endpoint builds a ProgressStep, sends it through the MainMessageBroker before the work starts,
 * advances it between stages, and sends it again marked finished with a localized message. The
 * work itself is handed to IBackupDatabaseWorker or to the optimization calls on AvDbContext and
 * DbContext. If any of these throws, the exception propagates and no finished progress is sent.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Main;
using blueControlAPI.SignalR.Progress;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// API-Controller zum manuellen Sichern der Datenbank
/// </summary>
/// <exception cref="ObjectIsNull"></exception>
[ApiController, Route("api/backupDb")]
public sealed class BackupDatabaseController : FrontendControllerBase
{
    private readonly IBackupDatabaseWorker _backupDatabaseWorker;
    private readonly MainMessageBroker _messageBroker;

    /// <summary>
    /// Initialisiert eine neue Instanz der Klasse <see cref="BackupDatabaseController"/>
    /// </summary>
    /// <param name="apiEnv">Ein zu verwendendes <see cref="IApiEnvironment"/>-Environment, das an die Basisklasse weitergegeben wird.</param>
    /// <param name="databaseWorker">Datenbank-Sicherung-Worker, der für die Sicherung der Datenbank verwendet werden soll.</param>
    /// <param name="messageBroker">Nachrichten-Broker</param>
    /// <exception cref="ObjectIsNull"></exception>
    public BackupDatabaseController(IApiEnvironment apiEnv, IBackupDatabaseWorker databaseWorker, MainMessageBroker messageBroker) : base(apiEnv)
    {
        _backupDatabaseWorker = databaseWorker;
        _messageBroker = messageBroker;
    }

    /// <summary>
    /// Sichert die aktuell angeschlossene Datenbank, sowie ggf. die zugehörige AV_Datenbank
    /// </summary>
    /// <returns>Task&lt;NoContent&gt;.</returns>
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenDatensicherungBearbeiten), HttpPost, ProducesResponseType<StandardErrorDto>(400, "application/json")]
    public async Task<NoContent> BackupDatabaseManually()
    {
        // The AV database is backed up only when the Anlagen id is 1. That case also raises
        // TotalSteps from 1 to 2.
        bool backupAv = ApiEnvironment.GetAnlagenId() == 1L;
        ProgressStep progressStep = new(TotalSteps: backupAv ? 2 : 1, CurrentStep: 0, Message: ApiEnvironment.Loc.ValueForKey(L10n.Datensicherung));
        await _messageBroker.SendProgress(progressStep);

        // The worker receives progressStep along with the Anlagen id and user principal for the
        // main backup.
        await _backupDatabaseWorker.CreateBackupAsync(ApiEnvironment.GetAnlagenId(), ApiEnvironment.GetUserPrincipal(), progressStep);
        if (backupAv)
        {
            // CurrentStep moves from 0 to 1 before the AV backup, so clients see step 1 of 2 while
            // it runs.
            ++progressStep.CurrentStep;
            await _messageBroker.SendProgress(progressStep);
            await _backupDatabaseWorker.CreateBackupAvAsync(progressStep);
        }

        progressStep.SetFinishedWithMessage(ApiEnvironment.Loc.ValueForKey(L10n.abgeschlossen));
        await _messageBroker.SendProgress(progressStep);
        return TypedResults.NoContent();
    }

    /// <summary>
    /// Prüft, ob der Backend-Service auf den angegebenen Backup-Pfad zugreifen kann
    /// </summary>
    /// <param name="backupPath">Der zu prüfende Pfad</param>
    /// <returns>Task&lt;NoContent&gt;.</returns>
    /// <exception cref="DatabaseBackupPathUnaccessible">if the path can't be accessed or written</exception>
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenDatensicherungBearbeiten), HttpPost("checkBackupFolder"), ProducesResponseType<StandardErrorDto>(400, "application/json")]
    public async Task<NoContent> CheckBackupFolder(string backupPath)
    {
        ProgressStep progressStep = new(TotalSteps: 0, CurrentStep: 1, Message: ApiEnvironment.Loc.ValueForKey(L10n.Datensicherung));
        await _messageBroker.SendProgress(progressStep);

        // If this check throws, the exception ends the request before the finished progress below
        // is sent.
        await _backupDatabaseWorker.HasWriteAccessToBackupFolderAsync(progressStep, backupPath);

        progressStep.SetFinishedWithMessage(ApiEnvironment.Loc.ValueForKey(L10n.abgeschlossen));
        await _messageBroker.SendProgress(progressStep);
        return TypedResults.NoContent();
    }

    /// <summary>
    /// Führt eine Optimierung der Datenbank durch.
    /// </summary>
    /// <returns>Task&lt;NoContent&gt;.</returns>
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenDatensicherungBearbeiten), HttpPost("optimizeDatabase"), ProducesResponseType<StandardErrorDto>(400, "application/json")]
    public async Task<NoContent> OptimizeDatabaseAsync(bool withIndexRebuild = true)
    {
        // The four main steps split into one for the AV database and three for the main database,
        // matching the advances of 1 and 3 below.
        var progressStep = new ProgressStep(4, 0, ApiEnvironment.Loc.ValueForKey(L10n.BitteEinenMomentGeduld));
        await _messageBroker.SendProgress(progressStep);

        // Both optimization runs below share this single logger.
        var logger = ApiEnvironment.ResolveService<ILogger<BackupDatabaseController>>();
        // The AV database is optimized first. Its sub-progress messages are prefixed with "AV-DB:
        // " so clients can tell the two phases apart.
        await ApiEnvironment.AvDbContext.OptimizeDatabaseAsync(ApiEnvironment, logger, ApiEnvironment.GetUserPrincipal(), withIndexRebuild,
            async (curStep, totalSteps, step) => await SendOptimizeProgress(curStep, totalSteps, "AV-DB: " + step, 1));
        // Once the AV database is done, its sub-progress is dropped and the main step advances by
        // 1, from 0 to 1.
        progressStep.ClearSubProgressAdvancingProgressBy(1);

        await ApiEnvironment.DbContext.OptimizeDatabaseAsync(ApiEnvironment, logger, ApiEnvironment.GetUserPrincipal(), withIndexRebuild,
            async (curStep, totalSteps, step) => await SendOptimizeProgress(curStep, totalSteps, "DB: " + step, 3));
        // This advances the main step by 3, from 1 to 4, which equals TotalSteps before the finish
        // message is set.
        progressStep.ClearSubProgressAdvancingProgressBy(3);

        progressStep.SetFinishedWithMessage(ApiEnvironment.Loc.ValueForKey(L10n.abgeschlossen));
        await _messageBroker.SendProgress(progressStep);
        return TypedResults.NoContent();

        // The local function uses with to copy progressStep, filling in the sub-step counters and
        // message, so the outer step is left unchanged. It then scales the sub-progress into the
        // total using stepsWhenFinished, which is 1 for the AV phase and 3 for the main phase.
        async Task SendOptimizeProgress(int curSubStep, int totalSubSteps, string message, int stepsWhenFinished) =>
            await _messageBroker.SendProgress((progressStep with
            {
                CurrentSubStep = curSubStep,
                TotalSubSteps = totalSubSteps,
                Message = message
            }).CopyWithSubProgressScaledIntoTotal(stepsWhenFinished));
    }
}
