/*
 * Registers an AutoMapper map from the Schliessmedium database entity to IdentificationMediumDto
 * within the partial MiddlewareV1MappingProfile. The map exists only after IdentificationMedium
 * has run on the profile instance. Most members are renamed one-to-one from the German entity
 * names. A few are derived instead: enum casts, interval objects, a handover flag and a version
 * string.
 */
using AutoMapper;
using blueControlAPI.Middleware.V1.DTOs;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.Mappings
{
    public partial class MiddlewareV1MappingProfile : Profile
    {
        #region Schliessmedium

        /// <summary>
        /// Adds the Schliessmedium map to this profile; each further call would register the same
        /// source and destination pair again.
        /// </summary>
        private void IdentificationMedium()
        {
            // Transpondertyp and Bauform are cast straight to enums, so their stored numbers must
            // match the enum values. Each from/to column pair becomes one ValidityIntervalDto,
            // with the upper bound passed as a nullable DateTime. HandoverCertificate is true only
            // when Ausgegeben equals AusgabeKennzeichen.Ausgegeben. FirmwareVersion is set only
            // when all three parts are non-null: Major 2, Minor 1, Patch 7 gives "2.1.7", but a
            // missing Patch gives null. The leading "" forces string concatenation rather than
            // numeric addition. The AId values become the change counters.
            CreateMap<Schliessmedium, IdentificationMediumDto>()
                .ForMember(d => d.LanbeNex, o => o.MapFrom(s => s.LanbeNex))
                .ForMember(d => d.SystemScopedId, o => o.MapFrom(s => s.WHSchliessmediumId))
                .ForMember(d => d.AdditionalIdentifier, o => o.MapFrom(s => s.Zusatzkennung))
                .ForMember(d => d.NXPId, o => o.MapFrom(s => s.NXPId))
                .ForMember(d => d.Comments, o => o.MapFrom(s => s.Bemerkungen))
                .ForMember(d => d.Locked, o => o.MapFrom(s => s.Gesperrt))
                .ForMember(d => d.PersonId, o => o.MapFrom(s => s.PersonId))
                .ForMember(d => d.Depot, o => o.MapFrom(s => s.Depot))
                .ForMember(d => d.TenantId, o => o.MapFrom(s => s.MandantId))
                .ForMember(d => d.Classification, o => o.MapFrom(s => s.Schliessmediumtyp))
                .ForMember(d => d.TransponderType, o => o.MapFrom(s => (TransponderType)s.Transpondertyp))
                .ForMember(d => d.Type, o => o.MapFrom(s => (IdentificationMediumType)s.Bauform))
                .ForMember(d => d.Validity, o => o.MapFrom(s => new ValidityIntervalDto(s.GueltigVon, (DateTime?)s.GueltigBis)))
                .ForMember(d => d.TimeProfile_1, o => o.MapFrom(s => s.Zeitprofilreferenz1Id))
                .ForMember(d => d.TimeProfile_2, o => o.MapFrom(s => s.Zeitprofilreferenz2Id))
                .ForMember(d => d.TimeProfile_3, o => o.MapFrom(s => s.Zeitprofilreferenz3Id))
                .ForMember(d => d.Defective, o => o.MapFrom(s => s.Defekt))
                .ForMember(d => d.Neutralized, o => o.MapFrom(s => s.Neutralisiert))
                .ForMember(d => d.AuthorizedForPermanentRelease, o => o.MapFrom(s => s.Dfgberechtigt))
                .ForMember(d => d.IsGeneralAuthorization, o => o.MapFrom(s => s.General))
                .ForMember(d => d.ReleaseTime, o => o.MapFrom(s => s.Freigabezeit))
                .ForMember(d => d.HandoverCertificate, o => o.MapFrom(s => s.Ausgegeben == SchliessmediumDTO.AusgabeKennzeichen.Ausgegeben))
                .ForMember(d => d.VirtualNetworkCapable, o => o.MapFrom(s => s.Aufbuchung))
                .ForMember(d => d.BookUpIntervalId, o => o.MapFrom(s => s.AufbuchintervallId))
                .ForMember(d => d.BookUpPermittedInterval, o => o.MapFrom(s => new ValidityIntervalDto(s.Aufbuchungszeitraumvon, (DateTime?)s.Aufbuchungszeitraumbis)))
                .ForMember(d => d.BookUpPermissionId, o => o.MapFrom(s => s.AufbuchberechtigungId))
                .ForMember(d => d.EventTransportEnabled, o => o.MapFrom(s => s.Zeitereignisse))
                .ForMember(d => d.IntrusionAlarmSystemAuthorized, o => o.MapFrom(s => s.Emaberechtigt))
                .ForMember(dto => dto.FirmwareVersion, o => o.MapFrom(tt => (tt.FirmwareversionMajor != null) && (tt.FirmwareversionMinor != null) && (tt.FirmwareversionPatch != null)
                    ? "" + tt.FirmwareversionMajor + "." + tt.FirmwareversionMinor + "." + tt.FirmwareversionPatch : null))
                .ForMember(d => d.ChangeCounter, o => o.MapFrom(s => s.AId))
                .ForMember(d => d.LastBookedUpChangeCounter, o => o.MapFrom(s => s.AIdBuchungen))
                .ReverseMapMiddlewareDto();
        }

        #endregion
    }
}
