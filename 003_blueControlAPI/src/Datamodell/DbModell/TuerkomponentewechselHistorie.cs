/*
 * Maps table tblTuerkomponentenwechselHistorie, which records, for an optional Tuerkomponente,
 * when an assignment ended, a door id and a depot flag; every one of these columns is nullable.
 * The type offers a Feldsteuerung object id but no data manager.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblTuerkomponentenwechselHistorie")]
    public class TuerkomponentewechselHistorie : BaseDataFields, IHasFeldsteuerungObjektId<TuerkomponentewechselHistorie>
    {
        [Column("Tuerkomponente_id")]
        [ForeignKey("TuerkomponenteId")]
        public long? TuerkomponenteId { get; set; }
        public Tuerkomponente? Tuerkomponente { get; set; }
        [Column("zuordnungbis")]
        public DateTime? ZuordnungBis { get; set; }
        [Column("tuer_id")]
        public long? TuerId { get; set; }
        [Column("depot")]
        public bool? Depot { get; set; }

        public static new FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            return FeldsteuerungDTO.FeldsteuerungObjektId.TuerkomponentewechselHistorie;
        }
    }
}
