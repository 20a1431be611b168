/*
 * Maps one row of tblEvents: an event record with required identifiers and timestamps, optional
 * links to a door component, locking medium, person, door and Zkz, and raw payload bytes. The
 * data-annotation attributes set the table and column names and which columns are required. The
 * detail tables in the other files point back to this row through their event_id column. The
 * static GetDataManager hands generic code the event manager service, so it can load and store
 * events without naming the manager type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblEvents")]
    public class Event : BaseDataFields, IHasDataManager<Event>
    {
        [Column("tuerkomponente_Id")]
        [ForeignKey("TuerkomponenteId")]
        public long? TuerkomponenteId { get; set; }
        public Tuerkomponente? Tuerkomponente { get; set; }

        [Required]
        [Column("event_Id")]
        public EventId EventId { get; set; }

        [Required]
        [Column("event_code")]
        public int EventCode { get; set; }

        [Required]
        [Column("event_gruppen_id")]
        public int EventGruppenId { get; set; }

        [Required]
        [Column("event_globaler_counter")]
        public int EventGlobalerCounter { get; set; }

        [Column("schliessmedium_id")]
        [ForeignKey("SchliessmediumId")]
        public long? SchliessmediumId { get; set; }

        public Schliessmedium? Schliessmedium { get; set; }

        [Column("person_id")]
        [ForeignKey("PersonId")]
        public long? PersonId { get; set; }

        public Person? Person { get; set; }

        [Required]
        [Column("uhrzeit_event_erstellt")]
        public DateTime UhrzeitErstellt { get; set; }

        /// <summary>
        /// Nullable, so an event without a closing count stores null; as a uint it can never hold a
        /// negative count.
        /// </summary>
        [Column("anzahl_schliessungen")]
        public uint? AnzahlSchliessungen { get; set; }

        [Required]
        [Column("uhrzeit_event_abgefragt")]
        public DateTime UhrzeitAbgefragt { get; set; }

        /// <summary>
        /// Starts as a one-byte array rather than null, so a new Event has a non-null value for
        /// this Required column even if nothing is assigned.
        /// </summary>
        [Required]
        [Column("event_payload")]
        public byte[] EventPayload { get; set; } = new byte[1];

        [Column("sensor_ergebnis")]
        public SensorResult SensorErgebnis { get; set; }

        /// <summary>
        /// A nullable bool, so null (no outcome stored) is kept apart from false.
        /// </summary>
        [Column("berechtigt")]
        public bool? Berechtigt { get; set; }

        [Column("tuer_id")]
        public long? TuerId { get; set; }

        public Tuer? Tuer { get; set; }

        [Column("uhrzeit_ungueltig")]
        public bool UhrzeitUngueltig { get; set; }

        [Column("transmission_method")]
        public EventTransmissionMethod TransmissionMethod { get; set; }

        /// <summary>
        /// New instances default to Access unless a caller sets another category before saving.
        /// </summary>
        [Column("event_category")]
        public EventCategory EventCategory { get; set; } = EventCategory.Access;

        [Column("zkz_id")]
        [ForeignKey("FK_tblEvents_tblZkz_zkz_id")]
        public long? ZkzId { get; set; }
        public Zkz? Zkz { get; set; }

        /// <summary>
        /// Starts as a one-byte array like EventPayload, so the column is not null unless set to
        /// null.
        /// </summary>
        [Column("detail_info_payload")]
        public byte[] DetailInfoPayload { get; set; } = new byte[1];

        /// <summary>
        /// NotMapped: held only in memory and never read from or written to tblEvents; empty by
        /// default.
        /// </summary>
        [NotMapped]
        public string Relaisbezeichnung { get; set; } = "";

        /// <summary>
        /// Static, so it is called on the type. It resolves IEventManager from the environment and
        /// returns it as the base manager interface that IHasDataManager&lt;Event&gt; requires.
        /// </summary>
        public static IBaseDataManager<Event> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<IEventManager>();
        }
    }
}
