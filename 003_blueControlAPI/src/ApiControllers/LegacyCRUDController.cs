using System.Linq.Expressions;
using System.Security.Claims;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

#nullable enable
namespace blueControlAPI.ApiControllers;

/// <summary>
/// Stellt, für alle bestehenden Datenbanktabellen, die Verbindung zwischen dem Frontend und der API her,
/// um über URLs mit POST-, GET-, PUT- und DELETE-Requests auf die Daten zuzugreifen.
/// </summary>
/// <typeparam name="TEntity">Von <see cref="BaseDataFields"/> abgeleitete Datenmodell-Klasse</typeparam>
/// <typeparam name="TEntityDTO">Von <see cref="BaseDataFieldsDTO"/> abgeleitetes Datenmodell-DTO</typeparam>
public abstract class LegacyCRUDController<TEntity, TEntityDTO>(
                            IApiEnvironment apiEnvironment,
                            IBaseDataManager<TEntity, TEntityDTO> dataManager,
                            BerechtigungsobjektId berechtigungsobjektIdHinzufuegen,
                            BerechtigungsobjektId berechtigungsobjektIdAnzeigen,
                            BerechtigungsobjektId berechtigungsobjektIdBearbeiten,
                            BerechtigungsobjektId berechtigungsobjektIdLoeschen)
    : LegacyCRUDController<TEntity, TEntityDTO, TEntityDTO>(apiEnvironment, dataManager, berechtigungsobjektIdHinzufuegen, berechtigungsobjektIdAnzeigen, berechtigungsobjektIdBearbeiten, berechtigungsobjektIdLoeschen)
    where TEntity : BaseDataFields
    where TEntityDTO : BaseDataFieldsDTO
{
    /// <inheritdoc cref="IBaseDataManager{TEntity, TEntityDTO}"/>
    protected IBaseDataManager<TEntity, TEntityDTO> DataManager { get; } = dataManager;
}
