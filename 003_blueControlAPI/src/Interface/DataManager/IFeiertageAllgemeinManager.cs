/*
 * Data-manager contract for FeiertagAllgemein, adding a DTO list for hardware controlled only by
 * numberOfYears.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface IFeiertageAllgemeinManager : IBaseDataManager<FeiertagAllgemein, FeiertagAllgemeinDTO>
{
    List<FeiertagAllgemeinDTO> GetFeiertagslisteForHardware(int numberOfYears);
}
