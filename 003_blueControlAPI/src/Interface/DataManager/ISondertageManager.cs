/*
 * Adds to the base Sondertag manager one call that builds Sondertag DTOs for hardware, covering a
 * number of years for one region.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using System.Collections.Generic;

namespace blueControlAPI.Interface.DataManager;

public interface ISondertageManager : IBaseDataManager<Sondertag, SondertagDTO>
{
    List<SondertagDTO> GetSondertagslisteForHardware(int numberOfYears, long regionId, bool online = false);
}
