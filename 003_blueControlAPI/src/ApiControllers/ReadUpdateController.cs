using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Variant for entities that use one DTO type for both reading and writing.
/// </summary>
public abstract class ReadUpdateController<TEntity, TEntityDTO>(
    IApiEnvironment apiEnvironment,
    IBaseDataManager<TEntity, TEntityDTO> dataManager,
    BerechtigungsobjektId berechtigungsobjektIdAnzeigen,
    BerechtigungsobjektId berechtigungsobjektIdBearbeiten
) : ReadUpdateController<TEntity, TEntityDTO, TEntityDTO>(
    apiEnvironment,
    dataManager,
    berechtigungsobjektIdAnzeigen,
    berechtigungsobjektIdBearbeiten
)
    where TEntity : BaseDataFields
    where TEntityDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// Hides the base property to expose the single-DTO manager type. Both properties refer to the
    /// same instance.
    /// </summary>
    protected new IBaseDataManager<TEntity, TEntityDTO> DataManager { get; } = dataManager;
}

/// <summary>
/// TEntityGetDTO must derive from TEntitySetDTO, so a read DTO can be sent back as update input.
/// </summary>
public abstract class ReadUpdateController<TEntity, TEntityGetDTO, TEntitySetDTO>(
    IApiEnvironment apiEnvironment,
    IBaseDataManager<TEntity, TEntityGetDTO, TEntitySetDTO> dataManager,
    BerechtigungsobjektId berechtigungsobjektIdAnzeigen,
    BerechtigungsobjektId berechtigungsobjektIdBearbeiten
) : ReadController<TEntity, TEntityGetDTO, TEntitySetDTO>(
    apiEnvironment,
    dataManager,
    berechtigungsobjektIdAnzeigen
)
    where TEntity : BaseDataFields
    where TEntityGetDTO : TEntitySetDTO
    where TEntitySetDTO : BaseDataFieldsDTO
{
    protected BerechtigungsobjektId BerechtigungsobjektIdBearbeiten { get; } = berechtigungsobjektIdBearbeiten;
    /// <summary>
    /// Source-generated serializer metadata for the list returned by PostSperre.
    /// </summary>
    protected abstract JsonTypeInfo<List<TEntityGetDTO>> TypeInfoListResult { get; }

    /// <summary>
    /// Updates the resource in the data source
    /// </summary>
    /// <param name="id">Id of element which will be updated</param>
    /// <param name="entity">New data to update the element</param>
    /// <response code="400">BadRequest</response>
    /// <response code="204">No Content</response>
    [HttpPut("{id}", Order = 10)]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    public virtual async Task<Results<NoContent, ForbidHttpResult, NotFound>> Put(
        long id,
        [FromBody] TEntitySetDTO entity
    )
    {
        // A missing body ends in the ObjectIsNull exception, not in a typed result.
        if (entity == null)
        {
            throw new ObjectIsNull();
        }

        if (!CheckBenutzergruppenBerechtigungPut(entity))
        {
            return TypedResults.Forbid();
        }

        await DataManager.UpdateAsync(id, entity, specialFlag: true, principal: ApiEnvironment.GetUserPrincipal(), true);
        return TypedResults.NoContent();
    }

    /// <summary>
    /// Updates several elements in one singe atomic operation
    /// </summary>
    /// <param name="dtoList">Elements, which will be updated (id is available in entity, e.g. put/3)</param>
    /// <response code="400">BadRequest</response>
    /// <response code="204">No Content</response>
    [HttpPut("bulk")]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    public virtual async Task<NoContent> PutBulk([FromBody] IEnumerable<TEntitySetDTO> dtoList)
    {
        // All updates of one bulk request share this transaction, so either every allowed entry is
        // saved or none is.
        await using IDbContextTransaction transaction = await ApiEnvironment.DbContext.Database.BeginTransactionAsync();
        try
        {
            // Entries the user may not edit are dropped and logged, not rejected. The request
            // still ends with 204, and only the allowed entries are updated. ToList runs the
            // filter once, so each refusal is logged once and before any update starts.
            var dtoListFiltered = dtoList
                .Where(dto =>
                {
                    if (CheckBenutzergruppenBerechtigungPut(dto))
                    {
                        return true;
                    }

                    Logger.LogInformation(
                        "Failed to update {entityType}. No authorization for {userName}",
                        typeof(TEntity).Name,
                        ApiEnvironment.GetUser().BenutzerName ?? ""
                    );
                    return false;
                })
                .ToList();
            await DataManager.UpdateRangeAsync(
                dtoListFiltered,
                specialFlag: true,
                principal: ApiEnvironment.GetUserPrincipal(),
                false
            );
            await transaction.CommitAsync();
        }
        catch
        {
            // Any exception, including one thrown inside the permission filter, undoes the whole
            // batch. The bare throw keeps the original exception and its stack.
            await transaction.RollbackAsync();
            throw;
        }

        return TypedResults.NoContent();
    }

    /// <summary>
    /// The default ignores the DTO, so every entry is allowed or none is, and JederDarf skips the
    /// lookup. An override that checks each entity also makes PutBulk filter entry by entry.
    /// </summary>
    protected virtual bool CheckBenutzergruppenBerechtigungPut(TEntitySetDTO entityDto) =>
        BerechtigungsobjektIdBearbeiten == ApiConst.JederDarf
        || BerechtigungsManager.IsBenutzerBerechtigt(BerechtigungsobjektIdBearbeiten);

    /// <summary>
    /// Tries to lock resources, if success returns the latest resource, if failes BadRequest
    /// </summary>
    /// <param name="idList">List of ids, of elements which will be locked</param>
    /// <param name="geaendertList">List of timestamps, the elements which will be locked has at the frontend</param>
    /// <response code="400">BadRequest, returns the id of the resource which was already locked</response>
    /// <response code="200">Returns all requested resources</response>
    [HttpPost("objektSperre", Order = 10)]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    public virtual async Task<
        Results<JsonOkResult<List<TEntityGetDTO>>, BadRequest, ForbidHttpResult>
    > PostSperre([FromQuery] List<long> idList, [FromQuery] List<DateTime?> geaendertList)
    {
        // Ids and timestamps are matched by index, so both lists must be non-empty and of equal
        // length. Example: idList [3, 7] with a single timestamp returns 400.
        if (idList.Count == 0 || idList.Count != geaendertList.Count)
        {
            return TypedResults.BadRequest();
        }

        if (!CheckBenutzergruppenBerechtigungSperren(idList))
        {
            return TypedResults.Forbid();
        }

        // AddSperreAsync is awaited before the read, so the returned elements reflect the state
        // after it has run.
        await DataManager.AddSperreAsync(idList, ApiEnvironment.GetUserPrincipal());
        return TypedResults.Ok(DataManager.GetByIdAndChangeDate(idList, geaendertList), TypeInfoListResult);
    }

    /// <summary>
    /// Updates a locked resource in the data source
    /// </summary>
    /// <param name="idList">List of ids, of elements which  will be unlocked</param>
    /// <response code="400">BadRequest</response>
    /// <response code="204">No Content</response>
    [HttpPut("objektSperre", Order = 10)]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    public virtual async Task<Results<NoContent, ForbidHttpResult>> PutSperre([FromQuery] List<long> idList)
    {
        if (!CheckBenutzergruppenBerechtigungSperren(idList))
        {
            return TypedResults.Forbid();
        }

        await DataManager.UpdateSperreAsync(idList, ApiEnvironment.GetUserPrincipal());
        return TypedResults.NoContent();
    }

    /// <summary>
    /// The default ignores idList. Overrides can check individual ids.
    /// </summary>
    protected virtual bool CheckBenutzergruppenBerechtigungSperren(IReadOnlyList<long> idList) =>
        BerechtigungsobjektIdBearbeiten == ApiConst.JederDarf
        || BerechtigungsManager.IsBenutzerBerechtigt(BerechtigungsobjektIdBearbeiten);

    /// <summary>
    /// Removes a locked resource
    /// </summary>
    /// <param name="idList">List of ids, of elements which will be unlocked</param>
    [HttpDelete("objektSperre", Order = 10)]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    public virtual async Task<NoContent> DeleteSperre([FromQuery] List<long> idList)
    {
        await DataManager.DeleteSperreAsync(idList, ApiEnvironment.GetUserPrincipal());
        return TypedResults.NoContent();
    }
}
