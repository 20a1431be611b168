/*
 * Exposes record locks (Datensatzsperre) under api/datensatzsperren through the generic CRUD base,
 * with IDatensatzsperrenManager as data manager. The class itself only wires the permissions and
 * the JSON metadata.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;
namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/datensatzsperren")]
public sealed class DatensatzsperrenController : CRUDController<Datensatzsperre, DatensatzsperreDTO>
{
    /// <summary>
    /// Every permission slot receives ApiConst.JederDarf instead of a specific
    /// BerechtigungsobjektId.
    /// </summary>
    public DatensatzsperrenController(IApiEnvironment apiEnv, IDatensatzsperrenManager manager)
    : base(apiEnv, manager, ApiConst.JederDarf, ApiConst.JederDarf, ApiConst.JederDarf, ApiConst.JederDarf)
    { }
    /// <summary>
    /// Source-generated JSON metadata from SerializerContext for single, paged and list responses.
    /// </summary>
    protected override JsonTypeInfo<DatensatzsperreDTO> TypeInfoSingleResult => SerializerContext.DatensatzsperreDTO;
    protected override JsonTypeInfo<PagedResult<DatensatzsperreDTO>> TypeInfoPagedResult => SerializerContext.PagedResultDatensatzsperreDTO;
    protected override JsonTypeInfo<List<DatensatzsperreDTO>> TypeInfoListResult => SerializerContext.ListDatensatzsperreDTO;
}
