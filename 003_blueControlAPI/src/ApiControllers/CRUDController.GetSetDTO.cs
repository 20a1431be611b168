/*
 * Adds create and delete endpoints to the read and update endpoints inherited from
 * ReadUpdateController, each gated by its own permission object. Post checks the create
 * permission, stores the incoming set-DTO through the data manager, and maps the stored entity to
 * a get-DTO. It then answers 201 with a location pointing at GetById. Delete loads the entity by
 * id, checks the delete permission and removes it with the current user principal and
 * AktionsTyp.Geloescht.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
namespace blueControlAPI.ApiControllers;
public abstract class CRUDController<TEntity, TEntityGetDTO, TEntitySetDTO> : ReadUpdateController<TEntity, TEntityGetDTO, TEntitySetDTO>
where TEntity : BaseDataFields
where TEntityGetDTO : TEntitySetDTO
where TEntitySetDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// Anzeigen and Bearbeiten go to the base controller, while Hinzufuegen and Loeschen are kept
    /// here for the create, delete and lock checks.
    /// </summary>
    protected CRUDController(IApiEnvironment apiEnvironment, IBaseDataManager<TEntity, TEntityGetDTO, TEntitySetDTO> dataManager,
                             BerechtigungsobjektId berechtigungsobjektIdHinzufuegen, BerechtigungsobjektId berechtigungsobjektIdAnzeigen,
                             BerechtigungsobjektId berechtigungsobjektIdBearbeiten, BerechtigungsobjektId berechtigungsobjektIdLoeschen)
    : base(apiEnvironment, dataManager, berechtigungsobjektIdAnzeigen, berechtigungsobjektIdBearbeiten)
    => (BerechtigungsobjektIdHinzufuegen, BerechtigungsobjektIdLoeschen) = (berechtigungsobjektIdHinzufuegen, berechtigungsobjektIdLoeschen);
    public BerechtigungsobjektId BerechtigungsobjektIdHinzufuegen { get; }
    public BerechtigungsobjektId BerechtigungsobjektIdLoeschen { get; }
    [HttpPost(Order = 10)]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
    public virtual async Task<Results<JsonCreatedResult<TEntityGetDTO>, BadRequest, ForbidHttpResult>> Post([FromBody] TEntitySetDTO item)
    {
        if(item is null)
            throw new ObjectIsNull();
        // The permission check runs before AddAsync, so a forbidden request stores nothing.
        if(!CheckBenutzergruppenBerechtigungPost(item))
            return TypedResults.Forbid();
        var result = await DataManager.AddAsync(item, ApiEnvironment.GetUserPrincipal());
        var resultDto = ApiEnvironment.Mapper.Map<TEntityGetDTO>(result);
        // The add has already run at this point; a null mapping result only turns the response
        // into 400.
        if(resultDto is null)
            return TypedResults.BadRequest();
        // The Location comes from the GetById action with the new id, and the body is serialized
        // with TypeInfoSingleResult.
        return Url.Action(nameof(GetById), new { id = result.Id }).Created(resultDto, TypeInfoSingleResult);
    }
    /// <summary>
    /// ApiConst.JederDarf turns the check off, so every user may create.
    /// </summary>
    protected virtual bool CheckBenutzergruppenBerechtigungPost(TEntitySetDTO entity) => BerechtigungsobjektIdHinzufuegen == ApiConst.JederDarf || BerechtigungsManager.IsBenutzerBerechtigt(BerechtigungsobjektIdHinzufuegen);
    [HttpDelete("{id}", Order = 11)]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
    public virtual async Task<Results<NoContent, ForbidHttpResult>> Delete(long id)
    {
        var entity = await DataManager.GetByIdExternalAsync(id);
        // The check runs before the null test and receives the loaded entity, which may be null;
        // the default check ignores the entity and looks only at the permission object.
        if(!CheckBenutzergruppenBerechtigungDelete(entity))
            return TypedResults.Forbid();
        if(entity is null)
            throw new ObjectIsNull();
        await DataManager.DeleteAsync(entity, ApiEnvironment.GetUserPrincipal(), AktionsTyp.Geloescht);
        return TypedResults.NoContent();
    }
    protected virtual bool CheckBenutzergruppenBerechtigungDelete(TEntity entity) => BerechtigungsobjektIdLoeschen == ApiConst.JederDarf || BerechtigungsManager.IsBenutzerBerechtigt(BerechtigungsobjektIdLoeschen);
    /// <summary>
    /// Locking is allowed if the inherited rule allows it or the caller holds the delete
    /// permission; with ApiConst.JederDarf as the delete permission, every caller may lock.
    /// </summary>
    protected override bool CheckBenutzergruppenBerechtigungSperren(IReadOnlyList<long> idList) =>
        base.CheckBenutzergruppenBerechtigungSperren(idList)
        ||
        BerechtigungsobjektIdLoeschen == ApiConst.JederDarf || BerechtigungsManager.IsBenutzerBerechtigt(BerechtigungsobjektIdLoeschen);
}
