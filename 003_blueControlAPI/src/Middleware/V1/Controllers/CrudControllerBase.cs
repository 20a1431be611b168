/*
 * Extends ValueCollectionControllerBase with POST, PUT and DELETE endpoints for entities that
 * carry an Id. Each endpoint first checks its own BerechtigungsobjektId list with
 * IsBenutzerBerechtigt, then calls an overridable validation hook, and only then uses the mapper
 * and the data manager to write. Subclasses supply the required-field and pre-delete rules through
 * the two virtual hooks, and they can throw PropValueRequired through the CheckValueSet and
 * CheckIdSet helpers.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Middleware.V1.Controllers;

#pragma warning disable SYSLIB1104 // Mißverständlicher Source-Generator-Argumenttyp
/// <summary>
/// Only the Anzeigen list is passed on to the base; the Hinzufuegen, Bearbeiten and Loeschen lists
/// stay in this class. A list that is null or empty makes the matching endpoint always answer
/// Forbid.
/// </summary>
public abstract class CrudControllerBase<TManager, TEntity, TGetDto, TSetDto>(IApiEnvironment apiEnvironment
                                                                             , TManager dataManager
                                                                             , IBenutzergruppeBerechtigungenManager berechtigungsManager
                                                                             , IReadOnlyCollection<BenutzergruppeBerechtigungDTO.BerechtigungsobjektId>? berechtigungsobjektIdsHinzufuegen = null
                                                                             , IReadOnlyCollection<BenutzergruppeBerechtigungDTO.BerechtigungsobjektId>? berechtigungsobjektIdsAnzeigen = null
                                                                             , IReadOnlyCollection<BenutzergruppeBerechtigungDTO.BerechtigungsobjektId>? berechtigungsobjektIdsBearbeiten = null
                                                                             , IReadOnlyCollection<BenutzergruppeBerechtigungDTO.BerechtigungsobjektId>? berechtigungsobjektIdsLoeschen = null)
    : ValueCollectionControllerBase<TManager, TEntity, TGetDto>(apiEnvironment
                                                              , dataManager
                                                              , berechtigungsManager
                                                              , berechtigungsobjektIdsAnzeigen)
    where TEntity : BaseDataFields
    where TGetDto : BaseDataFieldsDto
    where TManager : IBaseDataManager<TEntity>
{
    // Creates an entity from TSetDto. The response is re-read through the DTO query so that it has
    // the same shape as a GET result.
    [HttpPost (Order = 10)]
    public virtual async Task<Results<JsonCreatedResult<TGetDto>, ForbidHttpResult, BadRequest>> Post([Required, FromBody] TSetDto item)
    {
        // Both conditions are needed: a null or empty list gives Forbid, and otherwise at least
        // one id must pass IsBenutzerBerechtigt.
        if (berechtigungsobjektIdsHinzufuegen is { Count: > 0 } && berechtigungsobjektIdsHinzufuegen.Any(BerechtigungsManager.IsBenutzerBerechtigt))
        {
            // Validation runs before mapping, so an override that throws stops the request before
            // anything is written.
            await CheckPflichtfelderSetAsync(item);

            var entity = ApiEnvironment.Mapper.Map<TEntity>(item);
            // Forces Id to 0 so that any id sent by the client is ignored for a new record.
            entity.Id = 0;
            await DataManager.AddAsync(entity, ApiEnvironment.GetUserPrincipal(), true);

            // Relies on AddAsync having set entity.Id. If the DTO query does not return the new
            // row, the method answers BadRequest even though the insert has already happened.
            var newItem = await EntityDtoQueryBase.FirstOrDefaultAsync(e => e.Id == entity.Id);

            // The Location header points at the base GetById action, for example
            // /middleware/V1/.../42 for id 42.
            return newItem is null ? TypedResults.BadRequest() : TypedResults.Created(Url.Action(nameof(GetById), new { id = entity.Id })!, newItem, TypeInfoSingleResult);
        }

        return TypedResults.Forbid();
    }

    // Updates an existing entity in place and answers NoContent.
    [HttpPut ("{id}", Order = 10)]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
    public virtual async Task<Results<NoContent, ForbidHttpResult>> Put(long id, [Required, FromBody] TSetDto item)
    {
        // Same rule as Post, applied to the Bearbeiten list.
        if (berechtigungsobjektIdsBearbeiten is { Count: > 0 } && berechtigungsobjektIdsBearbeiten.Any(BerechtigungsManager.IsBenutzerBerechtigt))
        {
            await CheckPflichtfelderSetAsync(item);

            // A missing id throws ObjectIsNull instead of returning a result.
            var entity = await EntityQueryBase.FirstOrDefaultAsync(e => e.Id == id) ?? throw new ObjectIsNull();
            // Maps onto the loaded instance, so fields the DTO does not map keep their stored
            // values.
            entity = ApiEnvironment.Mapper.Map(item, entity);
            // Restores the route id in case the mapping changed Id. The route, not the body,
            // decides which row is updated.
            entity.Id = id;
            await DataManager.UpdateAsync(id, entity, principal: ApiEnvironment.GetUserPrincipal(), specialFlag: true);

            return TypedResults.NoContent();
        }

        return TypedResults.Forbid();
    }

    // Removes an entity by id, with a subclass check beforehand.
    [HttpDelete ("{id}", Order = 10)]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
    public virtual async Task<Results<NoContent, ForbidHttpResult>> Delete(long id)
    {
        // Same rule as Post, applied to the Loeschen list.
        if (berechtigungsobjektIdsLoeschen is { Count: > 0 } && berechtigungsobjektIdsLoeschen.Any(BerechtigungsManager.IsBenutzerBerechtigt))
        {
            var entity = await EntityQueryBase.FirstOrDefaultAsync(e => e.Id == id) ?? throw new ObjectIsNull();
            // Runs after the entity is loaded, so an override can inspect its state and throw to
            // stop the delete.
            await CheckEntityBeforeDeleteAsync(entity);
            await DataManager.DeleteAsync(entity, ApiEnvironment.GetUserPrincipal(), AktionsTyp.Geloescht, true);

            return TypedResults.NoContent();
        }

        return TypedResults.Forbid();
    }

    // Default does no validation; subclasses override it to call the CheckValueSet and CheckIdSet
    // helpers.
    protected virtual Task CheckPflichtfelderSetAsync(TSetDto item) => Task.CompletedTask;

    // Default allows every delete.
    protected virtual Task CheckEntityBeforeDeleteAsync(TEntity item) => Task.CompletedTask;

    // Throws for a null, empty or whitespace-only string. CallerArgumentExpression fills propName
    // with the argument text, so CheckValueSet(item.Name) reports "item.Name".
    protected void CheckValueSet(string? value, [CallerArgumentExpression (nameof(value))] string? propName = null)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            throw new PropValueRequired(propName);
        }
    }

    // Rejects only null for nullable value types; zero or false counts as set.
    protected void CheckValueSet<T>(T? value, [CallerArgumentExpression (nameof(value))] string? propName = null) where T : unmanaged
    {
        if (value is null)
        {
            throw new PropValueRequired(propName);
        }
    }

    // Treats null, 0 and negative values as unset. For example, 5 passes, while 0 and -1 throw
    // PropValueRequired.
    protected void CheckIdSet(long? value, [CallerArgumentExpression (nameof(value))] string? propName = null)
    {
        if (value is null or <= 0)
        {
            throw new PropValueRequired(propName);
        }
    }
}
#pragma warning restore SYSLIB1104 // Mißverständlicher Source-Generator-Argumenttyp
