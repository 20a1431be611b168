/*
 * Narrows the three-type CRUD base to the common case where one DTO type serves both roles. The
 * data manager and the four permission ids for add, view, edit and delete are forwarded unchanged,
 * and TEntityDTO is passed for both DTO type parameters.
 */
using System.Linq.Expressions;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using AutoMapper;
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

namespace blueControlAPI.ApiControllers;

public abstract class CRUDController<TEntity, TEntityDTO>(
  IApiEnvironment apiEnvironment,
  IBaseDataManager<TEntity, TEntityDTO> dataManager,
  BerechtigungsobjektId berechtigungsobjektIdHinzufuegen,
  BerechtigungsobjektId berechtigungsobjektIdAnzeigen,
  BerechtigungsobjektId berechtigungsobjektIdBearbeiten,
  BerechtigungsobjektId berechtigungsobjektIdLoeschen)
  : CRUDController<TEntity, TEntityDTO, TEntityDTO>(apiEnvironment, dataManager, berechtigungsobjektIdHinzufuegen, berechtigungsobjektIdAnzeigen, berechtigungsobjektIdBearbeiten, berechtigungsobjektIdLoeschen)
  where TEntity : BaseDataFields
  where TEntityDTO : BaseDataFieldsDTO
{
  /// <summary>
  /// Keeps the manager typed as its two-parameter interface so subclasses can reach it, as the
  /// building-block controller does for EntityDbSet.
  /// </summary>
  protected IBaseDataManager<TEntity, TEntityDTO> DataManager { get; } = dataManager;
}
