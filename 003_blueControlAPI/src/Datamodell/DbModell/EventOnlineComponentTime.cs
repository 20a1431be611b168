/*
 * Maps one time-related event of an online component to tblEventsOnlineComponentTime. Each row
 * holds an event code, the old and new time, and five error flags, each in its own column. Rows
 * tie to their event through EventId, and GetDataManager resolves the service that persists them.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblEventsOnlineComponentTime")]
public class EventOnlineComponentTime : BaseDataFields, IHasDataManager<EventOnlineComponentTime>
{
    [Column("event_id")]
    public long EventId { get; set; }
    
    public Event Event { get; set; }

    [Column("event_code")] 
    public OnlineComponentTimeEventCode EventCode { get; set; }

    /// <summary>
    /// Both times are nullable, so a row can hold an error flag with no time set. DateTime does not
    /// enforce the UTC in the column name, and its Kind is not checked here.
    /// </summary>
    [Column("new_time_utc")]
    public DateTime? NewTimeUtc { get; set; }
    
    [Column("old_time_utc")]
    public DateTime? OldTimeUtc { get; set; }

    [Column("error_zugriff_rtc")]
    public bool ErrorZugriffRtc { get; set; }

    [Column("error_aktuelle_zeit_vor_stellzeit")]
    public bool ErrorAktuelleZeitVorStellzeit { get; set; }

    [Column("error_zugriff_daylight_saving_time_liste")]
    public bool ErrorZugriffDaylightSavingTimeListe { get; set; }

    [Column("error_zugriff_stellzeit")]
    public bool ErrorZugriffStellzeit { get; set; }

    [Column("error_schreiben_stellzeit")]
    public bool ErrorSchreibenStellzeit { get; set; }
    
    public static IBaseDataManager<EventOnlineComponentTime> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IEventOnlineComponentTimeDataManager>();
    }
}
