/*
 * Alarm settings data manager that adds an async update of a whole list of DTOs.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

public interface IAlarmEinstellungenManager : IBaseDataManager<AlarmEinstellung, AlarmEinstellungDTO>
{
    Task UpdateRangeAsync(List<AlarmEinstellungDTO> entityList);
}
