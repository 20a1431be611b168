/*
 * Stores a tap book-up error event as a row of tblEventsTapBookUpError. The row holds a medium id,
 * a status and a sub-status from enums nested in EventError, and a raw integer status code. The
 * using static import lets EventError be named without its TapEvents.Types prefix.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using static blueControlAPI.WhComm.Events.TapEvents.Types;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblEventsTapBookUpError")]
public class EventTapBookUpError : BaseDataFields, IHasDataManager<EventTapBookUpError>
{
    [Column("event_id")]
    public long EventId { get; set; }
    
    public Event Event { get; set; }
    
    /// <summary>
    /// Not nullable here, unlike the online component system event, so an unset value is stored as
    /// 0 rather than null.
    /// </summary>
    [Column("wh_schliessmedium_id")]
    public int WhSchliessmediumId { get; set; }

    [Column("status")] 
    public EventError.Types.Status Status { get; set; }

    [Column("sub_status")] 
    public EventError.Types.SubStatus SubStatus { get; set; }

    [Column("status_code")]
    public int StatusCode { get; set; }

    public static IBaseDataManager<EventTapBookUpError> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IEventTapBookUpErrorDataManager>();
    }
}
