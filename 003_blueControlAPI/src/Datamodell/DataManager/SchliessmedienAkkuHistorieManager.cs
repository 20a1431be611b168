using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// Manage all necessary operations on <see cref="SchliessmediumAkkuHistorie"/>.
/// </summary>
public class SchliessmedienAkkuHistorieManager(IApiEnvironment apiEnvironment)
    : BaseDataManager<SchliessmediumAkkuHistorie, SchliessmediumAkkuHistorieDTO>(apiEnvironment), ISchliessmedienAkkuHistorieManager
{
}
