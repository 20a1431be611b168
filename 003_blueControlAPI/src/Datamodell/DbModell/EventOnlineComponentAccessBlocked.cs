/*
 * Maps tblEventsOnlineComponentAccessBlocked, the detail row for a denied access, linked to its
 * Event by event_id. Next to the door number and medium number, each blocking reason is its own
 * boolean column, so one row can record several reasons at once. Where the names split a check by
 * actor1, actor2 or transponder, each variant has its own column. GetDataManager gives generic
 * code the matching data manager.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
#nullable disable

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblEventsOnlineComponentAccessBlocked")]
    public class EventOnlineComponentAccessBlocked : BaseDataFields, IHasDataManager<EventOnlineComponentAccessBlocked>
    {
        /// <summary>
        /// Refers to the parent tblEvents row; Event below is its navigation.
        /// </summary>
        [Column("event_id")]
        public long EventId { get; set; }

        public Event Event { get; set; }

        [Column("tuernummer")]
        public int Tuernummer { get; set; }

        /// <summary>
        /// Non-nullable, so each blocked row must carry a medium number.
        /// </summary>
        [Column("wh_schliessmedium_id")]
        public int WhSchliessmediumId { get; set; }

        [Column("locked_missing_authorization")]
        public bool LockedMissingAuthorization { get; set; }

        [Column("locked_hard_anti_pass_back")]
        public bool LockedHardAntiPassBack { get; set; }

        [Column("locked_permanent_closure")]
        public bool LockedPermanentClosure { get; set; }

        [Column("locked_invalid_pin_code_3_times")]
        public bool LockedInvalidPinCode3Times { get; set; }

        [Column("locked_wrong_system_number")]
        public bool LockedWrongSystemNumber { get; set; }

        [Column("locked_wrong_version_on_id_medium")]
        public bool LockedWrongVersionOnIdMedium { get; set; }

        [Column("locked_timed_anti_pass_back")]
        public bool LockedTimedAntiPassBack { get; set; }

        [Column("locked_no_master_record_exists")]
        public bool LockedNoMasterRecordExists { get; set; }

        [Column("locked_invalid_time_profile")]
        public bool LockedInvalidTimeProfile { get; set; }

        [Column("locked_invalid_time_profile_actor1")]
        public bool LockedInvalidTimeProfileActor1 { get; set; }

        [Column("locked_invalid_time_profile_actor2")]
        public bool LockedInvalidTimeProfileActor2 { get; set; }

        [Column("locked_invalid_pin_code_1_time")]
        public bool LockedInvalidPinCode1Time { get; set; }

        [Column("locked_invalid_valid_from")]
        public bool LockedInvalidValidFrom { get; set; }

        /// <summary>
        /// The property name leaves out Invalid, but the column keeps it
        /// (locked_invalid_valid_from_actor1). Renaming the property does not rename the column,
        /// and raw SQL must use the column name. The same holds for the actor2 variant and both
        /// valid_to actor columns below.
        /// </summary>
        [Column("locked_invalid_valid_from_actor1")]
        public bool LockedValidFromActor1 { get; set; }

        [Column("locked_invalid_valid_from_actor2")]
        public bool LockedValidFromActor2 { get; set; }

        [Column("locked_invalid_valid_to")]
        public bool LockedInvalidValidTo { get; set; }

        /// <summary>
        /// Column is locked_invalid_valid_to_actor1 even though the property says
        /// LockedValidToActor1.
        /// </summary>
        [Column("locked_invalid_valid_to_actor1")]
        public bool LockedValidToActor1 { get; set; }

        [Column("locked_invalid_valid_to_actor2")]
        public bool LockedValidToActor2 { get; set; }

        [Column("locked_alarm_system_activated")]
        public bool LockedAlarmSystemActivated { get; set; }

        [Column("locked_valid_from_transponder")]
        public bool LockedValidFromTransponder { get; set; }

        [Column("locked_valid_to_transponder")]
        public bool LockedValidToTransponder { get; set; }

        [Column("locked_flag_transponder")]
        public bool LockedFlagTransponder { get; set; }

        [Column("locked_invalid_time")]
        public bool LockedInvalidTime { get; set; }

        [Column("locked_undef_value")]
        public bool LockedUndefValue { get; set; }

        /// <summary>
        /// Resolves IEventOnlineComponentAccessBlockedDataManager and returns it as the base
        /// manager interface.
        /// </summary>
        public static IBaseDataManager<EventOnlineComponentAccessBlocked> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<IEventOnlineComponentAccessBlockedDataManager>();
        }
    }
}
