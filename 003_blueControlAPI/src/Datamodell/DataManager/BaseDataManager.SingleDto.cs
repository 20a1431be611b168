/*
 * Specializes the three-type-argument data manager by passing TEntityDTO for both DTO slots, so
 * one DTO type serves every operation the base handles. It adds no behaviour of its own, and
 * subclasses still supply the entity-specific logic.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.Security.Claims;
using System.Text.Json;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// Base data manager using a single DTO for GET, PUT, and POST operations.
/// </summary>
public abstract class BaseDataManager<TEntity, TEntityDTO> : BaseDataManager<TEntity, TEntityDTO, TEntityDTO>, IBaseDataManager<TEntity, TEntityDTO>
    where TEntity : BaseDataFields, IHasDataManager<TEntity>
    where TEntityDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// Forwards the environment unchanged, so all setup happens in the base constructor.
    /// </summary>
    protected BaseDataManager(IApiEnvironment apiEnvironment) : base(apiEnvironment) { }
}
