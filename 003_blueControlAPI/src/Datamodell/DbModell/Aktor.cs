using static blueControlAPI.Datamodell.DTO.AktorDTO;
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
    /// Eigenschaften eines Aktors.
    /// </summary>
    [Table("tblAktoren")]
    public class Aktor : BaseDataFields, IHasBezeichnung, IHasDataManager<Aktor>, IHasFeldsteuerungObjektId<Aktor>
    {
        /// <summary>
        /// Eine globale IC-Crisp-Bausteine-Nummer, die mit sich mit CommandType.AktLockStatus steuern lässt.
        /// </summary>
        /// <remarks>
        /// Aber die Aktornummer ist nur da um eine visuelle Zuordnung zwischen der ICCrisp-Aktornummer und dem Aktor zu ermöglichen.
        /// Im Prinzip wird nur der Typ des Bausteins/(Aktors?) und ggf. der Einbauort (Untergruppennr)  und die „physische Aktornummer“ (=pAktorNr) benötigt, um mit den Baustein (Aktor bzw ESS-Relaiskassette) kommunizieren zu können.
        /// </remarks>
        [Required]
        [Column("aktornummer")]
        public long Aktornummer { get; set; }

        /// <summary>
        /// Bezeichung des Aktors.
        /// </summary>
        [Column("bezeichnung")]
        public string Bezeichnung { get; set; } = null!;

        /// <summary>
        /// Konfiguration des Aktors zb Geschlossenkontakter, Öffnerkontakt usw
        /// </summary>
        [Column("konfiguration")]
        
        public AktorKonfiguration? KonfigurationCbNr { get; set; }

        /// <summary>
        /// Id vom Türkompotenten wo der Aktor verwendet wird.
        /// </summary>
        [Column("tuerkomponente_id")]
        [ForeignKey("TuerkomponenteId")]
        public long TuerkomponenteId { get; set; }
        /// <summary>
        /// The field starts null until Entity Framework or the caller assigns the navigation; the
        /// getter below guards against reading it before then.
        /// </summary>
        private Tuerkomponente tuerkomponente = null!;

        /// <summary>
        /// Der Türkompotenten wo der Aktor verwendet wird.
        /// </summary>
        [FeldAenderungIgnorieren]
        public Tuerkomponente Tuerkomponente
        { 
            // Reading Tuerkomponente when the navigation was not loaded or set throws
            // InvalidOperationException instead of returning null, so queries that touch it must
            // include it; TuerkomponenteId alone is always available.
            get => tuerkomponente ?? throw new InvalidOperationException("Uninitialized property: " + nameof(Tuerkomponente)); 
            // Assigning null is accepted here but makes the next read throw.
            set => tuerkomponente = value; 
        }

        /// <inheritdoc/>
        public static IBaseDataManager<Aktor> GetDataManager(IApiEnvironment apiEnvironment)
             => apiEnvironment.ResolveService<IAktorenManager>();

        /// <inheritdoc/>
        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => FeldsteuerungObjektId.Aktor;
    }
}
