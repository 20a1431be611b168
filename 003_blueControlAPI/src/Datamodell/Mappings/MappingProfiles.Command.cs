/*
 * Registers the AutoMapper maps for global and local commands, their selected credentials and
 * responses, their change-status DTO variants, and hotel workplaces and areas. The two private
 * methods register these maps only when they are called.
 */
using System.Linq;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.Mappings
{
    public partial class MappingProfiles : Profile
    {
        private void VnCommand()
        {
            // Typ comes from IsViral: true gives Viral and false gives Global, so global commands
            // share one DTO shape with local ones.
            CreateMap<VnBefehlGlobal, VnBefehlDTO>().ForMember(d => d.Typ, o => o.MapFrom(s => s.IsViral ? VnBefehlDTO.BefehlsTyp.Viral : VnBefehlDTO.BefehlsTyp.Global));
            // A credential counts as booked up once it has a booking time; a response counts as
            // successful when its result is Success.
            CreateMap<VnBefehlGlobal, VnBefehlGlobalDTO>().ForMember(d => d.Typ, o => o.MapFrom(s => s.IsViral ? VnBefehlDTO.BefehlsTyp.Viral : VnBefehlDTO.BefehlsTyp.Global))
                .ForMember(d => d.IdentmedienAusgewaehltCount, o => o.MapFrom(s => s.Identmedien.Count()))
                .ForMember(d => d.IdentmedienAufgebuchtCount, MapGlobalAnzahlGebucht)
                .ForMember(d => d.SuccessResponsesCount, MapGlobalAnzahlErfolgreich)
                .ReverseMapDTO();
            // ExecutionTime and ProgrammierteTuerkomponenten stay at their default values after
            // this map.
            CreateMap<VnBefehlGlobalIdentmedium, VnBefehlGlobalIdentmediumDTO>()
                .ForMember(d => d.ExecutionTime, o => o.Ignore())
                .ForMember(d => d.ProgrammierteTuerkomponenten, o => o.Ignore())
                .ReverseMapDTO();
            CreateMap<VnBefehlGlobalResponse, VnBefehlGlobalResponseDTO>().ReverseMapDTO();

            // A local command always gets Typ Local, whatever its source values are.
            CreateMap<VnBefehlLocal, VnBefehlDTO>()
                .ForMember(d => d.Typ, o => o.MapFrom(_ => VnBefehlDTO.BefehlsTyp.Local));
            // The selected count includes every linked credential, booked or not. For example,
            // three linked credentials with one booked give counts of 3 and 1. Unlike the global
            // map, this one sets no success count.
            CreateMap<VnBefehlLocal, VnBefehlLocalDTO>()
                .ForMember(d => d.Typ, o => o.MapFrom(_ => VnBefehlDTO.BefehlsTyp.Local))
                .ForMember(d => d.IdentmedienAusgewaehltCount, o => o.MapFrom(s => s.Identmedien.Count()))
                .ForMember(d => d.IdentmedienAufgebuchtCount, MapLocalAnzahlGebucht)
                .ReverseMapDTO();
            CreateMap<VnBefehlLocalIdentmedium, VnBefehlLocalIdentmediumDTO>()
                .ReverseMapDTO();

            // AenderungsStatus stays at its default after copying a DTO into its change-status
            // variant, in each of these three maps.
            CreateMap<VnBefehlDTO, VnBefehlMitAenderungStatusDTO>()
                .ForMember(d => d.AenderungsStatus, o => o.Ignore());
            CreateMap<VnBefehlGlobalDTO, VnBefehlGlobalMitAenderungStatusDTO>()
                .ForMember(d => d.AenderungsStatus, o => o.Ignore());
            CreateMap<VnBefehlLocalDTO, VnBefehlLocalMitAenderungStatusDTO>()
                .ForMember(d => d.AenderungsStatus, o => o.Ignore());
        }

        private void Hotel()
        {
            // Each hotel entity has separate Set and Get DTO maps.
            CreateMap<HotelArbeitsplatz, HotelArbeitsplatzSetDTO>().ReverseMapDTO();
            CreateMap<HotelArbeitsplatz, HotelArbeitsplatzGetDTO>().ReverseMapDTO();
            CreateMap<HotelBereich, HotelBereichSetDTO>().ReverseMapDTO();
            CreateMap<HotelBereich, HotelBereichGetDTO>().ReverseMapDTO();
        }
    }
}
