/*
 * Registers the AutoMapper type maps that convert database entities to API DTOs and back, plus a
 * few DTO-to-DTO conversions. Most pairs use ReverseMap, and the ForMember calls after it
 * configure the DTO-to-entity direction, mostly ignoring Id so an incoming DTO never changes the
 * key of the entity it is mapped onto. Connection entities hold a password or client secret.
 * Outgoing maps replace a stored secret with an empty string or null, and incoming maps copy it
 * only when the request supplies a non-null value. Network configurations of three kinds all map
 * to the same programmer connection DTO as TCP/IP connections.
 */
using AutoMapper;
using blueControl.Models;
using blueControlAPI.Controller.Dto;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Admin;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using Serilog;

namespace blueControlAPI.Datamodell.Mappings
{
    /// <summary>
    /// AutoMapper profile; the maps exist only once this profile is added to a mapper
    /// configuration.
    /// </summary>
    public class MappingProfiles : Profile
    {
        /// <summary>
        /// All maps are declared in the constructor, which AutoMapper runs when it builds the
        /// configuration from this profile.
        /// </summary>
        public MappingProfiles()
        {
            var repoLogger = SerilogMappings.GetMapperLogger();

            CreateMap<Raum, RaumDTO>().ReverseMap();

            CreateMap<GruppenzuordnungOE, GruppenzuordnungKurzDTO>().ReverseMap();

            CreateMap<Schliessung, SchliessungDTO>().ReverseMap();

            // Forward copies everything by name; the reverse direction (OeDTO to Oe) ignores Id,
            // keeping the target entity's key.
            CreateMap<Oe, OeDTO>().ReverseMap()
                .ForMember(d => d.Id,
                    opt => opt.Ignore());

            // One-way map to the full person DTO, with three members derived from the Identmedien
            // collection.
            CreateMap<Person, PersonDTO>()
                 .ForMember(d => d.Id,
                     opt => opt.MapFrom(s => s.Id))
                .ForMember(pd => pd.HatIdentmedien, opt => opt.MapFrom(s => s.Identmedien == null ? (bool?)null : s.Identmedien.Count > 0))
                .ForMember(pd => pd.IdentmedienText, opt => opt.MapFrom(s => s.Identmedien == null ? null : string.Join(",",
                    s.Identmedien.OrderBy(a => a.Bauform).Select(im => (int)im.Bauform))))
                .ForMember(pd => pd.Zusatzkennungen, opt => opt.MapFrom(s => s.Identmedien == null ? null : string.Join(" ",
                        s.Identmedien.OrderBy(a => a.Zusatzkennung).Select(im => im.Zusatzkennung))))
                .ForMember(pd => pd.Identmedien, opt =>
                {
                    opt.MapFrom(s => s.Identmedien);
                    // With ProjectTo queries the media list is only selected when the caller
                    // explicitly asks to expand it.
                    opt.ExplicitExpansion(true);
                });

            // Light DTO maps both ways; the reverse direction leaves Id untouched.
            CreateMap<Person, PersonLightDTO>().ReverseMap()
                .ForMember(d => d.Id,
                    opt => opt.Ignore());
            
            // Uses the same null/empty/non-empty rule for HatIdentmedien as the full person DTO;
            // reversing ignores Id.
            CreateMap<Person, PersonOeDTO>()
                .ForMember(pd => pd.HatIdentmedien, opt => opt.MapFrom(s => s.Identmedien == null ? (bool?)null : s.Identmedien.Count > 0))
                .ReverseMap()
                .ForMember(d => d.Id, opt => opt.Ignore());

            // One-way only; no map from RoleDTO back to Role is declared here.
            CreateMap<Role, RoleDTO>()
                .ForMember(d => d.Id,
                    opt => opt.MapFrom(s => s.Id));


            // One-way only, with no reverse map.
            CreateMap<SperrzeitenFilter, SperrzeitenFilterDTO>();
            CreateMap<SperrzeitenStoringConfig, SperrzeitenStoringConfigDTO>().ReverseMap()
                .ForMember(d => d.Id, opt => opt.Ignore());

            // Reverse direction ignores both Id and StatusAktualisiert, so mapping a DTO onto an
            // existing entity keeps its key and status timestamp.
            CreateMap<LbsVerbindung, LbsVerbindungDTO>().ReverseMap()
                .ForMember(d => d.Id,
                    opt => opt.Ignore())
                .ForMember(d => d.StatusAktualisiert,
                    opt => opt.Ignore());
            
            // One-way; the four license members are ignored, so this map leaves them at their
            // defaults.
            CreateMap<Lizenz, LizenzDTO>()
                .ForMember(d => d.Lizenzcode,
                    opt => opt.Ignore())
                .ForMember(d => d.Gueltig,
                    opt => opt.Ignore())
                .ForMember(d => d.GueltigBis,
                    opt => opt.Ignore())
                .ForMember(d => d.Lizenzkeys,
                    opt => opt.Ignore());
            

            CreateMap<Bereich, BereichDTO>().ReverseMap()
                .ForMember(d => d.Id,
                    opt => opt.Ignore());

            CreateMap<Bereich, BereichMinimalDTO>().ReverseMap()
                .ForMember(d => d.Id,
                    opt => opt.Ignore());

            CreateMap<Bereich, BereichMitOeDTO>().ReverseMap()
                .ForMember(d => d.Id,
                    opt => opt.Ignore());
            
            CreateMap<OeMitBereichen, OeMitBereichenDTO>().ReverseMap()
                .ForMember(d => d.Id,
                    opt => opt.Ignore())
                .ForMember(d => d.OeVollstaendigerName,
                    opt => opt.Ignore());
            
            CreateMap<Techniker, TechnikerDTO>().ReverseMap()
                .ForMember(d => d.Id,
                    opt => opt.Ignore());

            CreateMap<Techniker, TechnikerLightDTO>().ReverseMap()
                .ForMember(d => d.Id,
                    opt => opt.Ignore());
            
            // Here the reverse direction ignores PersonalId instead of Id.
            CreateMap<Plantechnik, PlantechnikDTO>().ReverseMap()
                .ForMember(d => d.PersonalId,
                    opt => opt.Ignore());

            CreateMap<LbsGeraet, LbsGeraetDTO>().ReverseMap()
                .ForMember(d => d.Id,
                    opt => opt.Ignore());

            // Both directions copy every member by name, Id included.
            CreateMap<NetzwerkKonfiguration, NetzwerkKonfigurationDTO>().ReverseMap();

            // Converts the generic network DTO to the Wi-Fi variant; the auto-connect and proxy
            // members are ignored and keep the target's defaults.
            CreateMap<NetzwerkKonfigurationDTO, WifiNetzwerkKonfigurationDTO>()
                .ForMember(d => d.AutoConnect,
                    opt => opt.Ignore())
                .ForMember(d => d.ProxyVerwenden,
                    opt => opt.Ignore())
                .ForMember(d => d.ProxyAdresse,
                    opt => opt.Ignore())
                .ForMember(d => d.ProxyAuthentifizierung,
                    opt => opt.Ignore())
                .ForMember(d => d.ProxyVerwendungsart,
                    opt => opt.Ignore());

            // Mapping onto an entity leaves AutoConnect and the proxy members unchanged.
            CreateMap<NetzwerkKonfigurationDTO, NetzwerkKonfiguration>()
                .ForMember(d => d.AutoConnect,
                    opt => opt.Ignore())
                .ForMember(d => d.ProxyVerwenden,
                    opt => opt.Ignore())
                .ForMember(d => d.ProxyAdresse,
                    opt => opt.Ignore())
                .ForMember(d => d.ProxyAuthentifizierung,
                    opt => opt.Ignore())
                .ForMember(d => d.ProxyVerwendungsart,
                    opt => opt.Ignore());

            // The three network configuration DTOs all fill PortMsi from TcpPort and set
            // ConnectionType to TcpIp regardless of source values.
            CreateMap<NetzwerkKonfigurationDTO, ProgrammiergeraetConnectionDTO>()
                .ForMember(d => d.PortMsi, opt => opt.MapFrom(s => s.TcpPort))
                .ForMember(d => d.ConnectionType,
                    opt => opt.MapFrom(_ => ProgrammiergeraetConnectionDTO.ProgrammiergeraetConnectionType.TcpIp));

            CreateMap<WifiNetzwerkKonfigurationDTO, ProgrammiergeraetConnectionDTO>()
                .ForMember(d => d.PortMsi, opt => opt.MapFrom(s => s.TcpPort))
                .ForMember(d => d.ConnectionType,
                    opt => opt.MapFrom(_ => ProgrammiergeraetConnectionDTO.ProgrammiergeraetConnectionType.TcpIp));

            CreateMap<EthernetKonfigurationDTO, ProgrammiergeraetConnectionDTO>()
                .ForMember(d => d.PortMsi, opt => opt.MapFrom(s => s.TcpPort))
                .ForMember(d => d.ConnectionType,
                    opt => opt.MapFrom(_ => ProgrammiergeraetConnectionDTO.ProgrammiergeraetConnectionType.TcpIp));

            // Inbound import connections become Entra ID entities without touching Id. The reverse
            // map exposes Password as null when no client secret is stored and as "" when one is,
            // so the secret never leaves the server.
            CreateMap<PersonenImportVerbindungDTO, EntraIdVerbindung>()
                .ForMember(d => d.Id, opt => opt.Ignore())
                .ReverseMap()
                .ForMember(d => d.Password, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.ClientSecret) ? (string?)null : ""))
                .ForMember(d => d.Id,
                    opt => opt.Ignore());;

