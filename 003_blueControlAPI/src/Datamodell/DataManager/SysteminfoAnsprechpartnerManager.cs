/*
 * Maps SysteminfoAnsprechpartner entities to their DTO through the generic base data manager and
 * exposes it as ISysteminfoAnsprechpartnerManager, without adding any logic of its own.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;


namespace blueControlAPI.Datamodell.DataManager
{
    public class SysteminfoAnsprechpartnerManager
        : BaseDataManager<SysteminfoAnsprechpartner, SysteminfoAnsprechpartnerDTO>, ISysteminfoAnsprechpartnerManager
    {
        /// <summary>
        /// The API environment is passed unchanged to the base constructor; this class keeps no
        /// state of its own.
        /// </summary>
        public SysteminfoAnsprechpartnerManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        {
        }
    }
}
