/*
 * Maps table tblTuerReserveWm1 to an entity with a required Bezeichnung and an optional
 * Beschreibung, each tagged with its own FeldMitPrefixAnonymisieren prefix. The two static methods
 * let generic code reach the ITuerReserveWm1Manager through the environment and get the matching
 * Feldsteuerung object id without needing an instance.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblTuerReserveWm1")]
    public class TuerReserveWm1 : BaseDataFields, IHasBezeichnung, IHasDataManager<TuerReserveWm1>, IHasFeldsteuerungObjektId<TuerReserveWm1>
    {
        /// <summary>
        /// [Required] makes the column non-nullable and fails DataAnnotations validation for null,
        /// empty or whitespace-only text; the prefix string keeps its trailing space.
        /// </summary>
        [Required]
        [Column("bezeichnung")]
        [FeldMitPrefixAnonymisieren("TuerReserveWm1 ")]
        public string Bezeichnung { get; set; }

        [Column("beschreibung")]
        [FeldMitPrefixAnonymisieren("Beschreibung ")]
        public string? Beschreibung { get; set; }

        /// <summary>
        /// Returns the resolved ITuerReserveWm1Manager typed as
        /// IBaseDataManager&lt;TuerReserveWm1&gt;, so generic callers can work with it without
        /// knowing the specific interface.
        /// </summary>
        public static new IBaseDataManager<TuerReserveWm1> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<ITuerReserveWm1Manager>();
        }

        public static new FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            return FeldsteuerungDTO.FeldsteuerungObjektId.TuerReserveWm1;
        }
    }
}
