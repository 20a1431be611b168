/*
 * Carries the system status of an online component for one event as a door number, an optional
 * medium id and a flat set of flags. It holds data only: whatever builds the object sets the
 * values, and nothing here checks them. Every flag is a separate bool. Opposite pairs such as
 * ReaderCommunicationOk and ReaderCommunicationError, or UpsAvailable and UpsNotPresent, can
 * therefore both be true or both be false.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using AutoMapper;

namespace blueControlAPI.Datamodell.DTO
{
    public class EventOnlineComponentSystemDTO : BaseDataFieldsDTO
    {
        public long EventId { get; set; }
        /// <summary>
        /// A public field, not a property. default! silences the nullable warning but leaves it
        /// null until assigned, and nothing keeps it in step with EventId.
        /// </summary>
        public EventDTO Event = default!;

        public int Tuernummer { get; set; }
        /// <summary>
        /// Nullable, so null means no medium id was set.
        /// </summary>
        public int? WhSchliessmediumId { get; set; }
        public bool ResetWarmStart { get; set; }
        public bool ResetColdStart { get; set; }
        public bool ResetTriggeredControlCenter { get; set; }
        public bool ResetTriggeredConfigurationChange { get; set; }
        public bool ResetTriggeredInternal { get; set; }
        public bool DefaultSystemDataTableLoaded { get; set; }
        public bool UpsAvailable { get; set; }
        public bool InternalSabotageContactActivated { get; set; }
        public bool InternalSabotageContactDeactivated { get; set; }
        public bool ExternalSabotageContactActivated { get; set; }
        public bool ExternalSabotageContactDeactivated { get; set; }
        public bool SystemDataTableError { get; set; }
        public bool MasterDataTableError { get; set; }
        public bool EventTableError { get; set; }
        public bool MasterDataTableFull { get; set; }
        public bool EmergencyPowerOperation { get; set; }
        public bool MainPowerSupplyPresent { get; set; }
        public bool ReaderCommunicationOk { get; set; }
        public bool ReaderCommunicationError { get; set; }
        public bool LcdPinActive { get; set; }
        public bool LcdPinInactive { get; set; }
        public bool LcdPinOk { get; set; }
        public bool LcdPinWrong { get; set; }
        public bool UpsNotPresent { get; set; }
        public bool SystemMainPowerNotPresent { get; set; }
        public bool IoModule1CommunicationError { get; set; }
        public bool IoModule1CommunicationOk { get; set; }
        public bool IoModule2CommunicationError { get; set; }
        public bool IoModule2CommunicationOk { get; set; }
        public bool IoModule3CommunicationError { get; set; }
        public bool IoModule3CommunicationOk { get; set; }
    }
}
