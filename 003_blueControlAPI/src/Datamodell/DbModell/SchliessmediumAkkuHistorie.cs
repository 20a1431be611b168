/*
 * Stores one battery reading of a locking medium per row in tblSchliessmedienAkkuHistorie, linked
 * to the medium through SchliessmediumId and its Schliessmedium navigation. Each row holds the
 * event time, the remaining percentage, a low-charge flag and a charge cycle count, and the static
 * members give the generic layer its ISchliessmedienAkkuHistorieManager and FeldsteuerungObjektId.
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
    [Table("tblSchliessmedienAkkuHistorie")]
    public class SchliessmediumAkkuHistorie : BaseDataFields,  IHasDataManager<SchliessmediumAkkuHistorie>, IHasFeldsteuerungObjektId<SchliessmediumAkkuHistorie>
    {
        [Column("schliessmedium_id")]
        public long SchliessmediumId { get; set; }
        public Schliessmedium Schliessmedium { get; set; }
        [Column("event_erzeugt")]
        public DateTime EventErzeugt { get; set; }
        /// <summary>
        /// Held as a byte, so the range is 0 to 255; unlike the nullable AkkuRestkapazitaetProzent
        /// on Schliessmedium, every history row carries a value.
        /// </summary>
        [Column("restkapazitaet_prozent")]
        public byte RestkapazitaetProzent { get; set; }
        [Column("ladung_niedrig")]
        public bool LadungNiedrig { get; set; }
        /// <summary>
        /// An unsigned int, so the count cannot be negative.
        /// </summary>
        [Column("ladezyklen")]
        public uint Ladezyklen { get; set; }

        public static IBaseDataManager<SchliessmediumAkkuHistorie> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<ISchliessmedienAkkuHistorieManager>();
        }

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId() => FeldsteuerungObjektId.SchliessmedienAkkuHistorie;
    }
}
