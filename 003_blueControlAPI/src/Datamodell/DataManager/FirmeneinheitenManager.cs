/*
 * Provides the company-unit value list through BaseWertemengenManager with change logging and
 * UsePreCacheCounter turned on. It adds no queries or hooks of its own.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.DataManager
{
    public class FirmeneinheitenManager : BaseWertemengenManager<Firmeneinheit, FirmeneinheitDTO>,
        IFirmeneinheitenManager
    {
        public FirmeneinheitenManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        {
        }

        public override bool WriteAenderungsprotokoll => true;

        public override bool UsePreCacheCounter
        {
            get => true;
        }
    }
}
