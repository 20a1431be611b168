/*
 * Data manager for NotizBenutzer rows, which link a note to a user id, with all behavior inherited
 * from BaseDataManager.
 */
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.DataManager
{
    public class NotizBenutzerManager : BaseDataManager<NotizBenutzer, NotizBenutzerDTO>, INotizBenutzerManager
    {
        public NotizBenutzerManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        {
        }
    }
}
