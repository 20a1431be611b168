/*
 * Records which event lists reached a level as one row of tblEventsTkEventListLevelReached. The
 * row has ten bool columns, one per list from access through development. Because each list is its
 * own flag, a single row can mark several lists at once, or none. GetDataManager resolves the
 * persisting service.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblEventsTkEventListLevelReached")]
public class EventTkEventListLevelReached : BaseDataFields, IHasDataManager<EventTkEventListLevelReached>
{
    [Column("event_id")]
    public long EventId { get; set; }

    public Event Event { get; set; }

    /// <summary>
    /// Adding a list takes a new property and a matching table column, because no enum or bitmask
    /// here covers the lists.
    /// </summary>
    [Column("list_access")]
    public bool ListAccess { get; set; }

    [Column("list_time")]
    public bool ListTime { get; set; }

    [Column("list_memory")]
    public bool ListMemory { get; set; }

    [Column("list_hardware")]
    public bool ListHardware { get; set; }

    [Column("list_power")]
    public bool ListPower { get; set; }

    [Column("list_programming")]
    public bool ListProgramming { get; set; }

    [Column("list_reset")]
    public bool ListReset { get; set; }

    [Column("list_update")]
    public bool ListUpdate { get; set; }

    [Column("list_others")]
    public bool ListOthers { get; set; }

    [Column("list_development")]
    public bool ListDevelopment { get; set; }

    public static IBaseDataManager<EventTkEventListLevelReached> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IEventTkEventListLevelReachedDataManager>();
    }
}
