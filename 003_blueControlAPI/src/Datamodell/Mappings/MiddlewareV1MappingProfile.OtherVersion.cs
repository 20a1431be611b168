/*
 * Configures AutoMapper maps from the database entities to the V1 middleware DTOs, all registered
 * once in the profile constructor. Most maps compute some members: related ids, values taken from
 * an optional door, validity windows, a firmware version string and up to four daily time
 * intervals. The permission maps are added by helper calls that receive this profile as the
 * target.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Middleware.V1.DTOs;
using System;
using System.Linq;

namespace blueControlAPI.Datamodell.Mappings;

public partial class MiddlewareV1MappingProfile : Profile
{
    public MiddlewareV1MappingProfile()
    {
        // Only the ids of the linked identification media are copied, as a new list.
        CreateMap<Person, PersonWithDetailsDto>()
        .ForMember(d => d.IdentificationMediumIds, o => o.MapFrom(s => s.Identmedien.Select(im => im.Id).ToList()));

        // All three door fields come from the linked Tuer and fall back to null when the component
        // has no door. The cast to long? gives both branches of the conditional the same nullable
        // type.
        CreateMap<Tuerkomponente, DoorComponentDto>()
        .ForMember(d => d.Doornumber, o => o.MapFrom(s => s.Tuer != null ? s.Tuer.Tuernummer : null))
        .ForMember(d => d.Doorgroup, o => o.MapFrom(s => s.Tuer != null ? s.Tuer.TuergruppeId : null))
        .ForMember(d => d.Locationtoken, o => o.MapFrom(s => s.Tuer != null ? (long?)s.Tuer.StandortId : null));

        // The firmware string is built only when major, minor and patch are all set, so 2, 5 and 1
        // give "2.5.1". If any part is missing, the result is null.
        CreateMap<Schliessmedium, IdentificationMediumDto>()
            .ForMember(d => d.Validityinterval, o =>
                o.MapFrom(s => new ValidityIntervalDto(s.GueltigVon, (DateTime?)s.GueltigBis)))
            .ForMember(d => d.Bookable, o =>
                o.MapFrom(s => new ValidityIntervalDto(s.Aufbuchungszeitraumvon, (DateTime?)s.Aufbuchungszeitraumbis)))
            .ForMember(d => d.Firmwareversion, o =>
                o.MapFrom(tt => (tt.FirmwareversionMajor != null) && (tt.FirmwareversionMinor != null) && (tt.FirmwareversionPatch != null)
                    ? "" + tt.FirmwareversionMajor + "." + tt.FirmwareversionMinor + "." + tt.FirmwareversionPatch : null));

        // An interval is kept only when its start is strictly before its end. A lifted comparison
        // with a null side is false, so .Value is reached only when both values are set. An empty
        // interval, such as 08:00 to 08:00, maps to null.
        CreateMap<ZeitprofilTagesliste, TimeProfileIntervalsDto>()
        .ForMember(d => d.Interval0,
                    o => o.MapFrom(s =>
                        s.StartZeitintervall0 < s.EndeZeitintervall0
                            ? new TimeProfileIntervalDto(s.StartZeitintervall0.Value, s.EndeZeitintervall0.Value)
                            : null))
        .ForMember(d => d.Interval1,
                    o => o.MapFrom(s =>
                        s.StartZeitintervall1 < s.EndeZeitintervall1
                            ? new TimeProfileIntervalDto(s.StartZeitintervall1.Value, s.EndeZeitintervall1.Value)
                            : null))
        .ForMember(d => d.Interval2,
                    o => o.MapFrom(s =>
                        s.StartZeitintervall2 < s.EndeZeitintervall2
                            ? new TimeProfileIntervalDto(s.StartZeitintervall2.Value, s.EndeZeitintervall2.Value)
                            : null))
        .ForMember(d => d.Interval3,
                    o => o.MapFrom(s =>
                        s.StartZeitintervall3 < s.EndeZeitintervall3
                            ? new TimeProfileIntervalDto(s.StartZeitintervall3.Value, s.EndeZeitintervall3.Value)
                            : null));

        // The permission maps with status, access matrix and validity: single, master (current and
        // old) and group permissions.
        CreateSingleActuatorPermissionDtoMapping(this);
        CreateMasterActuatorPermissionDtoMapping<Masterschliessung>(this);
        CreateMasterActuatorPermissionDtoMapping<MasterschliessungAlt>(this);
        CreateAuthorizationGroupPermissionDtoMapping(this);
    }
}
