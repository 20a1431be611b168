/*
 * Maps a row of tblBenutzergruppeBerechtigungen that assigns one BerechtigungsobjektId value to
 * one Benutzergruppe. The group is referenced by BenutzergruppeId, with the optional
 * Benutzergruppe navigation beside it. Its static members resolve
 * IBenutzergruppeBerechtigungenManager as the data manager and return the
 * BenutzergruppeBerechtigung FeldsteuerungObjektId.
 */
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

using IServiceResolver = blueControlAPI.Interface.Helper.DependencyInjection.IServiceResolver;

using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblBenutzergruppeBerechtigungen")]
    public class BenutzergruppeBerechtigung : BaseDataFields, IHasDataManager<BenutzergruppeBerechtigung>, IHasFeldsteuerungObjektId<BenutzergruppeBerechtigung>
    {
        [Required]
        [Column("benutzergruppe_id")]
        [ForeignKey(nameof(BenutzergruppeId))]
        public long BenutzergruppeId { get; set; }
        public Benutzergruppe? Benutzergruppe { get; set; }

        /// <summary>
        /// Stored in the berechtigungsobjekt column as the enum type BerechtigungsobjektId, which
        /// comes in through the static import of BenutzergruppeBerechtigungDTO.
        /// </summary>
        [Required]
        [Column("berechtigungsobjekt")]
        public BerechtigungsobjektId Berechtigungsobjekt { get; set; }

        public static IBaseDataManager<BenutzergruppeBerechtigung> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IBenutzergruppeBerechtigungenManager>();

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId() => FeldsteuerungObjektId.BenutzergruppeBerechtigung;
    }
}
