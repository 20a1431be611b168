/*
 * Serves as the shared base for permission rows, with derived types such as Einzelschliessung and
 * BerechtigungsgruppenbausteinZuBerechtigungsgruppe adding their own keys and tables. It holds a
 * time profile reference, status and lock status, validity bounds, transport and a change number,
 * several of them paired with a column suffixed _alt. The Has… methods let callers read an
 * optional key without knowing the concrete type: each tests the runtime type against an interface
 * and returns true with the id on a match that has a value, otherwise false with 0. The static
 * members resolve IBerechtigungenManager and return the Berechtigung FeldsteuerungObjektId.
 */
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

using IServiceResolver = blueControlAPI.Interface.Helper.DependencyInjection.IServiceResolver;

using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblBerechtigungen")]
    public class Berechtigung : BaseDataFields, IHasDataManager<Berechtigung>, IHasFeldsteuerungObjektId<Berechtigung>, IBerechtigung
    {
        /// <summary>
        /// Protected, so only this class and derived types can call it, and other code cannot
        /// create a bare Berechtigung through it.
        /// </summary>
        protected Berechtigung()
        {
        }

        [Column("zeitprofilberecht_id")]
        [ForeignKey("ZeitprofilberechtId")]
        public long? ZeitprofilBerechtId { get; set; }
        public ZeitprofilHeader? Zeitprofilberecht { get; set; }
        [Column("zeitprofilberecht_alt_id")]
        public long? ZeitprofilBerechtIdAlt { get; set; }
        [Column("status")]
        public BerechtigungsStatus Status { get; set; }
        [Column("status_alt")]
        public BerechtigungsStatus? StatusAlt { get; set; }
        [Column("sperrstatus")]
        public BerechtigungsSperrStatus Sperrstatus { get; set; }
        [Column("berechtigung_change")]
        public DateTime? BerechtigungChange { get; set; }
        [Column("gueltigvon")]
        public DateTime? GueltigVon { get; set; }
        [Column("gueltigvon_alt")]
        public DateTime? GueltigVonAlt { get; set; }
        [Column("gueltigbis")]
        public DateTime? GueltigBis { get; set; }
        [Column("gueltigbis_alt")]
        public DateTime? GueltigBisAlt { get; set; }
        [Column("transport")]
        public TransaktionsTransport? Transport { get; set; }
        [Column("aenderungsnummer")]
        public long? Aenderungsnummer { get; set; }

        public static IBaseDataManager<Berechtigung> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IBerechtigungenManager>();

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId() => FeldsteuerungObjektId.Berechtigung;

        /// <summary>
        /// For a BerechtigungsgruppenbausteinZuBerechtigungsgruppe the first check matches and
        /// always yields its id. For an Einzelschliessung only the second check can match, so it
        /// returns true only when the nullable BerechtigungsgruppenbausteinId holds a value, and
        /// false with 0 when it is null.
        /// </summary>
        public bool HasBerechtigungsgruppenbausteinId([MaybeNullWhen(false)] out long berechtigungsgruppenbausteinId)
        {
            if (this is IBerechtigungsgruppenbausteinBerechtigung ber1)
            {
                berechtigungsgruppenbausteinId = ber1.BerechtigungsgruppenbausteinId;
                return true;
            }

            if (this is IOptionaleBerechtigungsgruppenbausteinBerechtigung ber2 && ber2.BerechtigungsgruppenbausteinId != null)
            {
                berechtigungsgruppenbausteinId = ber2.BerechtigungsgruppenbausteinId.Value;
                return true;
            }

            // The 0 only fills the out parameter, so callers must check the returned bool before
            // they use the id.
            berechtigungsgruppenbausteinId = 0;
            return false;
        }

        /// <summary>
        /// Follows the same order as HasBerechtigungsgruppenbausteinId: the mandatory interface is
        /// checked first, and the optional one counts only when its id is not null.
        /// </summary>
        public bool HasBerechtigungsgruppeId([MaybeNullWhen(false)] out long berechtigungsgruppeId)
        {
            if (this is IBerechtigungsgruppenBerechtigung ber1)
            {
                berechtigungsgruppeId = ber1.BerechtigungsgruppeId;
                return true;
            }

            if (this is IOptionaleBerechtigungsgruppenBerechtigung ber2 && ber2.BerechtigungsgruppeId != null)
            {
                berechtigungsgruppeId = ber2.BerechtigungsgruppeId.Value;
                return true;
            }

            berechtigungsgruppeId = 0;
            return false;
        }

        /// <summary>
        /// Only types that implement IAktorBerechtigung, such as Einzelschliessung, return true; a
        /// BerechtigungsgruppenbausteinZuBerechtigungsgruppe returns false with 0.
        /// </summary>
        public bool HasAktorId([MaybeNullWhen(false)] out long aktorId)
        {
            if (this is IAktorBerechtigung ber)
            {
                aktorId = ber.AktorId;
                return true;
            }

            aktorId = 0;
            return false;
        }

        /// <summary>
        /// The value is read from the interface's SchliessmediumId, so the identmedium id returned
        /// here is the same number as the schliessmedium id.
        /// </summary>
        public bool HasIdentmediumId([MaybeNullWhen(false)] out long identmediumId)
        {
            if (this is IIdentmediumBerechtigung ber)
            {
                identmediumId = ber.SchliessmediumId;
                return true;
            }

            identmediumId = 0;
            return false;
        }
    }
}
