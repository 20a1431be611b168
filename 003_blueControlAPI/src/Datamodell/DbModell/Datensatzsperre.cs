/*
 * Maps a row of tblDatensatzsperren that ties an Objekt string and an IndexId to the Benutzer
 * given by BenutzerId. Unlike the other entities here, it offers only a data manager, resolved as
 * IDatensatzsperrenManager, and no FeldsteuerungObjektId.
 */
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

using IServiceResolver = blueControlAPI.Interface.Helper.DependencyInjection.IServiceResolver;

using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblDatensatzsperren")]
    public class Datensatzsperre : BaseDataFields, blueControlAPI.Datamodell.Interface.IHasDataManager<Datensatzsperre>
    {
        [Required]
        [Column("objekt")]
        public string Objekt { get; set; }
        [Required]
        [Column("index_id")]
        public long IndexId { get; set; }
        [Required]
        [Column("benutzer_id")]
        [ForeignKey(nameof(BenutzerId))]
        public long BenutzerId { get; set; }
        public Benutzer? Benutzer { get; set; }

        public static IBaseDataManager<Datensatzsperre> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IDatensatzsperrenManager>();
    }
}
