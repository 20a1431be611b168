/*
 * Maps tblEventsOnlineComponentAccessAuthorized, a detail row tied to one Event through event_id.
 * It holds a door number, a locking medium number and a set of boolean flags, each stored in its
 * own column, that describe the kind of authorized access. The Event navigation lets a query load
 * the parent event together with the detail. GetDataManager resolves the matching data manager for
 * generic code.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
#nullable disable

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblEventsOnlineComponentAccessAuthorized")]
    public class EventOnlineComponentAccessAuthorized : BaseDataFields, IHasDataManager<EventOnlineComponentAccessAuthorized>
    {
        /// <summary>
        /// Id of the parent tblEvents row; the Event property below is the object form of the same
        /// link.
        /// </summary>
        [Column("event_id")]
        public long EventId { get; set; }

        public Event Event { get; set; }

        [Column("tuernummer")]
        public int Tuernummer { get; set; }

        /// <summary>
        /// A plain int, so every authorized row carries a medium number, unlike the monitoring
        /// table, where it may be null.
        /// </summary>
        [Column("wh_schliessmedium_id")]
        public int WhSchliessmediumId { get; set; }

        /// <summary>
        /// The overall result. The flags after it are separate columns, so several of them can be
        /// true in one row and none is derived from another.
        /// </summary>
        [Column("authorized")]
        public bool Authorized { get; set; }

        [Column("ema_authorized_armed")]
        public bool EmaAuthorizedArmed { get; set; }

        [Column("ema_authorized_disarmed")]
        public bool EmaAuthorizedDisarmed { get; set; }

        [Column("acknowledgement_on_access")]
        public bool AcknowledgementOnAccess { get; set; }

        [Column("authorized_func_8")]
        public bool AuthorizedFunc8 { get; set; }

        [Column("authorized_func_9")]
        public bool AuthorizedFunc9 { get; set; }

        [Column("authorized_vip_permanent_release")]
        public bool AuthorizedVipPermanentRelease { get; set; }

        [Column("authorized_pin_input_fire_department")]
        public bool AuthorizedPinInputFireDepartment { get; set; }

        [Column("authorized_silent_alarm_triggered_by_pincode")]
        public bool AuthorizedSilentAlarmTriggeredByPincode { get; set; }

        [Column("authorized_vip_permanent_release_2")]
        public bool AuthorizedVipPermanentRelease2 { get; set; }

        [Column("authorized_vip_2")]
        public bool AuthorizedVip2 { get; set; }

        [Column("authorized_with_door_opening")]
        public bool AuthorizedWithDoorOpening { get; set; }

        [Column("authorized_second_authorization")]
        public bool AuthorizedSecondAuthorization { get; set; }

        [Column("authorized_alarm_system")]
        public bool AuthorizedAlarmSystem { get; set; }

        [Column("authorized_alarm_system_switching_requested")]
        public bool AuthorizedAlarmSystemSwitchingRequested { get; set; }

        [Column("authorized_permanent_release_off")]
        public bool AuthorizedPermanentReleaseOff { get; set; }

        [Column("authorized_permanent_release_on")]
        public bool AuthorizedPermanentReleaseOn { get; set; }

        [Column("authorized_presence_authorisation")]
        public bool AuthorizedPresenceAuthorisation { get; set; }

        [Column("authorized_presence_authorisation_requested")]
        public bool AuthorizedPresenceAuthorisationRequested { get; set; }

        [Column("authorized_permanent_release")]
        public bool AuthorizedPermanentRelease { get; set; }

        [Column("authorized_permanent_release_requested")]
        public bool AuthorizedPermanentReleaseRequested { get; set; }

        /// <summary>
        /// The property is spelled PassBack, but the stored column is
        /// authorized_soft_anti_passback. SQL must use the column name.
        /// </summary>
        [Column("authorized_soft_anti_passback")]
        public bool AuthorizedSoftAntiPassBack { get; set; }

        /// <summary>
        /// Returns the IEventOnlineComponentAccessAuthorizedDataManager service as the base
        /// interface required by IHasDataManager.
        /// </summary>
        public static IBaseDataManager<EventOnlineComponentAccessAuthorized> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<IEventOnlineComponentAccessAuthorizedDataManager>();
        }
    }
}
