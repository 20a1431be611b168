/*
 * Logs record changes on table tblSatzAenderungsprotokoll: a required AktionsTyp plus the affected
 * table and record, each kept as an id and a name. Static methods resolve the change log manager
 * and return its FeldsteuerungObjektId.
 */
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    //CodeComment NotLocalized
    [Table("tblSatzAenderungsprotokoll")]
    public class SatzAenderungsprotokoll : BaseDataFields, IHasDataManager<SatzAenderungsprotokoll>, IHasFeldsteuerungObjektId<SatzAenderungsprotokoll>
    {
        [Required]
        [Column("aktions_typ")]
        public AktionsTyp AktionsTyp { get; set; }

        /// <summary>
        /// The table is identified by a FeldsteuerungObjektId, the same enum each entity returns
        /// from GetFeldsteuerungObjektId, with the name stored as text beside it.
        /// </summary>
        [Column("tabellen_id")]
        public FeldsteuerungObjektId? TabellenId { get; set; }

        [Column("tabellen_bezeichnung")]
        public string? TabellenBezeichnung { get; set; }

        /// <summary>
        /// Id and name of the changed record are nullable, so an entry can be written without them.
        /// </summary>
        [Column("index_id")]
        public long? IndexId { get; set; }

        [Column("index_bezeichnung")]
        public string? IndexBezeichnung { get; set; }

        public static IBaseDataManager<SatzAenderungsprotokoll> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<ISatzAenderungsprotokollManager>();

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => FeldsteuerungObjektId.SatzAenderungsProtokoll;
    }
}
