/*
 * Defines one row of tblPersonReserveWm5, the list that Person references through
 * PersonReserveWm5Id. A row holds a required label and an optional description, both with prefix
 * attributes. Static hooks resolve IPersonReserveWm5Manager and return the PersonReserveWm5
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
    [Table("tblPersonReserveWm5")]
    public class PersonReserveWm5 : BaseDataFields, IHasBezeichnung, IHasDataManager<PersonReserveWm5>, IHasFeldsteuerungObjektId<PersonReserveWm5>
    {
        /// <summary>
        /// [Required] makes the column non-nullable in the model, and DataAnnotations validation
        /// then rejects null or empty labels. The prefix argument carries the type name,
        /// "PersonReserveWm5 ".
        /// </summary>
        [Column("bezeichnung")]
        [FeldMitPrefixAnonymisieren("PersonReserveWm5 ")]
        [Required]
        public string Bezeichnung { get; set; }

        [Column("beschreibung")]
        [FeldMitPrefixAnonymisieren("Beschreibung ")]
        public string Beschreibung { get; set; }

        public static new IBaseDataManager<PersonReserveWm5> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<IPersonReserveWm5Manager>();
        }

        public static new FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            return FeldsteuerungDTO.FeldsteuerungObjektId.PersonReserveWm5;
        }
    }
}
