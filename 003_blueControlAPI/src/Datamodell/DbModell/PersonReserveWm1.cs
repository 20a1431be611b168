/*
 * Defines one row of tblPersonReserveWm1, the list that Person references through
 * PersonReserveWm1Id. A row holds a required label and an optional description, both with prefix
 * attributes. Static hooks resolve IPersonReserveWm1Manager and return the PersonReserveWm1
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
    [Table("tblPersonReserveWm1")]
    public class PersonReserveWm1 : BaseDataFields, IHasBezeichnung, IHasDataManager<PersonReserveWm1>, IHasFeldsteuerungObjektId<PersonReserveWm1>
    {
        /// <summary>
        /// [Required] makes the column non-nullable in the model, and DataAnnotations validation
        /// then rejects null or empty labels. The prefix argument carries the type name,
        /// "PersonReserveWm1 ".
        /// </summary>
        [Column("bezeichnung")]
        [FeldMitPrefixAnonymisieren("PersonReserveWm1 ")]
        [Required]
        public string Bezeichnung { get; set; }

        [Column("beschreibung")]
        [FeldMitPrefixAnonymisieren("Beschreibung ")]
        public string Beschreibung { get; set; }

        public static new IBaseDataManager<PersonReserveWm1> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<IPersonReserveWm1Manager>();
        }

        public static new FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            return FeldsteuerungDTO.FeldsteuerungObjektId.PersonReserveWm1;
        }
    }
}
