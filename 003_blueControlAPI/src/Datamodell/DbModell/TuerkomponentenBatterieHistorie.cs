/*
 * Maps table tblTuerkomponentenBatterieHistorie, one battery status record per event. Each record
 * holds when the event was produced, the remaining capacity, three warning flags and an optional
 * battery type id. The link to the Tuerkomponente is optional. The static methods give generic
 * code the ITuerkomponentenBatterieHistorieManager and the Feldsteuerung object id without an
 * instance.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblTuerkomponentenBatterieHistorie")]
    public class TuerkomponentenBatterieHistorie : BaseDataFields, IHasDataManager<TuerkomponentenBatterieHistorie>, IHasFeldsteuerungObjektId<TuerkomponentenBatterieHistorie>
    {
        [Column("Tuerkomponente_id")]
        [ForeignKey("TuerkomponenteId")]
        public long? TuerkomponenteId { get; set; }
        public Tuerkomponente? Tuerkomponente { get; set; }

        [Column("event_erzeugt")]
        public DateTime EventErzeugt { get; set; }
        [Column("restkapazitaet")]
        public int Restkapazitaet { get; set; }
        [Column("innenwiderstand_kritisch")]
        public bool InnenwiderstandKritisch { get; set; }
        [Column("lebensdauer_ueberschritten")]
        public bool LebensdauerUeberschritten { get; set; }
        [Column("kapazitaet_verbraucht")]
        public bool KapazitaetVerbraucht { get; set; }
        [Column("batterietyp_id")]
        public long? BatterietypId { get; set; }

        public static new IBaseDataManager<TuerkomponentenBatterieHistorie> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<ITuerkomponentenBatterieHistorieManager>();
        }

        public static new FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            return FeldsteuerungDTO.FeldsteuerungObjektId.TuerkomponentenBatterieHistorie;
        }
    }
}
