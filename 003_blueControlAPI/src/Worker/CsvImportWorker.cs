using blueControlAPI.ApiControllers;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.AspNetCore.Http;
using System.Globalization;
using System.Text.Json;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Worker;

/// <summary>
/// Imports an uploaded file into the database and logs the result. The transaction is owned by this
/// method only when no ambient transaction exists.
/// </summary>
public static class CsvImportWorker
{
    public static async Task<ImportResultDTO> PerformImportAsync<TEntity, TEntityGetDTO, TEntitySetDTO>(IApiEnvironment apiEnvironment,
        FeldsteuerungObjektId objektId,
        GlobalEnums.SystemEreignis systemEreignis,
        IExportableBaseDataManager<TEntity, TEntityGetDTO, TEntitySetDTO> dataManager,
        IFormFile body,
        string separator,
        string qualifier,
        bool withColumnHeader,
        ushort dbIdFieldId,
        ushort? frontendNummerFieldId = null,
        Func<string, TEntitySetDTO>? frontendNummerResolver = null,
        bool updateFrontendNummer = false,
        string? progressMessage = null,
        Func<TEntity, IBlueControlPrincipal, Task>? addAsync = null,
        Func<TEntitySetDTO, IBlueControlPrincipal, Task>? updateAsync = null,
        CancellationToken cancellationToken = default)
        where TEntity : class
        where TEntityGetDTO : class, TEntitySetDTO
        where TEntitySetDTO : BaseDataFieldsDTO, new()
    {
        // The reader is disposed when the import finishes, whether it succeeds or fails.
        using var streamReader = body.OpenAsTextReader();

        return await PerformImportAsync(apiEnvironment,
            objektId, systemEreignis,
            dataManager, streamReader,
            separator, qualifier, withColumnHeader,
            dbIdFieldId, frontendNummerFieldId, frontendNummerResolver,
            updateFrontendNummer, progressMessage,
            addAsync, updateAsync,
            cancellationToken);
    }

    public static async Task<ImportResultDTO> PerformImportAsync<TEntity, TEntityGetDTO, TEntitySetDTO>(IApiEnvironment apiEnvironment,
        FeldsteuerungObjektId objektId,
        GlobalEnums.SystemEreignis systemEreignis,
        IExportableBaseDataManager<TEntity, TEntityGetDTO, TEntitySetDTO> dataManager,
        StreamReader streamReader,
        string separator,
        string qualifier,
        bool withColumnHeader,
        ushort dbIdFieldId,
        ushort? frontendNummerFieldId = null,
        Func<string, TEntitySetDTO>? frontendNummerResolver = null,
        bool updateFrontendNummer = false,
        string? progressMessage = null,
        Func<TEntity, IBlueControlPrincipal, Task>? addAsync = null,
        Func<TEntitySetDTO, IBlueControlPrincipal, Task>? updateAsync = null,
        CancellationToken cancellationToken = default)
        where TEntity : class
        where TEntityGetDTO : class, TEntitySetDTO
        where TEntitySetDTO : BaseDataFieldsDTO, new()
    {
        // Sets the current culture to the invariant culture, so numbers and dates in the file
        // parse the same on any server locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        
        var userId = apiEnvironment.GetUserPrincipal().UserId;

        // Dynamische Delegates, damit auch im Falle von add/update invoker erhalten bleiben
        // Bsp.: PersonWorker läd für MailAccount einen AdService FÜR den Benutzer
        addAsync ??= async (entity, principal) => await dataManager.AddAsync(entity, principal);

        // specialFlag is true, so an update from a file replaces optional relations
        // rather than merging them.
        updateAsync ??= async (entityDto, principal) => await dataManager.UpdateAsync(
            entityDto.Id,
            entityDto,
            specialFlag: true,
            principal: principal);

        var entityProperties = await dataManager.GetEntityPropertiesAsync();
        
        var ieWorker = new CsvImportWorker<TEntity, TEntityGetDTO, TEntitySetDTO>(apiEnvironment, dataManager, addAsync, updateAsync, entityProperties, separator, qualifier, withColumnHeader, userId, objektId);

        // Checked before any transaction is opened, so a cancelled request touches nothing.
        cancellationToken.ThrowIfCancellationRequested();

        // Im Falle von Mehrfachimport MUSS die Transaktion auf Importebene (außerhalb vom Worker) verwaltet werden.
        // Bsp.: GroupsWorker löscht Rangliste-Zuordnung, doppelte Transaktion verursacht Fehler 'Das Schreiben in das Transaktionsprotokoll ist für die Datenbank "blueControl-CSV" nicht möglich, da die Datenbank schreibgeschützt ist'
        var transaction = apiEnvironment.DbContext.Database.CurrentTransaction == null
            ? await apiEnvironment.DbContext.Database.BeginTransactionAsync(cancellationToken)
            : null;

        // If an exception occurs, the owned transaction is disposed without commit, which rolls it
        // back. An ambient transaction is left for its owner to commit or roll back.
        try
        {
            // WICHTIG: Kein UseStrategyAsync / SqlServerRetryingExecutionStrategy verwenden. Die Strategie wiederholt bei
            // transienten Fehlern (DBNull, SqlNullValueException, deadlock etc.) den gesamten Block — auch wenn oben eine
            // Transaktion offen ist. Das führt dazu, dass beim Retry `ExecuteReader` auf einem nach CommitAsync invalidierten
            // SqlConnection-Wrapper aufgerufen wird -> NullReferenceException.
            // Stattdessen propagiert eine Exception sauber nach oben und der aufrufende Controller (mit eigener/keiner
            // Ambient-Transaktion) verantwortet den Retry.
            var csvImportResultDto = await ieWorker.ImportCsvAsync(streamReader, dbIdFieldId, frontendNummerFieldId, frontendNummerResolver, updateFrontendNummer, progressMessage);
            
            // The protocol entry holds the serialized import result and is written before commit,
            // inside the same try block.
            await apiEnvironment.ResolveService<ISystemprotokollWriter>().WriteProtokollAsync(GlobalEnums.SystemEreignisGruppe.Import, systemEreignis, JsonSerializer.Serialize(csvImportResultDto, FrontendControllerSerializerContext.Default.ImportResultDTO), apiEnvironment.GetUserPrincipal());
            
            // The commit happens only for a transaction this method started.
            if (transaction != null)
                await transaction.CommitAsync(cancellationToken);

            return csvImportResultDto;
        }
        finally
        {
            if (transaction != null)
                await transaction.DisposeAsync();
        }
    }
}
