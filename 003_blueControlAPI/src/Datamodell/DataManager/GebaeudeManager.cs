/*
 * Manages the Gebaeude value set through the shared value set base, writing change log entries and
 * using the pre-cache counter.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.DataManager
{
    public class GebaeudeManager(IApiEnvironment apiEnvironment) : BaseWertemengenManager<Gebaeude, WertemengeDTO>(apiEnvironment), IGebaeudeManager
    {
        public override bool WriteAenderungsprotokoll => true;
        public override bool UsePreCacheCounter => true;
    }
}
