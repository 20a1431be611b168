/*
 * Registers the communication task services with the Microsoft dependency injection container in a
 * single extension method. The service behind IComTasksService and the monitor live for the whole
 * application, the coordinator is created fresh on each resolve, the two request factories are
 * shared singletons, and every handler is scoped to a container scope. Most handlers are
 * registered many times against the same few interfaces, so a consumer that asks for an
 * IEnumerable of one of those interfaces gets one instance of each listed type, in the order they
 * appear here. Calling AddComTask once at startup wires up the whole set.
 */
using blueControlAPI.ComTask.Helper;
using blueControlAPI.ComTask.Monitoring;
using blueControlAPI.ComTask.Request.Factory;
using blueControlAPI.ComTask.Request.TransaktionHandler.Group;
using blueControlAPI.ComTask.Request.TransaktionHandler.Single;
using blueControlAPI.ComTask.Response.EventHandler;
using blueControlAPI.ComTask.Response.ResponseHandler;
using blueControlAPI.ComTask.Response.ResponseHandler.FirmwareupdateProgress;
using Microsoft.Extensions.DependencyInjection;

namespace blueControlAPI.ComTask
{
    public static class ComTaskServiceExtension
    {
        /// <summary>
        /// Each call appends its registrations without checking for earlier ones, so calling it
        /// twice on the same collection would make every enumerated handler list contain each type
        /// twice.
        /// </summary>
        public static IServiceCollection AddComTask(this IServiceCollection services)
        {
            // As a singleton it is built on first resolve and the same instance is handed out from
            // every scope until the container is disposed.
            services.AddSingleton<IComTasksService, ComTasksService>();
            // Transient means every resolve, including each injection into another service,
            // produces a new coordinator instance.
            services.AddTransient<IComTaskCoordinator, ComTaskCoordinator>();

            //Request Factories
            services.AddSingleton<IComTaskTapSyncRequestFactory, ComTaskTapSyncRequestFactory>();
            // Both factories are singletons, so one instance of each is shared by all scopes and
            // all callers.
            services.AddSingleton<IComTaskZkzSyncRequestFactory, ComTaskZkzSyncRequestFactory>();

            //Tap Response Handlers
            services.AddScoped<IComTaskExtractComponentConnectionStatusResponseHandler, ZkzEventsComTaskExtractComponentConnectionStatusResponseHandler>();
            // These two interfaces each have exactly one implementation here, so resolving the
            // interface directly yields that type; if a second implementation were added, a plain
            // resolve would return the one registered last.
            services.AddScoped<IComTaskRecoverFromErrorResponseHandler, RecoverFromTapGetKeyEntryErrorHandler>();

            //Event Handlers
            services.AddScoped<EventHandlerFactory>();
            // Eleven types follow against IComTaskEventHandler; an IEnumerable of that interface
            // yields all eleven in this order, while a plain resolve of the interface returns only
            // the last one, StoreZkzEventsInEventTableHandler. Within one scope the same instances
            // are reused on every resolve.
            services.AddScoped<IComTaskEventHandler, PINEventsResponseHandler>();
            services.AddScoped<IComTaskEventHandler, LogTapEventsHandler>();
            services.AddScoped<IComTaskEventHandler, StoreTapEventsInEventTableHandler>();
            services.AddScoped<IComTaskEventHandler, SuccessBookUpDataEventHandler>();
            services.AddScoped<IComTaskEventHandler, SuccessBookUpEventIntervalHandler>();
            services.AddScoped<IComTaskEventHandler, EventInformationEventHandler>();
            services.AddScoped<IComTaskEventHandler, StoreFirmwareupdateEventsInAktionTableHandler>();
            services.AddScoped<IComTaskEventHandler, StoreTimeEventsInAktionTableHandler>();
            services.AddScoped<IComTaskEventHandler, StoreTimeEventsInEventTableHandler>();
            services.AddScoped<IComTaskEventHandler, StoreFirmwareupdateEventsInEventTableHandler>();
            services.AddScoped<IComTaskEventHandler, StoreZkzEventsInEventTableHandler>();

            //Response Handler
            services.AddScoped<IComTaskResponseHandler, EventListResetAfterErrorHandler>();
            services.AddScoped<IComTaskResponseHandler, StoreTouchTerminalAttachResponseHandler>();
            services.AddScoped<IComTaskResponseHandler, TapControlUnitFirmwareUpdateProgressResponseHandler>();
            services.AddScoped<IComTaskResponseHandler, TapFirmwareUpdateProgressResponseHandler>();
            services.AddScoped<IComTaskResponseHandler, TapStoreComponentInfoResponseHandler>();
            services.AddScoped<IComTaskResponseHandler, TapStoreInitKomponenteVnResponseHandler>();
            services.AddScoped<IComTaskResponseHandler, TapTouchTerminalFirmwareUpdateProgressResponseHandler>();
            services.AddScoped<IComTaskResponseHandler, TapViralVirtualNetworkCommandsResponseHandler>();
            services.AddScoped<IComTaskResponseHandler, TapWriteMasterDataResponseHandler>();
            services.AddScoped<IComTaskResponseHandler, ZkzAttachedComponentFirmwareupdateProgressResponseHandler>();
            services.AddScoped<IComTaskResponseHandler, ZkzFirmwareupdateProgressResponseHandler>();
            services.AddScoped<IComTaskResponseHandler, ZkzStoreEnsureComponentIsOnSystemResponseHandler>();
            services.AddScoped<IComTaskResponseHandler, ZkzStoreInitResponseHandler>();
            services.AddScoped<IComTaskResponseHandler, ZkzStoreBackupConfigResponseHandler>();
            services.AddScoped<IComTaskResponseHandler, ZkzStoreDeActivateServiceModeResponseHandler>();
            services.AddScoped<IComTaskResponseHandler, ZkzStoreInfoResponseHandler>();
            services.AddScoped<IComTaskResponseHandler, ZkzOpenDoorResponseHandler>();
            services.AddScoped<IComTaskResponseHandler, ZkzWriteBackupDataCommandResponseHandler>();
            // Tap-Transaktionen

            services.AddScoped<IComTaskSingleTransaktionHandler, TapAufbuchkalenderTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, TapConfigTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, TapDayChangingRegionTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, TapDayChangingSondertagTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, TapDayChangingTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, TapDeviceDataTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, TapDfgKalenderSyncTransaktionHandler>();
            // Schreibt die Uhrumstellungsintervalle an die Control-Unit
            services.AddScoped<IComTaskSingleTransaktionHandler, TapDstIntervallTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, TapFirmwareupdateTransaktionHandler>();
            // Init des Schliessanlagennetzwerkes
            services.AddScoped<IComTaskSingleTransaktionHandler, TapInitTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, TapLockerNamesTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, TapParameterTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, TapReadComponentInfoTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, TapTouchTerminalAttachTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, TapTouchTerminalConfigTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, TapTouchTerminalFirmwareupdateTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, TapTouchTerminalRemoveTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, TapZeitprofilTransaktionHandler>();
            // The group handlers use a separate interface, IComTaskGroupTransaktionHandler, so
            // they never appear in an enumeration of single transaction handlers and the reverse
            // also holds.
            services.AddScoped<IComTaskGroupTransaktionHandler, TapViralVirtualNetworkCommands>();
            services.AddScoped<IComTaskGroupTransaktionHandler, TapMasterDataForDownSchliessmediumKomplett>();
            services.AddScoped<IComTaskGroupTransaktionHandler, TapIdentmediumMasterDataTransaktionHandler>();

            // Zkz-Transaktionen
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzAttachedComponentFirmwareupdateTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzDayChangingRegionTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzDayChangingSondertagTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzDayChangingTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzDstIntervallTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzEventKonfigTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzFirmwareupdateTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzWriteDoorParameterTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzInitTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzBackupConfigTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzReadDoorParameterTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzReadInfoTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzZeitprofilTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzDeActivateServiceModeTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzEnsureComponentIsOnSystemTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzReplaceMainModuleTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzParameterTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzTouchTerminalAttachTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzTouchTerminalConfigTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzTouchTerminalRemoveTransaktionHandler>();
            services.AddScoped<IComTaskSingleTransaktionHandler, ZkzTouchTerminalFirmwareupdateTransaktionHandler>();
            // The only Zkz group handler; it shares IComTaskGroupTransaktionHandler with the three
            // Tap group handlers above and comes last when that interface is enumerated.
            services.AddScoped<IComTaskGroupTransaktionHandler, ZkzIdentmediumMasterDataTransaktionHandler>();

            // Registered by concrete type as a singleton, so every consumer across all scopes
            // receives the same monitor instance.
            services.AddSingleton<ComTaskMonitor>();

            // Returning the same collection lets the caller chain further registrations onto this
            // call.
            return services;
        }
    }
}
