using System.Linq;
using System.Security.Cryptography;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.Mappings
{
    public partial class MappingProfiles :Profile
    {
        /// <summary>
        /// FehlerVerarbeitung and InputId exist only on the DTOs, so every map ignores them;
        /// without that, configuration validation reports them as unmapped.
        /// </summary>
        private void Permissions()
        {
            // TuerkomponenteId is read through Aktor, so Aktor must be loaded when mapping to the
            // DTO. The ForPath ignore after ReverseMap keeps a DTO from writing into the linked
            // actuator.
            CreateMap<AktorZuBerechtigungsgruppenbaustein, AktorZuBerechtigungsgruppenbausteinDTO>()
                .ForMember(dto => dto.TuerkomponenteId, options => options.MapFrom(e => e.Aktor.TuerkomponenteId))//when mapping AktorZuBerechtigungsgruppenbaustein, take TuerkomponenteId from Aktor since it is not a property of AktorZuBerechtigungsgruppenbaustein
                .ForMember(d => d.FehlerVerarbeitung, o => o.Ignore())
                .ForMember(d => d.InputId, o => o.Ignore())
                .ReverseMap()
                .ForPath(e => e.Aktor.TuerkomponenteId, options => options.Ignore());//On back mapping (from Dto to entity), we don't want to modify the corresponding TuerkomponenteId in Aktor

            CreateMap<AktorZuBerechtigungsgruppe, AktorZuBerechtigungsgruppeDTO>()
                .ForMember(dto => dto.TuerkomponenteId, options => options.MapFrom(e => e.Aktor.TuerkomponenteId))//when mapping AktorZuBerechtigungsgruppe, take TuerkomponenteId from Aktor since it is not a property of AktorZuBerechtigungsgruppe
                .ForMember(d => d.FehlerVerarbeitung, o => o.Ignore())
                .ForMember(d => d.InputId, o => o.Ignore())
                .ReverseMap()
                .ForPath(e => e.Aktor.TuerkomponenteId, options => options.Ignore());//On back mapping (from Dto to entity), we don't want to modify the corresponding TuerkomponenteId in Aktor

            CreateMap<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>()
                .ForMember(d => d.FehlerVerarbeitung, o => o.Ignore())
                .ForMember(d => d.InputId, o => o.Ignore())
                .ReverseMap();

            CreateMap<Gruppenschliessung, GruppenschliessungDTO>()
                .ForMember(d => d.FehlerVerarbeitung, o => o.Ignore())
                .ForMember(d => d.InputId, o => o.Ignore())
                .ReverseMap();

            CreateMap<Einzelschliessung, EinzelschliessungDTO>()
                .ForMember(dto => dto.TuerkomponenteId, options => options.MapFrom(e => e.Aktor.TuerkomponenteId))//when mapping from entity, take TuerkomponenteId from aktor since it is not a property of berechtigung
                .ForMember(d => d.FehlerVerarbeitung, o => o.Ignore())
                .ForMember(d => d.InputId, o => o.Ignore())
                .ReverseMap() //on back mapping, leave TuerkomponenteId in Aktor untouched
                .ForPath(e => e.Aktor.TuerkomponenteId, options => options.Ignore());

            // IncludeAllDerived makes these ignores apply to every mapped subtype of Berechtigung,
            // so derived maps such as Einzelschliessung and Gruppenschliessung inherit them.
            CreateMap<Berechtigung, BerechtigungDTO>()
                .ForMember(d => d.FehlerVerarbeitung, o => o.Ignore())
                .ForMember(d => d.InputId, o => o.Ignore())
               .IncludeAllDerived().ReverseMap();

            // Flags are derived from mapping counts: a group with 0 LDAP mappings and 2 Entra ID
            // mappings gets IsLdapMappingTarget false and IsEntraIdMappingTarget true. Both
            // collections must be loaded, or the count reads as empty.
            CreateMap<Berechtigungsgruppe, BerechtigungsgruppeDTO>()
                .ForMember(dto => dto.IsLdapMappingTarget, o => o.MapFrom(e => e.LdapGroupMappings.Count != 0))
                .ForMember(dto => dto.IsEntraIdMappingTarget, o => o.MapFrom(e => e.EntraIdGroupMappings.Count != 0))
                .ForMember(d => d.IsAssigned, o => o.Ignore())
                .ForMember(d => d.AssignedComponentTypes, o => o.Ignore()).ReverseMap();

            // IsAssigned and AssignedComponentTypes have no source on the entity and are left for
            // callers to fill after mapping.
            CreateMap<Berechtigungsgruppenbaustein, BerechtigungsgruppenbausteinDTO>()
                .ForMember(d => d.IsAssigned, o => o.Ignore())
                .ForMember(d => d.AssignedComponentTypes, o => o.Ignore()).ReverseMap();
        }
    }
}
