/*
 * Defines one row of tblPersonReserveWm3, the list that Person references through
 * PersonReserveWm3Id. A row holds a required label and an optional description, both with prefix
 * attributes. Static hooks resolve IPersonReserveWm3Manager and return the PersonReserveWm3
 * field-control id.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblPersonReserveWm3")]
    public class PersonReserveWm3 : BaseDataFields, IHasBezeichnung, IHasDataManager<PersonReserveWm3>, IHasFeldsteuerungObjektId<PersonReserveWm3>
    {
        /// <summary>
        /// [Required] makes the column non-nullable in the model, and DataAnnotations validation
        /// then rejects null or empty labels. The prefix argument carries the type name,
        /// "PersonReserveWm3 ".
        /// </summary>
        [Column("bezeichnung")]
        [FeldMitPrefixAnonymisieren("PersonReserveWm3 ")]
        [Required]
        public string Bezeichnung { get; set; }

        [Column("beschreibung")]
        [FeldMitPrefixAnonymisieren("Beschreibung ")]
        public string Beschreibung { get; set; }

        public static new IBaseDataManager<PersonReserveWm3> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<IPersonReserveWm3Manager>();
        }

        public static new FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            return FeldsteuerungDTO.FeldsteuerungObjektId.PersonReserveWm3;
        }
    }
}
