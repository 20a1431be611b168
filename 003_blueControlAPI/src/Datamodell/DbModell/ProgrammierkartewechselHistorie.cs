/*
 * Keeps history entries for Programmierkarte records on table tblProgrammierkartenwechselHistorie:
 * the card, the user by id and by name, a ZuordnungBis time and a depot flag. Static methods
 * resolve its history manager and return its FeldsteuerungObjektId.
 */
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    //CodeComment NotLocalized
    [Table("tblProgrammierkartenwechselHistorie")]
    public class ProgrammierkartewechselHistorie : BaseDataFields, IHasDataManager<ProgrammierkartewechselHistorie>, IHasFeldsteuerungObjektId<ProgrammierkartewechselHistorie>
    {
        [Column("programmierkarte_id"), ForeignKey("ProgrammierkarteId")]
        public long? ProgrammierkarteId { get; set; }

        /// <summary>
        /// Navigation to the card referenced by ProgrammierkarteId; null when no card is set.
        /// </summary>
        public Programmierkarte? Programmierkarte { get; set; }

        [Column("zuordnungbis")]
        public DateTime? ZuordnungBis { get; set; }

        /// <summary>
        /// The user name is stored beside the id, so an entry shows a name without a lookup by id.
        /// </summary>
        [Column("benutzer_id")]
        public long? BenutzerId { get; set; }

        [Column("benutzer_name")]
        public string? BenutzerName { get; set; }

        [Column("depot")]
        public bool? Depot { get; set; }

        public static IBaseDataManager<ProgrammierkartewechselHistorie> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IProgrammierkartenwechselHistorieManager>();

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => FeldsteuerungObjektId.ProgrammierkartewechselHistorie;
    }
}
