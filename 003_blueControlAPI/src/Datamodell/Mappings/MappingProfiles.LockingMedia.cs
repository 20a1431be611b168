/*
 * Registers AutoMapper maps between the Schliessmedium entity and two DTOs as part of the shared
 * MappingProfiles configuration. The forward maps build dotted firmware and hardware version
 * strings from three separate numeric parts each, and the second DTO also takes fields from the
 * entity's Person. The reverse maps do not split those strings back, so they skip the version
 * parts and chosen Person fields.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.Mappings;

public partial class MappingProfiles : Profile
{
    /// <summary>
    /// These maps are registered only when this method runs during the profile's configuration.
    /// </summary>
    private void LockingMedia()
    {
        // Each version string is built only when all three parts are non-null, for example Major
        // 1, Minor 4, Patch 2 gives "1.4.2". If Patch is null the result is an empty string rather
        // than "1.4.". After ReverseMap, the seven Person paths and six version-part members are
        // ignored, so mapping a DTO back never writes person data or version parts onto the
        // entity.
        CreateMap<Schliessmedium, SchliessmediumGetDTO>()
            .ForMember(
                dest => dest.Firmwareversion,
                opt => opt.MapFrom(src =>
                     (src.FirmwareversionMajor != null && src.FirmwareversionMinor != null && src.FirmwareversionPatch != null
                     ? src.FirmwareversionMajor + "." + src.FirmwareversionMinor + "." + src.FirmwareversionPatch : string.Empty)))
            .ForMember(
                dest => dest.Hardwareversion,
                opt => opt.MapFrom(tt =>
                     (tt.HardwareversionSystemId != null && tt.HardwareversionTypId != null && tt.HardwareversionIteration != null
                     ? tt.HardwareversionSystemId + "." + tt.HardwareversionTypId + "." + tt.HardwareversionIteration : string.Empty)))
            .ReverseMap()
            .ForPath(dest => dest.Person.Anrede, opt => opt.Ignore())
            .ForPath(dest => dest.Person.Vorname, opt => opt.Ignore())
            .ForPath(dest => dest.Person.Nachname, opt => opt.Ignore())
            .ForPath(dest => dest.Person.Personalnummer, opt => opt.Ignore())
            .ForPath(dest => dest.Person.AbteilungId, opt => opt.Ignore())
            .ForPath(dest => dest.Person.StandortId, opt => opt.Ignore())
            .ForPath(dest => dest.Person.FirmaId, opt => opt.Ignore())
            .ForMember(dest => dest.FirmwareversionMajor, opt => opt.Ignore())
            .ForMember(dest => dest.FirmwareversionMinor, opt => opt.Ignore())
            .ForMember(dest => dest.FirmwareversionPatch, opt => opt.Ignore())
            .ForMember(dest => dest.HardwareversionSystemId, opt => opt.Ignore())
            .ForMember(dest => dest.HardwareversionTypId, opt => opt.Ignore())
            .ForMember(dest => dest.HardwareversionIteration, opt => opt.Ignore())
        ;

        // Person fields are copied up to top-level DTO members, and TransaktionsStatus is left
        // unset. The version strings use the same all-or-empty rule as the map above. The reverse
        // side ignores only the three name paths, unlike the seven Person paths ignored in the
        // first map.
        CreateMap<Schliessmedium, IdentmediumMitVnBefehlsStatusDTO>()
            .ForMember(dest => dest.Anrede, opt => opt.MapFrom(s => s.Person.Anrede))
            .ForMember(dest => dest.Vorname, opt => opt.MapFrom(s => s.Person.Vorname))
            .ForMember(dest => dest.Nachname, opt => opt.MapFrom(s => s.Person.Nachname))
            .ForMember(dest => dest.Personalnummer, opt => opt.MapFrom(s => s.Person.Personalnummer))
            .ForMember(dest => dest.AbteilungId, opt => opt.MapFrom(s => s.Person.AbteilungId))
            .ForMember(dest => dest.StandortId, opt => opt.MapFrom(s => s.Person.StandortId))
            .ForMember(dest => dest.FirmaId, opt => opt.MapFrom(s => s.Person.FirmaId))
            .ForMember(dest => dest.TransaktionsStatus, opt => opt.Ignore())
            .ForMember(
                dest => dest.Firmwareversion,
                opt => opt.MapFrom(tt =>
                     (tt.FirmwareversionMajor != null && tt.FirmwareversionMinor != null && tt.FirmwareversionPatch != null
                     ? tt.FirmwareversionMajor + "." + tt.FirmwareversionMinor + "." + tt.FirmwareversionPatch : string.Empty)))
            .ForMember(
                dest => dest.Hardwareversion,
                opt => opt.MapFrom(tt =>
                     (tt.HardwareversionSystemId != null && tt.HardwareversionTypId != null && tt.HardwareversionIteration != null
                     ? tt.HardwareversionSystemId + "." + tt.HardwareversionTypId + "." + tt.HardwareversionIteration : string.Empty)))
            .ReverseMap()
            .ForPath(dest => dest.Person.Anrede, opt => opt.Ignore())
            .ForPath(dest => dest.Person.Vorname, opt => opt.Ignore())
            .ForPath(dest => dest.Person.Nachname, opt => opt.Ignore())
        ;
    }
}
