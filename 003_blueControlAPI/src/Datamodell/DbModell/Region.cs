/*
 * Maps Region records onto table tblRegionen as a BasicWertemenge that must belong to a Land
 * through LandId. Static methods resolve the region manager and return its FeldsteuerungObjektId.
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
    [Table("tblRegionen")]
    public class Region : BasicWertemenge, IHasDataManager<Region>, IHasFeldsteuerungObjektId<Region>
    {
        [Required]
        [Column("land_id"), ForeignKey("LandId")]
        public long LandId { get; set; }

        /// <summary>
        /// Navigation to the Land row named by LandId.
        /// </summary>
        public Land Land { get; set; }

        public static IBaseDataManager<Region> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IRegionenManager>();

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => FeldsteuerungObjektId.Region;
    }
}
