/*
 * Maps a Berechtigung row in tblEinzelschliessungen that links one Schliessmedium to one Aktor,
 * optionally tied to a Berechtigungsgruppe and a Berechtigungsgruppenbaustein, with a
 * Berechtigungsart, its _alt column and an optional Version. Through the interfaces it implements,
 * the inherited Has… methods always report the aktor and schliessmedium ids, and report the group
 * and baustein ids only when those columns hold a value. IsValidHotelZuordnungQuery returns its
 * filter as an expression tree, so it can be used inside queries.
 */
using blueControlAPI.Datamodell.Interface;

using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblEinzelschliessungen")]
    public class Einzelschliessung : Berechtigung, IIdentmediumBerechtigung, IBerechtigung, IOptionaleBerechtigungsgruppenBerechtigung, IOptionaleBerechtigungsgruppenbausteinBerechtigung, IAktorBerechtigung
    {
        [Column("schliessmedium_id")]
        [ForeignKey(nameof(SchliessmediumId))]
        public long SchliessmediumId { get; set; }
        /// <summary>
        /// The getter throws InvalidOperationException while the backing field is null, so reading
        /// the property before anything has assigned it fails at once instead of returning null.
        /// </summary>
        public Schliessmedium Schliessmedium { get => _schliessmedium ?? throw new InvalidOperationException("Uninitialized property: " + nameof(Schliessmedium)); set => _schliessmedium = value; }
        [Column("berechtigungsgruppe_id")]
        [ForeignKey(nameof(BerechtigungsgruppeId))]
        public long? BerechtigungsgruppeId { get; set; }
        public Berechtigungsgruppe? Berechtigungsgruppe { get; set; }
        [Column("berechtigungsgruppenbaustein_id")]
        [ForeignKey(nameof(BerechtigungsgruppenbausteinId))]
        public long? BerechtigungsgruppenbausteinId { get; set; }
        public Berechtigungsgruppenbaustein? Berechtigungsgruppenbaustein { get; set; }
        [Column("aktor_id")]
        [ForeignKey(nameof(AktorId))]
        public long AktorId { get; set; }
        /// <summary>
        /// Uses the same guard as Schliessmedium, so reading Aktor throws until a value has been
        /// assigned.
        /// </summary>
        public Aktor Aktor { get => _aktor ?? throw new InvalidOperationException("Uninitialized property: " + nameof(Aktor)); set => _aktor = value; }
        [Column("berechtigungsart")]
        public BerechtigungsArtEinzelschliessung Berechtigungsart { get; set; }
        [Column("berechtigungsart_alt")]
        public BerechtigungsArtEinzelschliessung? BerechtigungsartAlt { get; set; }
        /// <summary>
        /// 16_777_215 equals 2^24 − 1, the largest value that fits in 24 unsigned bits, and it is
        /// the upper bound for Version in the Range attribute below.
        /// </summary>
        public const uint VersionMaximum = 16_777_215;
        /// <summary>
        /// Range accepts values from 0 to VersionMaximum inclusive, and a null Version passes Range
        /// validation. IsValidHotelZuordnungQuery matches a row only when this value equals the
        /// Hotelversion of the door component.
        /// </summary>
        [Column("version")]
        [Range(0, VersionMaximum)]
        public uint? Version { get; set; }

        /// <summary>
        /// Hotel room authorizations valid at the given UTC time: versioned single permissions of the
        /// door component's current hotel version (a raised version supersedes the older ones) whose
        /// validity covers the time.
        /// </summary>
        public static Expression<Func<Einzelschliessung, bool>> IsValidHotelZuordnungQuery(DateTime utcDateTime) =>
            ber => ber.Berechtigungsart == BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert &&
                   ber.Version == ber.Aktor.Tuerkomponente.Hotelversion &&
                   (ber.GueltigVon == null || ber.GueltigVon <= utcDateTime) &&
                   (ber.GueltigBis == null || ber.GueltigBis >= utcDateTime);

        /// <summary>
        /// Backing fields for the guarded navigation properties; a null value means the property
        /// has not been assigned yet.
        /// </summary>
        private Schliessmedium? _schliessmedium;
        private Aktor? _aktor;
    }
}
