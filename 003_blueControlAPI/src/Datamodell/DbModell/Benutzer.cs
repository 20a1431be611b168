/*
 * User entity for tblBenutzer. It holds the user group, login data, temporary password fields,
 * lock flags, optional programming device and card references, language, and login statistics.
 * Attributes mark how each column is anonymised or excluded from change logging. The change-log
 * hook handles the programming card itself: ProgrammierkarteId changes are logged by the card's
 * LanbeNex value, and the Programmierkarte navigation is suppressed.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblBenutzer")]
    public class Benutzer : BaseDataFields, IHasDataManager<Benutzer>, IHasFeldsteuerungObjektId<Benutzer>, IHasAenderungSonderlocke<Benutzer>
    {
        [Column("benutzergruppe_id")]
        [ForeignKey(nameof(BenutzergruppeId))]
        public long BenutzergruppeId { get; set; }
        public Benutzergruppe? Benutzergruppe { get; set; }

        /// <summary>
        /// These prefix attributes each give a different fixed prefix, for example "Benutzer " and
        /// "B".
        /// </summary>
        [Column("benutzer_name")]
        [FeldMitPrefixAnonymisieren("Benutzer ")]
        public required string BenutzerName { get; set; }

        [Column("name_kurz")]
        [FeldMitPrefixAnonymisieren("B")]
        public required string NameKurz { get; set; }

        [Column("vorname")]
        [FeldMitPrefixAnonymisieren("Vorname ")]
        public string? Vorname { get; set; }
        [Column("Nachname")]
        [FeldMitPrefixAnonymisieren("Nachname ")]
        public string? Nachname { get; set; }
        [Column("beschreibung")]
        [FeldMitPrefixAnonymisieren("Beschreibung ")]
        public string? Beschreibung { get; set; }

        /// <summary>
        /// Has FeldAenderungAnonymisieren and a constant replacement, but unlike Salt it lacks
        /// FeldAenderungIgnorieren, so it still takes part in change logging.
        /// </summary>
        [Required]
        [Column("passwort")]
        [FeldAenderungAnonymisieren]
        [FeldMitKonstanteAnonymisieren("0AJloVltVugroQQUboeDh4LLXeOAXP24oeTrwxxw2B0=")]
        public string Passwort { get; set; } = null!;

        [Column("salt")]
        [FeldAenderungIgnorieren]
        [FeldAenderungAnonymisieren]
        [FeldMitKonstanteAnonymisieren("yQpdJBqL3VTT7FTLyGCPhg==")]
        public string? Salt { get; set; }

        /// <summary>
        /// The only temporary-password field with FeldAnonymisieren; the salt beside it carries
        /// FeldAenderungAnonymisieren instead.
        /// </summary>
        [Column("temp_passwort")]
        [FeldAenderungIgnorieren]
        [FeldAnonymisieren]
        public string? TempPasswort { get; set; }
        [Column("temp_passwort_salt")]
        [FeldAenderungIgnorieren]
        [FeldAenderungAnonymisieren]
        public string? TempPasswortSalt { get; set; }
        /// <summary>
        /// Ignored by change logging but carries no anonymisation attribute.
        /// </summary>
        [Column("ablauf_temp_passwort")]
        [FeldAenderungIgnorieren]
        public DateTime? AblaufTempPasswort { get; set; }

        [Column("systembenutzer")]
        public bool Systembenutzer { get; set; }
        [Column("gesperrt")]
        public bool Gesperrt { get; set; }
        [Column("sperre_systemwartung")]
        public bool SperreSystemwartung { get; set; }
        [Column("programmiergeraet_id")]
        [ForeignKey(nameof(ProgrammiergeraetId))]
        public long? ProgrammiergeraetId { get; set; }
        public Programmiergeraet? Programmiergeraet { get; set; }
        [Column("programmiergeraet_konfig")]
        public GlobalEnums.ProgrammiergeraetKonfigZugriff ProgrammiergeraetKonfig { get; set; }

        /// <summary>
        /// The change-log hook below handles this id specially.
        /// </summary>
        [Column("programmierkarte_id")]
        [ForeignKey(nameof(ProgrammierkarteId))]
        public long? ProgrammierkarteId { get; set; }
        public Programmierkarte? Programmierkarte { get; set; }

        [Column("abmeldezeit")]
        public int Abmeldezeit { get; set; }

        [Column("sprache")]
        public GlobalEnums.Sprache SpracheCbNr { get; set; }

        [Column("email_adresse")]
        [FeldAlsEMailAnonymisieren]
        public string? EmailAdresse { get; set; }

        [Column("ldap_benutzer")]
        [FeldAnonymisieren]
        public string? LdapBenutzer { get; set; }

        [Column("check_ldap_passwort")]
        public bool CheckLdapPasswort { get; set; }

        [Column("enable_hinweis_austrittsverwaltung")]
        public bool EnableHinweisAustrittsverwaltung { get; set; }

        [Column("anmeldestatus")]
        [FeldAnonymisieren]
        public bool Anmeldestatus { get; set; }
        [Column("letzte_anmeldung")]
        [FeldAnonymisieren]
        public DateTime? LetzteAnmeldung { get; set; }
        [Column("export_params")]
        public string? ExportParams { get; set; }
        [Column("letzte_fehlgeschlagene_anmeldung")]
        [FeldAnonymisieren]
        public DateTime? LetzteFehlgeschlageneAnmeldung { get; set; }
        [Column("fehlgeschlagene_anmeldungen")]
        [FeldAnonymisieren]
        public ushort FehlgeschlageneAnmeldungen { get; set; }
        [Column("token_salt")]
        [FeldAnonymisieren]
        public string? TokenSalt { get; set; }

        #region IDataManager
        public static IBaseDataManager<Benutzer> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IBenutzerManager>();

        public static DTO.FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Benutzer;
        #endregion IDataManager

        #region IHasAenderungSonderlocke
        /// <summary>
        /// ProgrammierkarteId is logged by card LanbeNex rather than row id, and the Programmierkarte
        /// navigation returns an explicit null so that it is suppressed rather than compared
        /// generically. Other properties fall back to generic handling.
        /// </summary>
        public static async Task<OptionalResult<FeldAenderungsprotokoll>> GetFeldAenderungsprotokollAsync(IApiEnvironment apiEnvironment,
            Benutzer alteEntity, Benutzer neueEntity, string propertyName)
        {
            // Has three arms: two properties are handled, and every other name returns NoResult.
            return propertyName switch
            {
                nameof(ProgrammierkarteId) => await GetProgrammierkarteIdFeldAenderungsprotokollAsync(apiEnvironment, alteEntity, neueEntity),
                nameof(Programmierkarte) => (FeldAenderungsprotokoll?)null,
                _ => OptionalResult.NoResult<FeldAenderungsprotokoll>(),
            };
        }

        /// <summary>
        /// Returns null when nothing is to be logged. It otherwise makes one entry named
        /// Programmierkarte with the old and new LanbeNex values written as plain digits.
        /// </summary>
        private static async Task<FeldAenderungsprotokoll?> GetProgrammierkarteIdFeldAenderungsprotokollAsync(IApiEnvironment apiEnvironment,
            Benutzer alteEntity, Benutzer neueEntity)
        {
            // Equal ids, including both being null, short-circuit before any query. For old id 5
            // and new null, only the old card is looked up, and the entry gets WertAlt set to that
            // card's LanbeNex and WertNeu null.
            if (alteEntity.ProgrammierkarteId == neueEntity.ProgrammierkarteId)
                return null;

            // hole LANBENEX der ProgKarte von altem Benutzer
            var alteLanbenex = alteEntity.ProgrammierkarteId.HasValue ? await apiEnvironment.DbContext.Programmierkarten
                .Where(it => it.Id == alteEntity.ProgrammierkarteId.Value).Select(it => it.LanbeNex).FirstOrDefaultAsync() : (long?)null;

            // hole LANBENEX der ProgKarte von neuem Benutzer
            var neueLanbenex = neueEntity.ProgrammierkarteId.HasValue ? await apiEnvironment.DbContext.Programmierkarten
                .Where(it => it.Id == neueEntity.ProgrammierkarteId.Value).Select(it => it.LanbeNex).FirstOrDefaultAsync() : (long?)null;

            // Different ids whose cards share a LanbeNex are treated as no change. A card that cannot
            // be found yields null, and its value is logged as empty.
            return (alteLanbenex == neueLanbenex) ? null : new FeldAenderungsprotokoll()
            {
                FeldBezeichnung = nameof(Programmierkarte),
                WertAlt = alteLanbenex?.ToString("D"),
                WertNeu = neueLanbenex?.ToString("D"),
            };
        }
        #endregion IHasAenderungSonderlocke
    }
}