            // Sets VerbindungsTyp to EntraId, since the entity type itself decides the connection
            // kind.
            CreateMap<EntraIdVerbindung, PersonenImportVerbindungDTO>()
                .ForMember(d => d.VerbindungsTyp,
                    opt => opt.MapFrom(s => PersonenImportVerbindungDTO.VerbindungsTyp.EntraId));

            // ClientSecret is copied only when the request's value is non-null. Null keeps the
            // stored secret; an empty string replaces it.
            CreateMap<EntraIdVerbindungBasicDTO, EntraIdVerbindung>()
                .ForMember(d => d.ClientSecret, opt => 
                opt.Condition(s => s.ClientSecret != null))
                .ForMember(d => d.Id, opt => opt.Ignore()); ;

            // Masks the stored secret: "abc" becomes "" and null or "" becomes null, so a client
            // can see whether a secret exists without reading it.
            CreateMap<EntraIdVerbindung, EntraIdVerbindungBasicDTO>()  
                .ForMember(d => d.VerbindungsTyp,
                    opt => opt.MapFrom(s => PersonenImportVerbindungDTO.VerbindungsTyp.EntraId))
                .ForMember(d => d.ClientSecret, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.ClientSecret) ? (string?)null : ""));

            // Uses the same secret masking and fixed EntraId type as the basic DTO.
            CreateMap<EntraIdVerbindung, EntraIdVerbindungDTO>()
                .ForMember(d => d.VerbindungsTyp,
                    opt => opt.MapFrom(s => PersonenImportVerbindungDTO.VerbindungsTyp.EntraId))
                .ForMember(d => d.ClientSecret, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.ClientSecret) ? (string?)null : ""));

            // Same rule as the basic DTO: a null ClientSecret in the request keeps the stored
            // value.
            CreateMap<EntraIdVerbindungDTO, EntraIdVerbindung>()
                .ForMember(d => d.ClientSecret, opt =>
                    opt.Condition(s => s.ClientSecret != null))
                .ForMember(d => d.Id, opt => opt.Ignore()); ;

            // LDAP counterpart of the Entra ID maps. Inbound, Password is copied only when
            // non-null and Id is ignored. Outbound, a stored password appears as "" and a missing
            // one as null.
            CreateMap<PersonenImportVerbindungDTO, LdapVerbindung>()
                .ForMember(d => d.Id, opt => opt.Ignore())
                .ForMember(d => d.Password, opt => opt.Condition(s => s.Password != null))
                .ReverseMap().ForMember(d => d.Id,
                opt => opt.Ignore())
                .ForMember(d => d.Password, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.Password) ? (string?)null : ""));

            // Sets VerbindungsTyp to Ldap and masks Password the same way.
            CreateMap<LdapVerbindung, PersonenImportVerbindungDTO>()
                .ForMember(d => d.VerbindungsTyp,
                    opt => opt.MapFrom(s => PersonenImportVerbindungDTO.VerbindungsTyp.Ldap))
                .ForMember(d => d.Password, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.Password) ? (string?)null : ""));
            
            // Null password in the request keeps the stored one; Id is never overwritten.
            CreateMap<LdapVerbindungBasicDTO, LdapVerbindung>().ForMember(d =>
                    d.Password, opt =>
                    opt.Condition(s => s.Password != null)).ForMember(d => d.Id,
                    opt => opt.Ignore()); ;

            // Outbound basic DTO with fixed Ldap type and masked password.
            CreateMap<LdapVerbindung, LdapVerbindungBasicDTO>()
                .ForMember(d => d.VerbindungsTyp,
                    opt => opt.MapFrom(s => PersonenImportVerbindungDTO.VerbindungsTyp.Ldap))
                .ForMember(d => d.Password, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.Password) ? (string?)null : ""));

            // Full LDAP DTO with the same type and password masking.
            CreateMap<LdapVerbindung, LdapVerbindungDTO>()
                .ForMember(d => d.VerbindungsTyp, opt => opt.MapFrom(s => PersonenImportVerbindungDTO.VerbindungsTyp.Ldap))
                .ForMember(d => d.Password, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.Password) ? (string?)null : ""));

            // Password is conditional as in the other inbound LDAP maps, and Host is mapped
            // explicitly from Host.
            CreateMap<LdapVerbindungDTO, LdapVerbindung>()
                .ForMember(d => d.Password, opt => opt.Condition(s => s.Password != null))
                .ForMember(d => d.Host, opt => opt.MapFrom(s => s.Host))
                .ForMember(d => d.Id, opt => opt.Ignore()); ;

            // As with LbsVerbindung, mapping back ignores Id and StatusAktualisiert.
            CreateMap<McsVerbindung, McsVerbindungDTO>().ReverseMap()
                .ForMember(d => d.Id,
                    opt => opt.Ignore())
                .ForMember(d => d.StatusAktualisiert,
                    opt => opt.Ignore());

            // DTO-to-DTO in both directions by matching member names.
            CreateMap<McsVerbindungErstellenDTO, McsVerbindungDTO>().ReverseMap();
            
            CreateMap<ProgrammiergeraetVerbindung, ProgrammiergeraetVerbindungDTO>().ReverseMap()
                .ForMember(d => d.Id,
                    opt => opt.Ignore());
     

            // Reverse direction ignores Id.
            CreateMap<Schliessplan, SchliessplanDTO>().ReverseMap()
                .ForMember(d => d.Id,
                    opt => opt.Ignore());

            // Reverse direction ignores Id; RaumIndex gets explicit MapFrom rules on the reverse
            // map.
            CreateMap<Schliessanlage, SchliessanlageDTO>().ReverseMap()
                .ForMember(d => d.Id,
                    opt => opt.Ignore())
                .ForMember(d => d.RaumIndex,
                    opt => opt.MapFrom(s => s.RaumIndex.ToString()))
                .ForMember(d => d.RaumIndex,
                    opt => opt.MapFrom(s => s.RaumIndex));

            // Same configuration as the full Schliessanlage map, for the minimal DTO.
            CreateMap<Schliessanlage, SchliessanlageDTOMinimal>().ReverseMap()
                .ForMember(d => d.Id,
                    opt => opt.Ignore())
                .ForMember(d => d.RaumIndex,
                    opt => opt.MapFrom(s => s.RaumIndex.ToString()))
                .ForMember(d => d.RaumIndex,
                    opt => opt.MapFrom(s => s.RaumIndex));

            // Same configuration again, for the DTO that also carries locking plans.
            CreateMap<Schliessanlage, SchliessanlageMitSchliessplaeneDTO>().ReverseMap()
                .ForMember(d => d.Id,
                    opt => opt.Ignore())
                .ForMember(d => d.RaumIndex,
                    opt => opt.MapFrom(s => s.RaumIndex.ToString()))
                .ForMember(d => d.RaumIndex,
                    opt => opt.MapFrom(s => s.RaumIndex));

            // Widens the plain DTO into the variant with plans by matching member names.
            CreateMap<SchliessanlageDTO, SchliessanlageMitSchliessplaeneDTO>();


            // One-way; Id, UserId, Titel, Auftraege and Schliessanlagen are ignored and keep the
            // DTO's defaults.
            CreateMap<Notiz, NotizDTO>()
                .ForMember(d => d.Id,
                    opt => opt.Ignore())
                .ForMember(d => d.UserId,
                    opt => opt.Ignore())
                .ForMember(d => d.Titel, opt => opt.Ignore())
                .ForMember(d => d.Auftraege,
                    opt => opt.Ignore())
                .ForMember(d => d.Schliessanlagen,
                    opt => opt.Ignore());

            // Reverse direction ignores Id, Status and the three date members, so mapping a DTO
            // onto an existing maintenance plan keeps these values.
            CreateMap<Wartungsplan, WartungsplanDTO>().ReverseMap()
                .ForMember(d => d.Erstellung,
                    opt => opt.Ignore())
                .ForMember(d => d.Ausfuehrungsdatum,
                    opt => opt.Ignore())
                .ForMember(d => d.Speicherdatum,
                    opt => opt.Ignore())
                .ForMember(d => d.Status,
                    opt => opt.Ignore())
                .ForMember(d => d.Id,
                    opt => opt.Ignore());
        }
    }
}
