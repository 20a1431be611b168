global using System.Linq;
global using System.Text;
global using System.Text.RegularExpressions;
global using System.Threading.Tasks;
global using blueControlAPI.Controllers.APIController;
global using blueControlAPI.Datamodell.DataManager;
global using blueControlAPI.Datamodell.DbModell;
global using blueControlAPI.Datamodell.DTO;
global using blueControlAPI.Datamodell.FilterModell;
global using blueControlAPI.Helper;
global using blueControlAPI.Helper.Caching;
global using blueControlAPI.Helper.Extensions;
global using blueControlAPI.Helper.GlobalEnums;
global using blueControlAPI.Helper.Objects;
global using blueControlAPI.Helper.Objects.AusbuchungenObjects.FilterObj;
global using blueControlAPI.Helper.Steuerzeichen;
global using blueControlAPI.Interface.DataManager;
global using blueControlAPI.Interface.General;
global using blueControlAPI.Interface.Helper;
global using blueControlAPI.Interface.Helper.Authentication;
global using blueControlAPI.Interface.Helper.FetchLocationOptions;
global using blueControlAPI.Model;
global using blueControlAPI.Model.AusbuchungenReport;
global using blueControlAPI.Model.Caching;
global using blueControlAPI.Model.Export;
global using blueControlAPI.Model.Projektierungsexport;
global using blueControlAPI.Resources;
global using Microsoft.AspNetCore.Http;
global using Microsoft.EntityFrameworkCore;
global using SP = blueControlAPI.Helper.StoredProcedures;
global using SharedObjects = blueControlAPI.Helper.SharedObjects.BcProtocolSharedObjects;
global using Bc.Datenexport.Grpc.Objects;
using System.Collections.Generic;
using blueControlAPI.Datamodell.DataManager.NotificationProvider;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <summary>
    /// Gathers notifications from all providers into one list and adds no notifications of its own.
    /// </summary>
    public class NotificationManager : INotificationManager
    {
        private IApiEnvironment _apiEnvironment;

        public NotificationManager(IApiEnvironment apiEnv)
        {
            _apiEnvironment = apiEnv;
        }

        public async Task<List<NotificationDTO>> GetNotificationsAsync()
        {
            // Every registered INotificationProvider is resolved on each call, so a newly
            // registered provider appears without any change here.
            var notificationProviders = _apiEnvironment.ResolveServices<INotificationProvider>();

            // Each provider's results are flattened into one list. Providers are queried one after
            // another, so the list follows resolution order, then each provider's own order. An
            // exception from any provider fails the whole call and no partial list is returned.
            var res = await notificationProviders.ToAsyncEnumerable()
                .SelectMany(notificationProvider => notificationProvider.GetNotificationsAsync())
                .ToListAsync();

            return res;
        }
    }
}
