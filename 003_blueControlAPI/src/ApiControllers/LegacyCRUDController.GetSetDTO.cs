/*
 * Provides the generic create and delete endpoints on top of the read and update endpoints of
 * ReadUpdateController, for controllers whose POST body binds directly to the entity type. The
 * constructor splits four permission object ids: the view and edit ids go to the base class, and
 * the add and delete ids are kept here. Post and Delete each call an overridable check method
 * before touching the data manager. The lock check is widened so that delete rights also allow
 * locking. Each check passes without a BerechtigungsManager lookup when its id equals
 * ApiConst.JederDarf.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.DataManager;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Base class for Controllers(LegacyCRUD) 
/// </summary>
public abstract class LegacyCRUDController<TEntity, TEntityGetDTO, TEntitySetDTO>
    : ReadUpdateController<TEntity, TEntityGetDTO, TEntitySetDTO>
    where TEntity : BaseDataFields
    where TEntityGetDTO : TEntitySetDTO
    where TEntitySetDTO : BaseDataFieldsDTO
{
    protected LegacyCRUDController(
        IApiEnvironment apiEnvironment,
        IBaseDataManager<TEntity, TEntityGetDTO, TEntitySetDTO> dataManager,
        BerechtigungsobjektId berechtigungsobjektIdHinzufuegen,
        BerechtigungsobjektId berechtigungsobjektIdAnzeigen,
        BerechtigungsobjektId berechtigungsobjektIdBearbeiten,
        BerechtigungsobjektId berechtigungsobjektIdLoeschen
    )
        : base(
            apiEnvironment,
            dataManager,
            berechtigungsobjektIdAnzeigen,
            berechtigungsobjektIdBearbeiten
        )
    {
        BerechtigungsobjektIdHinzufuegen = berechtigungsobjektIdHinzufuegen;
        BerechtigungsobjektIdLoeschen = berechtigungsobjektIdLoeschen;
    }

    /// <summary>
    /// Permission object for Post and for Delete and locking respectively; neither is passed to the
    /// base class.
    /// </summary>
    public BerechtigungsobjektId BerechtigungsobjektIdHinzufuegen { get; }
    public BerechtigungsobjektId BerechtigungsobjektIdLoeschen { get; }


    #region Post

    [HttpPost(Order = 10)]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
    public virtual async Task<Results<JsonCreatedResult<TEntityGetDTO>, BadRequest, ForbidHttpResult>> Post([FromBody] TEntity entity)
    {
        if (entity == null)
        {
            throw new ObjectIsNull();
        }

        // The permission check runs after the null check, so an empty body throws ObjectIsNull
        // rather than returning Forbid.
        if (!CheckBenutzergruppenBerechtigungPost(entity))
        {
            return TypedResults.Forbid();
        }

        await DataManager.AddAsync(entity, ApiEnvironment.GetUserPrincipal());

        // Mapping happens after AddAsync, so the returned DTO and the Id used in the location
        // header reflect the entity as AddAsync left it.
        TEntityGetDTO createdEntity = ApiEnvironment.Mapper.Map<TEntityGetDTO>(entity);

        // A null mapping result is answered with 400 Bad Request after the add has already been
        // performed.
        if (createdEntity == null)
        {
            return TypedResults.BadRequest();
        }

        // The location header points to the GetById action for the entity's Id, and the body is
        // serialized with the subclass's TypeInfoSingleResult.
        return TypedResults.Created(Url.Action("GetById", new { id = entity.Id }), createdEntity, TypeInfoSingleResult);
    }

    protected virtual bool CheckBenutzergruppenBerechtigungPost(TEntity entity)
    {
        if (BerechtigungsobjektIdHinzufuegen == ApiConst.JederDarf)
        {
            return true;
        }

        return BerechtigungsManager.IsBenutzerBerechtigt(BerechtigungsobjektIdHinzufuegen);
    }

    #endregion

    #region Delete

    [HttpDelete("{id}", Order = 11)]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
    public virtual async Task<Results<NoContent, ForbidHttpResult>> Delete(long id)
    {
        TEntity? entity = await DataManager.GetByIdExternalAsync(id);

        // Permission is checked before existence, so a caller without delete rights gets Forbid
        // for any id, whether or not it exists; only permitted callers can reach the ObjectIsNull
        // throw.
        if (!CheckBenutzergruppenBerechtigungDelete(entity))
        {
            return TypedResults.Forbid();
        }

        if (entity == null)
        {
            throw new ObjectIsNull();
        }

        await DataManager.DeleteAsync(entity, ApiEnvironment.GetUserPrincipal());
        return TypedResults.NoContent();
    }

    protected virtual bool CheckBenutzergruppenBerechtigungDelete(TEntity? entity)
    {
        if (BerechtigungsobjektIdLoeschen == ApiConst.JederDarf)
        {
            return true;
        }

        return BerechtigungsManager.IsBenutzerBerechtigt(BerechtigungsobjektIdLoeschen);
    }

    /// <summary>
    /// Locking is allowed if the base check passes, if delete is open to everyone, or if the user
    /// holds the delete permission, so delete rights imply lock rights.
    /// </summary>
    protected override bool CheckBenutzergruppenBerechtigungSperren(IReadOnlyList<long> idList)
    {
        if (base.CheckBenutzergruppenBerechtigungSperren(idList) || BerechtigungsobjektIdLoeschen == ApiConst.JederDarf)
        {
            return true;
        }

        return BerechtigungsManager.IsBenutzerBerechtigt(BerechtigungsobjektIdLoeschen);
    }

    #endregion
}
