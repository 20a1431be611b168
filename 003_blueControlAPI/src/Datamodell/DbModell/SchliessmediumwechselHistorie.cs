/*
 * Records a locking medium changing hands in tblSchliessmedienwechselHistorie: each row links the
 * medium to its previous and new person, keeps a first and last name as text, and stores a depot
 * flag. The class implements only IHasFeldsteuerungObjektId, so its GetDataManager returns the
 * concrete ISchliessmedienwechselHistorieManager rather than meeting an IHasDataManager contract.
 */
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblSchliessmedienwechselHistorie")]
    public class SchliessmediumwechselHistorie : BaseDataFields, IHasFeldsteuerungObjektId<SchliessmediumwechselHistorie>
    {
        [Column("schliessmedium_id")]
        [ForeignKey(nameof(SchliessmediumId))]
        public long SchliessmediumId { get; set; }
        public Schliessmedium Schliessmedium { get; set; }
        /// <summary>
        /// Nullable, so a row can be stored without an end date.
        /// </summary>
        [Column("zuordnungbis")]
        public DateTime? ZuordnungBis { get; set; }
        /// <summary>
        /// PrevPersonId and PersonId are both nullable, so either side of a change can be left
        /// without a person.
        /// </summary>
        [Column("prev_person_id")]
        public long? PrevPersonId { get; set; }

        public Person? PrevPerson { get; set; }
        [Column("person_id")]
        public long? PersonId { get; set; }

        public Person? Person { get; set; }
        /// <summary>
        /// Vorname and Nachname are kept in their own columns, apart from the Person row behind
        /// PersonId.
        /// </summary>
        [Column("vorname")]
        public string? Vorname { get; set; }

        [Column("nachname")]
        public string? Nachname { get; set; }
        /// <summary>
        /// Depot is stored for each row, just as on Schliessmedium.
        /// </summary>
        [Column("depot")]
        public bool Depot { get; set; }
        public static ISchliessmedienwechselHistorieManager GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<ISchliessmedienwechselHistorieManager>();
        }

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId() => FeldsteuerungObjektId.SchliessmediumwechselHistorie;
    }
}
