using AutoMapper;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Anlagenverwaltung.Datamodell.DTO;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Events;
using blueControlAPI.Datamodell.DTO.Events.Details;
using blueControlAPI.Helper;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.WhComm.Info;

namespace blueControlAPI.Datamodell.Mappings
{
    public partial class MappingProfiles : Profile
    {
        private void UserHolidayLicence()
        {
            CreateMap<Benutzergruppe, BenutzergruppeDTO>()
                .ReverseMap();
            CreateMap<Benutzer, BenutzerDTO>();
            CreateMap<Benutzer, BenutzerCreateDTO>()
                .ReverseMap();

            CreateMap<BenutzerDTO, BenutzerCreateDTO>();

            // Only members with a matching name on Benutzer are copied; the token and the stored
            // password are ignored and keep their defaults, so they must be set after mapping.
            CreateMap<Benutzer, LoginDTO>()
                .ForMember(to => to.Passwort, cfg => cfg.Ignore())
                .ForMember(to => to.Token, cfg => cfg.Ignore());

            // One general holiday record feeds several targets; in each of them Id, region and the
            // day flags are ignored, so the mapped object carries no key of its own and those
            // values must be set by the caller.
            CreateMap<FeiertagAllgemein, SondertagDTO>()
                .ForMember(to => to.Id, cfg => cfg.Ignore());

            CreateMap<FeiertagAllgemein, FeiertagAllgemeinDTO>();
            CreateMap<FeiertagAllgemein, FeiertagRegional>()
                .ForMember(to => to.Id, cfg => cfg.Ignore())
                .ForMember(to => to.Region, cfg => cfg.Ignore());

            CreateMap<FeiertagAllgemein, Sondertag>()
                .ForMember(to => to.Id, cfg => cfg.Ignore())
                .ForMember(to => to.Region, cfg => cfg.Ignore());

            CreateMap<FeiertagRegional, FeiertagRegionalDTO>()
                .ReverseMap();

            CreateMap<FeiertagAllgemein, FeiertagRegionalDTO>()
                .ForMember(to => to.Id, cfg => cfg.Ignore());

            //--------------------------------------//
            // Battertyp
            //--------------------------------------//
            // TableData is stored as text, so the byte array is rendered as a spaced hex string on
            // the way out; the reverse map has no matching conversion, so a change to this format
            // must be checked against whatever reads the text back into bytes. The audit fields are not
            // set here and stay at their defaults.
            CreateMap<BatteryTableEntry, BatterietypDTO>()
                .ForMember(to => to.Id, opt => opt.MapFrom(s => s.Id))
                .ForMember(to => to.Bezeichnung, opt => opt.MapFrom(s => s.BatteryTypeDescShort))
                .ForMember(to => to.Beschreibung, opt => opt.MapFrom(s => s.BatteryTypeDescSw))
                .ForMember(to => to.BatterieTypeKurzBeschreibung, opt => opt.MapFrom(s => s.BatteryTypeDescBxp))
                .ForMember(to => to.HwTypeId, opt => opt.MapFrom(s => s.HwTypeId))
                .ForMember(to => to.HwIterationMin, opt => opt.MapFrom(s => s.HwIterationMin))
                .ForMember(to => to.HwIterationMax, opt => opt.MapFrom(s => s.HwIterationMax))
                .ForMember(to => to.ComponentDescription, opt => opt.MapFrom(s => s.CompDescription))
                .ForMember(to => to.MajorVersionMin, opt => opt.MapFrom(s => s.MajorMin))
                .ForMember(to => to.MinorVersionMin, opt => opt.MapFrom(s => s.MinorMin))
                .ForMember(to => to.MajorVersionMax, opt => opt.MapFrom(s => s.MajorMax))
                .ForMember(to => to.MinorVersionMax, opt => opt.MapFrom(s => s.MinorMax))
                .ForMember(to => to.PatchVersionMin, opt => opt.MapFrom(s => s.PatchMin))
                .ForMember(to => to.PatchVersionMax, opt => opt.MapFrom(s => s.PatchMax))
                .ForMember(to => to.BatteryTypeId, opt => opt.MapFrom(s => s.BatteryTypeId))
                .ForMember(to => to.TableVersion, opt => opt.MapFrom(s => s.TableVersion))
                .ForMember(to => to.TableData, opt => opt.MapFrom(s => ByteArray.ToSpacedHexString(s.TableData))) //als Text gespeichert
                .ReverseMap()
                ;

            CreateMap<BatteryTableEntry, ComponentBatteryParameters>()
                .ForMember(to => to.BatteryType, opt => opt.MapFrom(s => s.BatteryTypeDescBxp))
                .ReverseMap();

            //---------------------------------------//

            CreateMap<Event, EventDTO>()
                .ForMember(to => to.Details, opt => opt.Ignore());


            CreateMap<FirmwareupdateTouchTerminal, FirmwareupdateTouchTerminalDTO>()
                .ForMember(to => to.Tuerkomponente, opt => opt.Ignore())
                .ReverseMap();

            // Id and the linked locations are ignored when building the entity, so mapping never
            // changes the key or the locations.
            CreateMap<AufbuchberechtigungSetDTO, Aufbuchberechtigung>()
                .ForMember(to => to.Id, opt => opt.Ignore())
                .ForMember(to => to.AufbuchberechtigungOrtList, opt => opt.Ignore())
                .ReverseMap();

            CreateMap<Lizenz, LizenzDTO>()
                .ReverseMap();

            CreateMap<AvLizenz, AvLizenzDTO>()
                .ReverseMap();

            CreateMap<AvLizenzDTO, LizenzDTO>();
        }
    }
}
