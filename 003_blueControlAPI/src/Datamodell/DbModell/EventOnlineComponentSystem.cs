/*
 * Describes one row of tblEventsOnlineComponentSystem as a set of status flags recorded for an
 * event. The data annotation attributes bind the class to that table and each scalar property to a
 * named column. Every flag is a non-nullable bool, so a row always holds true or false for each
 * and never an unknown. The row ties back to its parent event through EventId and the Event
 * reference. The static GetDataManager hands out the service that loads and stores these rows.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblEventsOnlineComponentSystem")]
public class EventOnlineComponentSystem : BaseDataFields, IHasDataManager<EventOnlineComponentSystem>
{
    [Column("event_id")]
    public long EventId { get; set; }

    /// <summary>
    /// Unlike EventId, the Event reference carries no Column attribute and is not bound to a column
    /// by name here.
    /// </summary>
    public Event Event { get; set; }

    [Column("tuernummer")]
    public int Tuernummer { get; set; }

    /// <summary>
    /// Nullable, so a system event can be stored without any medium id; 0 and null are distinct
    /// stored values.
    /// </summary>
    [Column("wh_schliessmedium_id")]
    public int? WhSchliessmediumId { get; set; }
    
    /// <summary>
    /// The five reset flags are separate columns, so one row can record several reset kinds at
    /// once, or none.
    /// </summary>
    [Column("reset_warm_start")]
    public bool ResetWarmStart { get; set; }
    
    [Column("reset_cold_start")]
    public bool ResetColdStart { get; set; }
    
    [Column("reset_triggered_control_center")]
    public bool ResetTriggeredControlCenter { get; set; }
    
    [Column("reset_triggered_configuration_change")]
    public bool ResetTriggeredConfigurationChange { get; set; }
    
    [Column("reset_triggered_internal")]
    public bool ResetTriggeredInternal { get; set; }
    
    [Column("default_system_data_table_loaded")]
    public bool DefaultSystemDataTableLoaded { get; set; }
    
    /// <summary>
    /// UpsAvailable and UpsNotPresent are stored independently, and nothing in this class keeps
    /// them opposite, so both true or both false can be stored.
    /// </summary>
    [Column("ups_available")]
    public bool UpsAvailable { get; set; }
    
    [Column("internal_sabotage_contact_activated")]
    public bool InternalSabotageContactActivated { get; set; }
    
    [Column("internal_sabotage_contact_deactivated")]
    public bool InternalSabotageContactDeactivated { get; set; }
    
    [Column("external_sabotage_contact_activated")]
    public bool ExternalSabotageContactActivated { get; set; }
    
    [Column("external_sabotage_contact_deactivated")]
    public bool ExternalSabotageContactDeactivated { get; set; }
    
    [Column("system_data_table_error")]
    public bool SystemDataTableError { get; set; }

    [Column("master_data_table_error")]
    public bool MasterDataTableError { get; set; }

    [Column("event_table_error")]
    public bool EventTableError { get; set; }

    [Column("master_data_table_full")]
    public bool MasterDataTableFull { get; set; }

    [Column("emergency_power_operation")]
    public bool EmergencyPowerOperation { get; set; }

    [Column("main_power_supply_present")]
    public bool MainPowerSupplyPresent { get; set; }

    /// <summary>
    /// Each Ok/Error pair, here and for the three IO modules, is two bool columns rather than one
    /// state value, so both false is a storable combination.
    /// </summary>
    [Column("reader_communication_ok")]
    public bool ReaderCommunicationOk { get; set; }

    [Column("reader_communication_error")]
    public bool ReaderCommunicationError { get; set; }

    [Column("lcd_pin_active")]
    public bool LcdPinActive { get; set; }
    
    [Column("lcd_pin_inactive")]
    public bool LcdPinInactive { get; set; }
    
    [Column("lcd_pin_ok")]
    public bool LcdPinOk { get; set; }
    
    [Column("lcd_pin_wrong")]
    public bool LcdPinWrong { get; set; }

    [Column("ups_not_present")]
    public bool UpsNotPresent { get; set; }

    [Column("system_main_power_not_present")]
    public bool SystemMainPowerNotPresent { get; set; }

    [Column("io_module_1_communication_error")]
    public bool IoModule1CommunicationError { get; set; }

    [Column("io_module_1_communication_ok")]
    public bool IoModule1CommunicationOk { get; set; }

    [Column("io_module_2_communication_error")]
    public bool IoModule2CommunicationError { get; set; }
    
    [Column("io_module_2_communication_ok")]
    public bool IoModule2CommunicationOk { get; set; }

    [Column("io_module_3_communication_error")]
    public bool IoModule3CommunicationError { get; set; }

    [Column("io_module_3_communication_ok")]
    public bool IoModule3CommunicationOk { get; set; }
    
    /// <summary>
    /// Being static, it needs no instance, so the type alone yields its manager. The resolved
    /// interface must derive from IBaseDataManager&lt;EventOnlineComponentSystem&gt;, or this
    /// return would not compile.
    /// </summary>
    public static IBaseDataManager<EventOnlineComponentSystem> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IEventOnlineComponentSystemDataManager>();
    }
}
