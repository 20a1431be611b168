/*
 * Maps table tblTuerReserveWm3 to an entity with a mandatory Bezeichnung and an optional
 * Beschreibung, each marked with a FeldMitPrefixAnonymisieren prefix. Its two static methods let
 * generic code get the ITuerReserveWm3Manager from the environment and the TuerReserveWm3
 * Feldsteuerung object id without creating an object.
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
    [Table("tblTuerReserveWm3")]
    public class TuerReserveWm3 : BaseDataFields, IHasBezeichnung, IHasDataManager<TuerReserveWm3>, IHasFeldsteuerungObjektId<TuerReserveWm3>
    {
        /// <summary>
        /// The column is non-nullable, and DataAnnotations validation fails for null, empty or
        /// whitespace-only names; note the trailing space in the prefix.
        /// </summary>
        [Required]
        [Column("bezeichnung")]
        [FeldMitPrefixAnonymisieren("TuerReserveWm3 ")]
        public string Bezeichnung { get; set; }
        [Column("beschreibung")]
        [FeldMitPrefixAnonymisieren("Beschreibung ")]
        public string? Beschreibung { get; set; }

        /// <summary>
        /// Resolves ITuerReserveWm3Manager from the environment and returns it typed as
        /// IBaseDataManager&lt;TuerReserveWm3&gt;; static new takes precedence over any inherited
        /// static.
        /// </summary>
        public static new IBaseDataManager<TuerReserveWm3> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<ITuerReserveWm3Manager>();
        }
        public static new FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            return FeldsteuerungDTO.FeldsteuerungObjektId.TuerReserveWm3;
        }
    }
}
