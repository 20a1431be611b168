/*
 * Data-manager contract for FeiertagRegional, adding a DTO list for hardware selected by
 * numberOfYears and regionId.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface IFeiertageRegionalManager : IBaseDataManager<FeiertagRegional, FeiertagRegionalDTO>
{
    List<FeiertagRegionalDTO> GetFeiertagslisteForHardware(int numberOfYears, long regionId);
}
