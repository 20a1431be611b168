/*
 * Registers AutoMapper conversions from database entities and input models to the DTOs the API
 * returns. Most maps copy matching property names by convention. The two lock-medium maps flatten
 * the owning Person's fields onto the DTO and join the separate firmware and hardware version
 * parts into dotted strings. The role map builds a one-entry dictionary instead of copying
 * properties.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Command;
using blueControlAPI.Datamodell.DTO.Login;
using blueControlAPI.Datamodell.DTO.Print;
using blueControlAPI.Datamodell.DTO.Sperrliste;
using blueControlAPI.Datamodell.DTO.Superadmin;
using blueControlAPI.Datamodell.DTO.Transaktion;

namespace blueControlAPI.Datamodell.Mappings
{
    public class MappingProfiles : Profile
    {
        /// <summary>
        /// The maps are registered when AutoMapper loads this profile into its configuration, and
        /// the configuration then applies them on each Map call.
        /// </summary>
        public MappingProfiles()
        {
            CreateMap<Person, PersonDto>();

            CreateMap<NutzerRolle, NutzerRollenDTO>()
                .ConvertUsing((rolle, dto, context) =>
                {
                    // Only SuperSichter yields "sichter". SuperTechniker and every other AktivUser
                    // value fall through to "techniker", so the dictionary always holds exactly
                    // one key set to true; for example, SuperSichter gives {"sichter": true}.
                    var key = rolle.AktivUser == AktivUser.SuperSichter ? "sichter" :
                              rolle.AktivUser == AktivUser.SuperTechniker ? "techniker" : "techniker";
                    // A fresh DTO is returned, so any destination object passed to Map is
                    // replaced, not filled.
                    return new NutzerRollenDTO
                    {
                        Dict = new Dictionary<string, bool> { { key, true } }
                    };
                });

            CreateMap<CreatePersonModel, PersonDto>();

            // The Person fields are read through the navigation property, so the DTO carries the
            // owner's name, staff number and organisation ids without a nested object.
            // AusweisGesperrtAmUms is ignored, so it keeps its default value after mapping.
            CreateMap<Schliessmedium, SchliessmediumDTO>()
                .ForMember(d => d.Anrede, o => o.MapFrom(s => s.Person.Anrede))
                .ForMember(d => d.Vorname, o => o.MapFrom(s => s.Person.Vorname))
                .ForMember(d => d.Nachname, o => o.MapFrom(s => s.Person.Nachname))
                .ForMember(d => d.Personalnummer, o => o.MapFrom(s => s.Person.Personalnummer))
                .ForMember(d => d.AbteilungId, o => o.MapFrom(s => s.Person.AbteilungId))
                .ForMember(d => d.StandortId, o => o.MapFrom(s => s.Person.StandortId))
                .ForMember(d => d.FirmaId, o => o.MapFrom(s => s.Person.FirmaId))
                .ForMember(d => d.AusweisGesperrtAmUms, o => o.Ignore())
                .ForMember(d => d.Firmwareversion, o => o.MapFrom(tt => (tt.FirmwareversionMajor != null && tt.FirmwareversionMinor != null && tt.FirmwareversionPatch != null)
                ? tt.FirmwareversionMajor + "." + tt.FirmwareversionMinor + "." + tt.FirmwareversionPatch
                : null))
                .ForMember(d => d.Hardwareversion, o => o.MapFrom(tt => (tt.HardwareversionSystemId != null && tt.HardwareversionTypId != null && tt.HardwareversionIteration != null)
                ? tt.HardwareversionSystemId + "." + tt.HardwareversionTypId + "." + tt.HardwareversionIteration
                : null))
                .ReverseMap()
                .ForPath(d => d.Person.Anrede, o => o.Ignore())
                .ForPath(d => d.Person.Vorname, o => o.Ignore())
                .ForPath(d => d.Person.Nachname, o => o.Ignore())
                .ForPath(d => d.Person.Personalnummer, o => o.Ignore())
                .ForPath(d => d.Person.AbteilungId, o => o.Ignore())
                .ForPath(d => d.Person.StandortId, o => o.Ignore())
                .ForPath(d => d.Person.FirmaId, o => o.Ignore())
                .ForMember(d => d.FirmwareversionMajor, o => o.Ignore())
                .ForMember(d => d.FirmwareversionMinor, o => o.Ignore())
                .ForMember(d => d.FirmwareversionPatch, o => o.Ignore())
                .ForMember(d => d.HardwareversionSystemId, o => o.Ignore())
                .ForMember(d => d.HardwareversionTypId, o => o.Ignore())
                .ForMember(d => d.HardwareversionIteration, o => o.Ignore());
            // Flattening and version joining work the same way as in the map above, but this map
            // has no reverse. Transaction status, the blocked-at fields and the short version
            // fields are ignored, so they stay at their defaults unless something sets them after
            // mapping.
            CreateMap<Schliessmedium, SchliessmediumGetDTO>()
                .ForMember(d => d.Anrede, o => o.MapFrom(s => s.Person.Anrede))
                .ForMember(d => d.Vorname, o => o.MapFrom(s => s.Person.Vorname))
                .ForMember(d => d.Nachname, o => o.MapFrom(s => s.Person.Nachname))
                .ForMember(d => d.Personalnummer, o => o.MapFrom(s => s.Person.Personalnummer))
                .ForMember(d => d.AbteilungId, o => o.MapFrom(s => s.Person.AbteilungId))
                .ForMember(d => d.StandortId, o => o.MapFrom(s => s.Person.StandortId))
                .ForMember(d => d.FirmaId, o => o.MapFrom(s => s.Person.FirmaId))
                .ForMember(d => d.TransaktionsStatus, o => o.Ignore())
                .ForMember(d => d.AusweisGesperrtAmSDS, o => o.Ignore())
                .ForMember(d => d.AusweisGesperrtAmUms, o => o.Ignore())
                .ForMember(d => d.AusweisGesperrtAm, o => o.Ignore())
                .ForMember(d => d.Firmwareversion, o => o.MapFrom(tt => (tt.FirmwareversionMajor != null && tt.FirmwareversionMinor != null && tt.FirmwareversionPatch != null)
                ? tt.FirmwareversionMajor + "." + tt.FirmwareversionMinor + "." + tt.FirmwareversionPatch
                : null))
                .ForMember(d => d.Hardwareversion, o => o.MapFrom(tt => (tt.HardwareversionSystemId != null && tt.HardwareversionTypId != null && tt.HardwareversionIteration != null)
                ? tt.HardwareversionSystemId + "." + tt.HardwareversionTypId + "." + tt.HardwareversionIteration
                : null))
                .ForMember(d => d.FwVerMajor, o => o.Ignore())
                .ForMember(d => d.FwVerMinor, o => o.Ignore())
                .ForMember(d => d.HwVerSysId, o => o.Ignore())
                .ForMember(d => d.HwVerTypId, o => o.Ignore())
                .ForMember(d => d.HwVerIteration, o => o.Ignore());
        }
    }
}
