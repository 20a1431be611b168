/*
 * Turns stored online-component system event rows into display text and query conditions, for tap
 * events with code 14 and ZKZ events with code 4. Each boolean flag on an
 * EventOnlineComponentSystem row is handled in two places. The first turns every set flag into a
 * localization placeholder for the detail text. The second turns each requested detail filter into
 * an OR condition on the matching flag, so a query with several filters matches rows where any of
 * those flags is set. The base class is given the event id selector to join detail rows to their
 * parent event.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.General;
using blueControlAPI.Resources.Localization;
using LinqKit;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.System
{
    public class OnlineComponentSystemEventDetailDataProvider : BaseEventDetailDataProvider<EventOnlineComponentSystem>
    {

        public OnlineComponentSystemEventDetailDataProvider(IApiEnvironment apiEnvironment) : base(apiEnvironment) { }

        /// <summary>
        /// Returns the static table declared below. Static fields are set before any instance
        /// exists, so this never returns null.
        /// </summary>
        public override IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

        /// <summary>
        /// Each event id maps to exactly one accepted code: tap events only with 14 and
        /// ZKZ events only with 4. An event with the same id but a different code is not handled
        /// by this provider.
        /// </summary>
        private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents = new Dictionary<EventId, IReadOnlySet<int>>
        {
            { EventId.TapEvents, new HashSet<int> { 14 } },
            { EventId.ZkzEvents, new HashSet<int> { 4 } }
        };

        /// <summary>
        /// Does nothing and returns an already completed task, so a caller that awaits it continues
        /// at once and the event is left unchanged.
        /// </summary>
        public override Task FillRelaisbezeichnungAsync(Event @event)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns the foreign key that links a detail row to its Event. It is an expression tree
        /// rather than a delegate, so it can be built into a query instead of being run on loaded
        /// objects.
        /// </summary>
        protected override Expression<Func<EventOnlineComponentSystem, long>> GetEventIdSelector()
        {
            return eventDetail => eventDetail.EventId;
        }

        /// <summary>
        /// A lazy iterator that yields one placeholder for each set flag, in the fixed order below,
        /// and nothing runs until the result is enumerated. If no flag is set the sequence is
        /// empty. For example, a row with only ResetColdStart and UpsAvailable set yields the
        /// cold-start placeholder first and the UPS-available placeholder second.
        /// </summary>
        protected override IEnumerable<string> GetDetailInfoLocalizationPlaceholders(EventOnlineComponentSystem @event)
        {

            // Each flag is checked on its own. Paired flags such as active and inactive, or ok and
            // error, are not treated as exclusive, so if both are set both placeholders are
            // yielded.
            if (@event.ResetWarmStart)
                yield return L10n.EventDetailInfo.TapAccessSystem_ResetWarmStart;
            if (@event.ResetColdStart)
                yield return L10n.EventDetailInfo.TapAccessSystem_ResetColdStart;
            if (@event.ResetTriggeredControlCenter)
                yield return L10n.EventDetailInfo.TapAccessSystem_ResetTriggeredControlCenter;
            if (@event.ResetTriggeredConfigurationChange)
                yield return L10n.EventDetailInfo.TapAccessSystem_ResetTriggeredConfigurationChange;
            if (@event.ResetTriggeredInternal)
                yield return L10n.EventDetailInfo.TapAccessSystem_ResetTriggeredInternal;
            if (@event.DefaultSystemDataTableLoaded)
                yield return L10n.EventDetailInfo.TapAccessSystem_DefaultSystemDataTableLoaded;
            if (@event.UpsAvailable)
                yield return L10n.EventDetailInfo.TapAccessSystem_UpsAvailable;
            if (@event.InternalSabotageContactActivated)
                yield return L10n.EventDetailInfo.TapAccessSystem_InternalSabotageContactActivated;
            if (@event.InternalSabotageContactDeactivated)
                yield return L10n.EventDetailInfo.TapAccessSystem_InternalSabotageContactDeactivated;
            if (@event.ExternalSabotageContactActivated)
                yield return L10n.EventDetailInfo.TapAccessSystem_ExternalSabotageContactActivated;
            if (@event.ExternalSabotageContactDeactivated)
                yield return L10n.EventDetailInfo.TapAccessSystem_ExternalSabotageContactDeactivated;
            if (@event.SystemDataTableError)
                yield return L10n.EventDetailInfo.TapAccessSystem_SystemDataTableError;
            if (@event.MasterDataTableError)
                yield return L10n.EventDetailInfo.TapAccessSystem_MasterDataTableError;
            if (@event.EventTableError)
                yield return L10n.EventDetailInfo.TapAccessSystem_EventTableError;
            if (@event.MasterDataTableFull)
                yield return L10n.EventDetailInfo.TapAccessSystem_MasterDataTableFull;
            if (@event.EmergencyPowerOperation)
                yield return L10n.EventDetailInfo.TapAccessSystem_EmergencyPowerOperation;
            // This flag is filled from the source's mains-operation-after-emergency-power value
            // when the row is stored.
            if (@event.MainPowerSupplyPresent)
                yield return L10n.EventDetailInfo.TapAccessSystem_MainPowerSupplyPresent;
            if (@event.ReaderCommunicationOk)
                yield return L10n.EventDetailInfo.TapAccessSystem_ReaderCommunicationOk;
            if (@event.ReaderCommunicationError)
                yield return L10n.EventDetailInfo.TapAccessSystem_ReaderCommunicationError;
            if (@event.LcdPinActive)
                yield return L10n.EventDetailInfo.TapAccessSystem_LcdPinActive;
            if (@event.LcdPinInactive)
                yield return L10n.EventDetailInfo.TapAccessSystem_LcdPinInactive;
            if (@event.LcdPinOk)
                yield return L10n.EventDetailInfo.TapAccessSystem_LcdPinOk;
            if (@event.LcdPinWrong)
                yield return L10n.EventDetailInfo.TapAccessSystem_LcdPinWrong;
            if (@event.UpsNotPresent)
                yield return L10n.EventDetailInfo.TapAccessSystem_UpsNotPresent;
            if (@event.SystemMainPowerNotPresent)
                yield return L10n.EventDetailInfo.TapAccessSystem_SystemMainPowerNotPresent;
            // The three I/O module pairs use the OnlineComponentSystem_ placeholder prefix, while
            // every flag above uses TapAccessSystem_. Anyone adding a new text must use the prefix
            // that matches its group.
            if (@event.IoModule1CommunicationError)
                yield return L10n.EventDetailInfo.OnlineComponentSystem_IoModule1CommunicationError;
            if (@event.IoModule1CommunicationOk)
                yield return L10n.EventDetailInfo.OnlineComponentSystem_IoModule1CommunicationOk;
            if (@event.IoModule2CommunicationError)
                yield return L10n.EventDetailInfo.OnlineComponentSystem_IoModule2CommunicationError;
            if (@event.IoModule2CommunicationOk)
                yield return L10n.EventDetailInfo.OnlineComponentSystem_IoModule2CommunicationOk;
            if (@event.IoModule3CommunicationError)
                yield return L10n.EventDetailInfo.OnlineComponentSystem_IoModule3CommunicationError;
            if (@event.IoModule3CommunicationOk)
                yield return L10n.EventDetailInfo.OnlineComponentSystem_IoModule3CommunicationOk;

        }


        /// <summary>
        /// The code discards the value returned by Or and relies on LinqKit's ExpressionStarter
        /// updating itself, so each call widens the shared predicate in place. Calling this once
        /// per selected filter builds "flag A OR flag B OR ...". With ResetWarmStart and
        /// UpsAvailable selected, for example, a row matches if either flag is true.
        /// </summary>
        protected override void ApplyDetailFilter(EventDetailFilter filter, ExpressionStarter<EventOnlineComponentSystem> predicate)
        {
            // A filter value with no case here leaves the predicate unchanged, so filters meant
            // for other detail types add no condition for this type.
            switch (filter)
            {
                case EventDetailFilter.TapAccessSystemResetWarmStart:
                    // Writing "== true" keeps the lambda valid if the property is a nullable bool.
                    // In that case a null value does not match.
                    predicate.Or(p => p.ResetWarmStart == true);
                    break;
                case EventDetailFilter.TapAccessSystemResetColdStart:
                    predicate.Or(p => p.ResetColdStart == true);
                    break;
                case EventDetailFilter.TapAccessSystemResetTriggeredControlCenter:
                    predicate.Or(p => p.ResetTriggeredControlCenter == true);
                    break;
                case EventDetailFilter.TapAccessSystemResetTriggeredConfigurationChange:
                    predicate.Or(p => p.ResetTriggeredConfigurationChange == true);
                    break;
                case EventDetailFilter.TapAccessSystemResetTriggeredInternal:
                    predicate.Or(p => p.ResetTriggeredInternal == true);
                    break;
                case EventDetailFilter.TapAccessSystemDefaultSystemDataTableLoaded:
                    predicate.Or(p => p.DefaultSystemDataTableLoaded == true);
                    break;
                case EventDetailFilter.TapAccessSystemUpsAvailable:
                    predicate.Or(p => p.UpsAvailable == true);
                    break;
                case EventDetailFilter.TapAccessSystemInternalSabotageContactActivated:
                    predicate.Or(p => p.InternalSabotageContactActivated == true);
                    break;
                case EventDetailFilter.TapAccessSystemInternalSabotageContactDeactivated:
                    predicate.Or(p => p.InternalSabotageContactDeactivated == true);
                    break;
                case EventDetailFilter.TapAccessSystemExternalSabotageContactActivated:
                    predicate.Or(p => p.ExternalSabotageContactActivated == true);
                    break;
                case EventDetailFilter.TapAccessSystemExternalSabotageContactDeactivated:
                    predicate.Or(p => p.ExternalSabotageContactDeactivated == true);
                    break;
                case EventDetailFilter.TapAccessSystemSystemDataTableError:
                    predicate.Or(p => p.SystemDataTableError == true);
                    break;
                case EventDetailFilter.TapAccessSystemMasterDataTableError:
                    predicate.Or(p => p.MasterDataTableError == true);
                    break;
                case EventDetailFilter.TapAccessSystemEventTableError:
                    predicate.Or(p => p.EventTableError == true);
                    break;
                case EventDetailFilter.TapAccessSystemMasterDataTableFull:
                    predicate.Or(p => p.MasterDataTableFull == true);
                    break;
                case EventDetailFilter.TapAccessSystemEmergencyPowerOperation:
                    predicate.Or(p => p.EmergencyPowerOperation == true);
                    break;
                // This filter tests the stored MainPowerSupplyPresent column. That column holds
                // the source's mains-operation-after-emergency-power value.
                case EventDetailFilter.TapAccessSystemMainPowerSupplyPresent:
                    predicate.Or(p => p.MainPowerSupplyPresent == true);
                    break;
                case EventDetailFilter.TapAccessSystemReaderCommunicationOk:
                    predicate.Or(p => p.ReaderCommunicationOk == true);
                    break;
                case EventDetailFilter.TapAccessSystemReaderCommunicationError:
                    predicate.Or(p => p.ReaderCommunicationError == true);
                    break;
                case EventDetailFilter.TapAccessSystemLcdPinActive:
                    predicate.Or(p => p.LcdPinActive == true);
                    break;
                case EventDetailFilter.TapAccessSystemLcdPinInactive:
                    predicate.Or(p => p.LcdPinInactive == true);
                    break;
                case EventDetailFilter.TapAccessSystemLcdPinOk:
                    predicate.Or(p => p.LcdPinOk == true);
                    break;
                case EventDetailFilter.TapAccessSystemLcdPinWrong:
                    predicate.Or(p => p.LcdPinWrong == true);
                    break;
                case EventDetailFilter.TapAccessSystemUpsNotPresent:
                    predicate.Or(p => p.UpsNotPresent == true);
                    break;
                case EventDetailFilter.TapAccessSystemSystemMainPowerNotPresent:
                    predicate.Or(p => p.SystemMainPowerNotPresent == true);
                    break;
                // The I/O module filters follow the same one-flag-per-case pattern as the cases
                // above. They add a condition only for the module and state that the filter names.
                case EventDetailFilter.OnlineComponentSystemIoModule1CommunicationError:
                    predicate.Or(p => p.IoModule1CommunicationError == true);
                    break;
                case EventDetailFilter.OnlineComponentSystemIoModule1CommunicationOk:
                    predicate.Or(p => p.IoModule1CommunicationOk == true);
                    break;
                case EventDetailFilter.OnlineComponentSystemIoModule2CommunicationError:
                    predicate.Or(p => p.IoModule2CommunicationError == true);
                    break;
                case EventDetailFilter.OnlineComponentSystemIoModule2CommunicationOk:
                    predicate.Or(p => p.IoModule2CommunicationOk == true);
                    break;
                case EventDetailFilter.OnlineComponentSystemIoModule3CommunicationError:
                    predicate.Or(p => p.IoModule3CommunicationError == true);
                    break;
                case EventDetailFilter.OnlineComponentSystemIoModule3CommunicationOk:
                    predicate.Or(p => p.IoModule3CommunicationOk == true);
                    break;
            }
        }
    }
}
