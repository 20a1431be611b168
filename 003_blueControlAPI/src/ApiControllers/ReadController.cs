/*
 * Shortens the three-type-parameter ReadController by using the same DTO type for both DTO
 * parameters. It also keeps the data manager under its two-parameter interface, so derived
 * controllers can reach members such as EntityDbSet directly. The view permission id is forwarded
 * unchanged to the base.
 */
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Controller
/// Hier werden die Aufrufe von außen ausgelesen (Frontend (blueControl), Fingerprint-Leser, ...)
/// </summary>
public abstract class ReadController<TEntity, TEntityDTO> : ReadController<TEntity, TEntityDTO, TEntityDTO>
    where TEntity : BaseDataFields
    where TEntityDTO : BaseDataFieldsDTO
{
    #region Constructor    

    /// <summary>
    /// The manager is passed to the base and also stored here under its narrower interface type.
    /// </summary>
    protected ReadController(IApiEnvironment apiEnvironment, IBaseDataManager<TEntity, TEntityDTO> dataManager, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId berechtigungsobjektIdAnzeigen) : base(apiEnvironment, dataManager, berechtigungsobjektIdAnzeigen)
    {
        // This is set only after the base constructor has finished, so code running in the base
        // constructor would still see this property as null.
        DataManager = dataManager;
    }

    #endregion


    #region Properties

    /// <summary>
    /// Datenmanager der Entität
    /// </summary>
    protected IBaseDataManager<TEntity, TEntityDTO> DataManager { get; }

    #endregion
}
