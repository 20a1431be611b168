/*
 * Registers the AutoMapper maps between database models and DTOs in the profile's constructor. It
 * first runs a series of this partial class's own registration methods, then adds maps for
 * persons, touch terminals, search results, pre-cache counters and programming cards. Several maps
 * use ReverseMap, and the ForMember calls after it apply only to the reverse direction, from DTO
 * back to the entity.
 */
using System.Collections.Generic;

using AutoMapper;

using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using Microsoft.EntityFrameworkCore;

using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.Mappings
{
    public partial class MappingProfiles : Profile
    {
        /// <summary>
        /// AutoMapper runs this constructor when the profile is added to a mapper configuration, so
        /// every map must be registered here or in a method called from here.
        /// </summary>
        public MappingProfiles()
        {
            // Each of these calls is a member of this partial class.
            Alarm();
            Mandant();
            OrganizationalStructure();
            Location();
            MiddlewareAccount();
            PersonValueCollections();
            Door();
            DoorComponent();
            VnCommand();
            Hotel();
            Permissions();
            LockingMedia();
            SystemData();
            UserHolidayLicence();
            DataManagerEntities();

            //Quelle Ziel
            //damit kann ich von Person nach PersonDTO mappen,aber nicht die navigation Properties , um die kümmer ich mich aber mit dem Options - der ist nämlich bidirektional
            CreateMap<Person, PersonDTO>()
                .ReverseMap()
                .ForMember(des => des.Identmedien, opt => opt.Ignore())
                .ForMember(des => des.ErstelltDatenquelle, opt => opt.Ignore())
                .ForMember(des => des.GeaendertDatenquelle, opt => opt.Ignore());
                


            // These Ignore calls come after ReverseMap, so they act only when mapping a DTO into a
            // Person: the two data source members are not written from the DTO, and all other
            // members match by name.
            CreateMap<Person, PersonBasisDTO>()
                .ReverseMap()
                .ForMember(des => des.ErstelltDatenquelle, opt => opt.Ignore())
                .ForMember(des => des.GeaendertDatenquelle, opt => opt.Ignore());
            CreateMap<Person, PersonDisplayDataDTO>()
                .ReverseMap()
                .ForMember(des => des.ErstelltDatenquelle, opt => opt.Ignore())
                .ForMember(des => des.GeaendertDatenquelle, opt => opt.Ignore());

            // Firmwareversion is built only when all three parts are non-null; for example Major
            // 2, Minor 5 and Patch 1 give "2.5.1", while a null Patch gives null. Hardwareversion
            // follows the same rule with its three parts.
            CreateMap<TouchTerminal, TouchTerminalDTO>()
                .ForMember(des => des.Firmwareversion,
                    opt => opt.MapFrom(src =>
                        src.FirmwareversionMajor != null
                        && src.FirmwareversionMinor != null
                        && src.FirmwareversionPatch != null
                        ? src.FirmwareversionMajor + "." + src.FirmwareversionMinor + "." + src.FirmwareversionPatch
                        : null))
                .ForMember(des => des.Hardwareversion,
                    opt => opt.MapFrom(src =>
                        src.HardwareversionSystemId != null
                        && src.HardwareversionTypId != null
                        && src.HardwareversionIteration != null
                        ? src.HardwareversionSystemId + "." + src.HardwareversionTypId + "." + src.HardwareversionIteration
                        : null))
                .ReverseMap()
                .ForMember(s => s.FirmwareversionMajor, opt => opt.Ignore())
                .ForMember(s => s.FirmwareversionMinor, opt => opt.Ignore())
                .ForMember(s => s.FirmwareversionPatch, opt => opt.Ignore())
                .ForMember(s => s.HardwareversionSystemId, opt => opt.Ignore())
                .ForMember(s => s.HardwareversionTypId, opt => opt.Ignore())
                .ForMember(s => s.HardwareversionIteration, opt => opt.Ignore());


            // Repeats the version formatting from the full DTO map, so a format change must be
            // made in both maps; Tuerkomponente is not filled here.
            CreateMap<TouchTerminal, TouchTerminalKurzDTO>()
                .ForMember(des => des.Tuerkomponente, opt => opt.Ignore())
                .ForMember(des => des.Firmwareversion,
                    opt => opt.MapFrom(src =>
                        src.FirmwareversionMajor != null
                        && src.FirmwareversionMinor != null
                        && src.FirmwareversionPatch != null
                        ? src.FirmwareversionMajor + "." + src.FirmwareversionMinor + "." + src.FirmwareversionPatch
                        : null))
                .ForMember(des => des.Hardwareversion,
                    opt => opt.MapFrom(src =>
                        src.HardwareversionSystemId != null
                        && src.HardwareversionTypId != null
                        && src.HardwareversionIteration != null
                        ? src.HardwareversionSystemId + "." + src.HardwareversionTypId + "." + src.HardwareversionIteration
                        : null));

            // Turns a full terminal DTO into the short form by member names, leaving
            // Tuerkomponente unset.
            CreateMap<TouchTerminalDTO, TouchTerminalKurzDTO>()
                .ForMember(des => des.Tuerkomponente, opt => opt.Ignore());


            CreateMap<PowerSearchResultDTO, PowerSearchSubResultDTO>();



            CreateMap<PreCacheCounter, PreCacheCounterDTO>();

            // Benutzer is left at its default or existing value instead of being mapped from the
            // entity.
            CreateMap<Programmierkarte, ProgrammierkarteDTO>()
                .ForMember(z => z.Benutzer, opt => opt.Ignore());

            // A locking medium can fill a programming card DTO. Benutzer is not taken from it and
            // stays at its default.
            CreateMap<Schliessmedium, ProgrammierkarteDTO>()
                .ForMember(z => z.Benutzer, opt => opt.Ignore());

        }
    }
}
