/*
 * Registers AutoMapper type maps between database entities and their DTOs, grouped into private
 * methods by domain area. Each method only adds maps to this Profile, so it has to run while the
 * profile is being configured, before AutoMapper builds its configuration. Most maps are two-way
 * through ReverseMap or ReverseMapDTO.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.Mappings
{
    public partial class MappingProfiles : Profile
    {
        private void Alarm()
        {
            // AlarmTyp and AlarmQuittierung are flattened from the related Alarmeinstellung, so
            // that navigation must be loaded or the values come out empty. DetailInfo is ignored,
            // so the mapper leaves it unset.
            CreateMap<Alarm, AlarmDTO>()
                .ForMember(d => d.AlarmTyp, o => o.MapFrom(s => s.Alarmeinstellung.Alarmtyp))
                .ForMember(d => d.AlarmQuittierung, o => o.MapFrom(s => s.Alarmeinstellung.Quittierung))
                .ForMember(d => d.DetailInfo, o => o.Ignore())
                .ReverseMap();

            // AlarmEmailEmpfaenger is ignored, so configuration validation accepts it unmapped and
            // the mapper never fills it.
            CreateMap<AlarmEinstellung, AlarmEinstellungDTO>()
                .ForMember(d => d.AlarmEmailEmpfaenger, o => o.Ignore())
                .ReverseMap();

            CreateMap<AlarmEinstellungBenutzer, AlarmEinstellungBenutzerDTO>()
                .ReverseMap();

            CreateMap<AlarmEmailWeiterleitung, AlarmEmailWeiterleitungDTO>().ReverseMap();
        }

        private void Mandant()
        {
            CreateMap<Mandant, MandantDTO>().ReverseMapDTO();
            CreateMap<MandantStandort, MandantStandortDTO>().ReverseMapDTO();

            // Filter maps are registered per closed generic type, so each field-id enum needs its
            // own predicate and group pair.
            CreateMap<FilterPredicate<PersonDTO.MandantenFilterFeldId>, FilterPredicateDTO<PersonDTO.MandantenFilterFeldId>>().ReverseMap();
            CreateMap<FilterGroup<PersonDTO.MandantenFilterFeldId>, FilterGroupDTO<PersonDTO.MandantenFilterFeldId>>().ReverseMap();

            CreateMap<FilterPredicate<TuerDTO.MandantenFilterFeldId>, FilterPredicateDTO<TuerDTO.MandantenFilterFeldId>>().ReverseMap();
            CreateMap<FilterGroup<TuerDTO.MandantenFilterFeldId>, FilterGroupDTO<TuerDTO.MandantenFilterFeldId>>().ReverseMap();
        }

        private void OrganizationalStructure()
        {
            // Several lookup entities share WertemengeDTO; on the reverse direction the caller's
            // requested destination type decides which entity is created.
            CreateMap<Abteilung, WertemengeDTO>().ReverseMap();
            CreateMap<Firma, FirmaDTO>().ReverseMap();
            CreateMap<Firmeneinheit, FirmeneinheitDTO>().ReverseMap();
            CreateMap<Kostenstelle, WertemengeDTO>().ReverseMap();
            CreateMap<Verwaltungsstelle, WertemengeDTO>().ReverseMap();
            CreateMap<Schliessgruppe, WertemengeDTO>().ReverseMap();
        }

        private void Location()
        {
            CreateMap<Land, LandDTO>().ReverseMap();
            CreateMap<Region, RegionDTO>().ReverseMap();
            CreateMap<Standort, StandortDTO>().ReverseMap();
        }

        private void MiddlewareAccount()
        {
            CreateMap<MiddlewareZugang, MiddlewareZugangDTO>().ReverseMapDTO();
            // One entity maps to two DTOs, and the destination type the caller asks for chooses
            // between them.
            CreateMap<MiddlewareZugang, MiddlewareZugangWithTokenDTO>().ReverseMapDTO();
        }

        private void PersonValueCollections()
        {
            // The person reserve lookup tables all reuse WertemengeDTO, as the door ones below do.
            CreateMap<PersonReserveBezeichnung, WertemengeDTO>().ReverseMap();
            CreateMap<PersonReserveWm1, WertemengeDTO>().ReverseMap();
            CreateMap<PersonReserveWm2, WertemengeDTO>().ReverseMap();
            CreateMap<PersonReserveWm3, WertemengeDTO>().ReverseMap();
            CreateMap<PersonReserveWm4, WertemengeDTO>().ReverseMap();
            CreateMap<PersonReserveWm5, WertemengeDTO>().ReverseMap();
        }

        private void Door()
        {
            // ZuordnungBauformen turns each component's Bauform into its int value, using
            // Undefiniert when it is null, then sorts and comma-joins them, so Bauforms 3 and 1
            // give "1,3". TuerkomponentenList is filled in projections only when expanded
            // explicitly. PreserveReferences reuses objects that were already mapped within one
            // call. The reverse map ignores Tuerkomponenten, so mapping a DTO onto an entity
            // leaves its component collection alone.
            CreateMap<Tuer, TuerDTO>()
                // Zuordnung stays null when the collection is null, so "not loaded" can be told
                // apart from "no components" (false).
                .ForMember(d => d.Zuordnung, o => o.MapFrom(s => s.Tuerkomponenten == null ? (bool?)null : s.Tuerkomponenten.Count > 0))
                .ForMember(d => d.ZuordnungBauformen, o => o.MapFrom(s => s.Tuerkomponenten == null ? null : string.Join(',', s.Tuerkomponenten.Select(tk => (int)(tk.Bauform ?? TuerkomponenteDTO.Bauformen.Undefiniert)).OrderBy(b => b))))
                .ForMember(d => d.ZuordnungDisableGueltigBis, MapGueltigBisDeaktiviert)
                .ForMember(d => d.TuerkomponentenList, o =>
                {
                    o.MapFrom(s => s.Tuerkomponenten);
                    o.ExplicitExpansion(); //expliziter Include von Tuerkomponenten für Navigation property in mapping
                })
                .PreserveReferences()
                .ReverseMap()
                .ForMember(d => d.Tuerkomponenten, o => o.Ignore());

            // Relies only on members whose names match, with no custom rules.
            CreateMap<Tuer, TuerDisplayDataDTO>()
               .ReverseMap();

            CreateMap<Tuerart, WertemengeDTO>().ReverseMap();
            CreateMap<Tuergruppe, WertemengeDTO>().ReverseMap();
            CreateMap<TuerReserveBezeichnung, WertemengeDTO>().ReverseMap();
            CreateMap<TuerReserveWm1, WertemengeDTO>().ReverseMap();
            CreateMap<TuerReserveWm2, WertemengeDTO>().ReverseMap();
            CreateMap<TuerReserveWm3, WertemengeDTO>().ReverseMap();
            CreateMap<TuerReserveWm4, WertemengeDTO>().ReverseMap();
            CreateMap<TuerReserveWm5, WertemengeDTO>().ReverseMap();
        }
    }
}
