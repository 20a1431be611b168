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
            // Global and viral commands share one entity; IsViral alone decides which type the DTO
            // reports, so a viral command is never reported as Global.
            CreateMap<VnBefehlGlobal, VnBefehlDTO>().ForMember(d => d.Typ, o => o.MapFrom(s => s.IsViral ? VnBefehlDTO.BefehlsTyp.Viral : VnBefehlDTO.BefehlsTyp.Global));
            // A credential counts as written when it has no door components or none of them is
            // still Open; one Open component keeps it out. Example: 3 selected, one with an Open
            // component, gives 3 selected and 2 written.
            CreateMap<VnBefehlGlobal, VnBefehlGlobalDTO>().ForMember(d => d.Typ, o => o.MapFrom(s => s.IsViral ? VnBefehlDTO.BefehlsTyp.Viral : VnBefehlDTO.BefehlsTyp.Global))
                .ForMember(d => d.IdentmedienAusgewaehltCount, o => o.MapFrom(s => s.Identmedien.Count()))
                .ForMember(d => d.IdentmedienAufgebuchtCount, o => o.MapFrom(s => s.Identmedien.Where(i => (i.TurKomponenten == null) || !i.TurKomponenten.Any(b => b.Status == BefehlStatus.Open)).Count()))
                .ForMember(d => d.SuccessResponsesCount, o => o.MapFrom(s => s.Responses.Count(r => r.RawText == "<response>OK</response>")))
                .ReverseMapDTO();
            // ExecutionTime and ProgrammierteTuerkomponenten get no value from this map and must
            // be filled elsewhere.
            CreateMap<VnBefehlGlobalIdentmedium, VnBefehlGlobalIdentmediumDTO>()
                .ForMember(d => d.ExecutionTime, o => o.Ignore())
                .ForMember(d => d.ProgrammierteTuerkomponenten, o => o.Ignore())
                .ReverseMapDTO();
            CreateMap<VnBefehlGlobalResponse, VnBefehlGlobalResponseDTO>().ReverseMapDTO();

            CreateMap<VnBefehlLocal, VnBefehlDTO>()
                .ForMember(d => d.Typ, o => o.MapFrom(_ => VnBefehlDTO.BefehlsTyp.Local));
            CreateMap<VnBefehlLocal, VnBefehlLocalDTO>()
                .ForMember(d => d.Typ, o => o.MapFrom(_ => VnBefehlDTO.BefehlsTyp.Local))
                .ForMember(d => d.IdentmedienAusgewaehltCount, o => o.MapFrom(s => s.Identmedien.Count()))
                .ForMember(d => d.IdentmedienAufgebuchtCount, o => o.MapFrom(s => s.Identmedien.Where(i => (i.TurKomponenten == null) || !i.TurKomponenten.Any(b => b.Status == BefehlStatus.Open)).Count()))
                .ReverseMapDTO();
            CreateMap<VnBefehlLocalIdentmedium, VnBefehlLocalIdentmediumDTO>()
                .ReverseMapDTO();

            // AenderungsStatus is not filled by these maps; the caller sets it after mapping.
            CreateMap<VnBefehlDTO, VnBefehlMitAenderungStatusDTO>()
                .ForMember(d => d.AenderungsStatus, o => o.Ignore());
            CreateMap<VnBefehlGlobalDTO, VnBefehlGlobalMitAenderungStatusDTO>()
                .ForMember(d => d.AenderungsStatus, o => o.Ignore());
            CreateMap<VnBefehlLocalDTO, VnBefehlLocalMitAenderungStatusDTO>()
                .ForMember(d => d.AenderungsStatus, o => o.Ignore());
        }

        private void Hotel()
        {
            CreateMap<HotelArbeitsplatz, HotelArbeitsplatzSetDTO>().ReverseMapDTO();
            CreateMap<HotelArbeitsplatz, HotelArbeitsplatzGetDTO>().ReverseMapDTO();
            CreateMap<HotelBereich, HotelBereichSetDTO>().ReverseMapDTO();
            CreateMap<HotelBereich, HotelBereichGetDTO>().ReverseMapDTO();
        }
    }
}
