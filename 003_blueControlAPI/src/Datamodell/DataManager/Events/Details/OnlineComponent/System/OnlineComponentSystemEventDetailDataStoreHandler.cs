/*
 * Stores the details of an incoming access-system event as a new EventOnlineComponentSystem row,
 * for tap events with code 14 and ZKZ events with code 4. It first checks the
 * identification-medium info. If the medium exists but has event logging disabled, it stores
 * nothing and returns false. Otherwise it copies the door number and every status flag from the
 * source details into a new row linked to the event. It then adds the row through the data manager
 * resolved at construction and returns true.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Events;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.System
{
    public class OnlineComponentSystemEventDetailDataStoreHandler(IApiEnvironment apiEnvironment) : BaseEventDetailDataStoreHandler<IAccessSystem>(apiEnvironment)
    {
        /// <summary>
        /// Resolved once when the handler is built, and reused for every event it stores.
        /// </summary>
        private readonly IEventOnlineComponentSystemDataManager _manager = apiEnvironment.ResolveService<IEventOnlineComponentSystemDataManager>();

        /// <summary>
        /// Holds the same id-to-code pairs as the data provider's table, so this handler writes
        /// rows only for the events that the provider later turns into text and filters.
        /// </summary>
        private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents = new Dictionary<EventId, IReadOnlySet<int>>
        {
            { EventId.TapEvents, new HashSet<int> { 14 } },
            { EventId.ZkzEvents, new HashSet<int> { 4 } }
        };

        public override IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

        protected override async Task<bool> StoreEventDetailsAsync(Event @event,
                                                                  IAccessSystem eventDetails,
                                                                  ApiDbContext apiDbContext,
                                                                  long? tuerkomponenteId,
                                                                  EventIdentmediumInfo eventIdentmediumInfo)
        {
            // When the identified medium exists but has event logging disabled, no detail row is
            // created and false is reported to the base class.
            if (eventIdentmediumInfo.Case == EventIdentmediumInfo.IdentmediumCase.ExistingWithEventLoggingDisabled)
                return false;

            // An identmedium id of zero or below is stored as null rather than as a link, so 0
            // gives null and 57 gives 57. MainPowerSupplyPresent is filled from
            // MainsOperationAfterEmergencyPower, not from a property of the same name.
            var eventOnlineComponentSystem = new EventOnlineComponentSystem
            {
                Event = @event,
                EventId = @event.Id,
                WhSchliessmediumId = eventIdentmediumInfo.IdentmediumWhId > 0 ? (int?)eventIdentmediumInfo.IdentmediumWhId : null,
                Tuernummer = (int)eventDetails.DoorNumber,
                DefaultSystemDataTableLoaded = eventDetails.DefaultSystemDataTableLoaded,
                EmergencyPowerOperation = eventDetails.EmergencyPowerOperation,
                EventTableError = eventDetails.EventTableError,
                ExternalSabotageContactActivated = eventDetails.ExternalSabotageContactActivated,
                ExternalSabotageContactDeactivated = eventDetails.ExternalSabotageContactDeactivated,
                IoModule1CommunicationError = eventDetails.IoModule1CommunicationError,
                IoModule1CommunicationOk = eventDetails.IoModule1CommunicationOk,
                IoModule2CommunicationError = eventDetails.IoModule2CommunicationError,
                IoModule2CommunicationOk = eventDetails.IoModule2CommunicationOk,
                IoModule3CommunicationError = eventDetails.IoModule3CommunicationError,
                IoModule3CommunicationOk = eventDetails.IoModule3CommunicationOk,
                InternalSabotageContactActivated = eventDetails.InternalSabotageContactActivated,
                InternalSabotageContactDeactivated = eventDetails.InternalSabotageContactDeactivated,
                LcdPinActive = eventDetails.LcdPinActive,
                LcdPinInactive = eventDetails.LcdPinInactive,
                LcdPinOk = eventDetails.LcdPinOk,
                LcdPinWrong = eventDetails.LcdPinWrong,
                MainPowerSupplyPresent = eventDetails.MainsOperationAfterEmergencyPower,
                MasterDataTableError = eventDetails.MasterDataTableError,
                MasterDataTableFull = eventDetails.MasterDataTableFull,
                ReaderCommunicationError = eventDetails.ReaderCommunicationError,
                ReaderCommunicationOk = eventDetails.ReaderCommunicationOk,
                ResetColdStart = eventDetails.ResetColdStart,
                ResetTriggeredConfigurationChange = eventDetails.ResetTriggeredConfigurationChange,
                ResetTriggeredControlCenter = eventDetails.ResetTriggeredControlCenter,
                ResetTriggeredInternal = eventDetails.ResetTriggeredInternal,
                ResetWarmStart = eventDetails.ResetWarmStart,
                SystemDataTableError = eventDetails.SystemDataTableError,
                SystemMainPowerNotPresent = eventDetails.SystemMainPowerNotPresent,
                UpsAvailable = eventDetails.UpsAvailable,
                UpsNotPresent = eventDetails.UpsNotPresent
            };

            // The add is awaited before true is returned, so an exception thrown by AddAsync
            // propagates to the caller instead of the method returning true.
            await _manager.AddAsync(eventOnlineComponentSystem, ApiEnvironment.GetUserPrincipal(), false);
            return true;
        }
    }
}
