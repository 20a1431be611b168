/*
 * Join entity for tblAufbuchberechtigungOrt. It links one Aufbuchberechtigung to one
 * Tuerkomponente through two non-nullable foreign-key columns, each with an optional navigation
 * property. Like the other entities, it exposes static lookups for its data manager and
 * field-control object id. It inherits its id and audit columns from BaseDataFields rather than a
 * name and description.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblAufbuchberechtigungOrt")]
    public class AufbuchberechtigungOrt : BaseDataFields, Interface.IHasDataManager<AufbuchberechtigungOrt>, Interface.IHasFeldsteuerungObjektId<AufbuchberechtigungOrt>
    {
        [Column("aufbuchberechtigung_id")]
        [ForeignKey(nameof(AufbuchberechtigungId))]
        public long AufbuchberechtigungId { get; set; }
        /// <summary>
        /// The navigation is nullable and stays null unless it is loaded or assigned. The scalar
        /// AufbuchberechtigungId is always present.
        /// </summary>
        public Aufbuchberechtigung? Aufbuchberechtigung { get; set; }
        [Column("tuerkomponente_id")]
        [ForeignKey(nameof(TuerkomponenteId))]
        public long TuerkomponenteId { get; set; }
        /// <summary>
        /// Same pattern as above: TuerkomponenteId is non-nullable, so every row must reference a
        /// door component.
        /// </summary>
        public Tuerkomponente? Tuerkomponente { get; set; }

        #region IDataManager
        public static blueControlAPI.Interface.DataManager.IBaseDataManager<AufbuchberechtigungOrt> GetDataManager(blueControlAPI.Interface.General.IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<blueControlAPI.Interface.DataManager.IAufbuchberechtigungenOrtManager>();
        public static DTO.FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => DTO.FeldsteuerungDTO.FeldsteuerungObjektId.AufbuchberechtigungOrt;
        #endregion IDataManager
    }
}
