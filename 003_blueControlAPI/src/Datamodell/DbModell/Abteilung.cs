using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Türkomponenten in der Datenbank können zu einer Abteilungen gehören.
    /// </summary>
    [Table("tblAbteilungen")]
    public class Abteilung : BaseDataFields, IHasBezeichnung, IHasDataManager<Abteilung>, IHasFeldsteuerungObjektId<Abteilung>
    {
        /// <summary>
        /// Interne Bezeichnung.
        /// </summary>
        [Required]
        [Column("bezeichnung")]
        [FeldMitPrefixAnonymisieren("Abteilung ")]
        public string Bezeichnung { get; set; } = null!;

        /// <summary>
        /// Beschreibung des Abteilung.
        /// </summary>
        [Column("beschreibung")]
        [FeldMitPrefixAnonymisieren("Beschreibung ")]
        public string Beschreibung { get; set; } = null!;

        /// <inheritdoc/>
        public static IBaseDataManager<Abteilung> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IAbteilungenManager>();

        /// <inheritdoc/>
        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => FeldsteuerungObjektId.Abteilung;
    }
}
