/*
 * Read-only view of an access-system report: which access medium and door it concerns, plus one
 * boolean per reported condition, covering power and UPS state, reset causes, data table errors,
 * sabotage contacts, LCD PIN results and reader or IO module communication.
 */
namespace blueControlAPI.WhComm.Events;

public interface IAccessSystem
{
    /// <summary>
    /// Plain uint, unlike the nullable identifiers of ICommTapEvent and ICommZkzEvent, so an
    /// implementation always has to return some number here.
    /// </summary>
    uint AccessMediumUid { get; }

    uint DoorNumber { get; }

    bool DefaultSystemDataTableLoaded { get; }

    bool EmergencyPowerOperation { get; }

    bool EventTableError { get; }

    /// <summary>
    /// Opposite states are separate flags, so nothing here stops both or neither from being true;
    /// test the exact flag you need.
    /// </summary>
    bool ExternalSabotageContactActivated { get; }

    bool ExternalSabotageContactDeactivated { get; }

    bool IoModule1CommunicationError { get; }

    bool IoModule1CommunicationOk { get; }

    bool IoModule2CommunicationError { get; }

    bool IoModule2CommunicationOk { get; }

    bool IoModule3CommunicationError { get; }

    bool IoModule3CommunicationOk { get; }

    bool InternalSabotageContactActivated { get; }

    bool InternalSabotageContactDeactivated { get; }

    bool LcdPinActive { get; }

    bool LcdPinInactive { get; }

    bool LcdPinOk { get; }

    bool LcdPinWrong { get; }

    bool MainsOperationAfterEmergencyPower { get; }

    bool MasterDataTableError { get; }

    bool MasterDataTableFull { get; }

    bool ReaderCommunicationError { get; }

    bool ReaderCommunicationOk { get; }

    bool ResetColdStart { get; }

    bool ResetTriggeredConfigurationChange { get; }

    bool ResetTriggeredControlCenter { get; }

    bool ResetTriggeredInternal { get; }

    bool ResetWarmStart { get; }

    bool SystemDataTableError { get; }

    bool SystemMainPowerNotPresent { get; }

    bool UpsAvailable { get; }

    bool UpsNotPresent { get; }
}
