/*
 * Stores an event naming an unknown identmedium or Tuerkomponente in tblEventsUnknownComponent.
 * The unknown ids and door number are nullable uint values, and an optional link points to a known
 * Tuerkomponente. A free-text detail payload completes the row.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblEventsUnknownComponent")]
public class EventUnknownComponent : BaseDataFields, IHasDataManager<EventUnknownComponent>
{
    [Column("event_id")]
    public long EventId { get; set; }

    public Event Event { get; set; }

    [Column("unknown_identmedium_wh_id")]
    public uint? UnknownIdentmediumWhId { get; set; }

    [Column("unknown_tuerkomponente_component_id")]
    public uint? UnknownTuerkomponenteComponentId { get; set; }
    
    [Column("unknown_tuerkomponente_door_number")]
    public uint? UnknownTuerkomponenteDoorNumber { get; set; }
    
    /// <summary>
    /// Nullable long, so the row can exist with no Tuerkomponente linked. The Tuerkomponente
    /// reference beside it has no Column attribute.
    /// </summary>
    [Column("tuerkomponente_id")]
    public long? TuerkomponenteId { get; set; }

    public Tuerkomponente Tuerkomponente { get; set; }
    
    /// <summary>
    /// A plain string column with no length limit or Required attribute declared here.
    /// </summary>
    [Column("detail_payload")]
    public string DetailPayload { get; set; }

    public static IBaseDataManager<EventUnknownComponent> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IEventUnknownComponentDataManager>();
    }
}
