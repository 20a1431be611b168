/*
 * Maps a free-choice-of-locker access event to tblEventsTkAccessFreeChoiceOfLocker. A row holds an
 * optional medium id and close count, an optional group, a set of bool flags, and a bolt position
 * and mode. The bolt position and mode are typed by enums nested in
 * EventTkAccessFreeChoiceOfLockerDTO, so this entity depends on that DTO class, and changing those
 * enums changes what the table holds. GetDataManager resolves the persisting service.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblEventsTkAccessFreeChoiceOfLocker")]
public class EventTkAccessFreeChoiceOfLocker : BaseDataFields, IHasDataManager<EventTkAccessFreeChoiceOfLocker>
{
    [Column("event_id")]
    public long EventId { get; set; }

    public Event Event { get; set; }

    [Column("identmedium_id")] 
    public int? IdentmediumId { get; set; }

    /// <summary>
    /// The column name string, not the property name, binds this field. It must match the table
    /// exactly even though the property is spelled differently.
    /// </summary>
    [Column("anonyme_protkollierung")]
    public bool AnonymeProtokollierung { get; set; }

    /// <summary>
    /// uint? allows 0 through 4,294,967,295, or null.
    /// </summary>
    [Column("anzahl_schliessungen")]
    public uint? AnzahlSchliessungen { get; set; }

    [Column("bolt_position")]
    public EventTkAccessFreeChoiceOfLockerDTO.BoltPositions BoltPosition { get; set; }
    
    [Column("door_will_be_opened")]
    public bool DoorWillBeOpened { get; set; }

    [Column("door_will_be_closed")]
    public bool DoorWillBeClosed { get; set; }

    [Column("auto_open")]
    public bool AutoOpen { get; set; }

    [Column("auto_lock")]
    public bool AutoLock { get; set; }

    [Column("power_adapter")]
    public bool PowerAdapter { get; set; }
    
    [Column("mode")] 
    public EventTkAccessFreeChoiceOfLockerDTO.Modes Mode { get; set; }

    [Column("max_occupations_reached")] 
    public bool MaxOccupationsReached { get; set; }
    
    [Column("group_support")]
    public bool GroupSupport { get; set; }
    
    [Column("max_group_occupations_reached")]
    public bool MaxGroupOccupationsReached { get; set; }

    [Column("utc_valid")]
    public bool UtcValid { get; set; }

    /// <summary>
    /// byte? limits the group to 0 through 255, or null.
    /// </summary>
    [Column("group")]
    public byte? Group { get; set; }
    
    [Column("access_medium_valid")]
    public bool AccessMediumValid { get; set; }
    
    [Column("lock_bit_door_component")]
    public bool LockBitDoorComponent { get; set; }
    
    [Column("lock_bit_access_medium")]
    public bool LockBitAccessMedium { get; set; }

    public static IBaseDataManager<EventTkAccessFreeChoiceOfLocker> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IEventTkAccessFreeChoiceOfLockerDataManager>();
    }
}
