using AutoMapper;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Anlagenverwaltung.Datamodell.DTO;
using blueControlAPI.Business.Modules.Firmwareupdate.Info;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Events;
using blueControlAPI.Datamodell.DTO.Events.Details;
using blueControlAPI.Helper;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.WhComm.Info;

namespace blueControlAPI.Datamodell.Mappings
{
    public class MappingProfiles : Profile
    {
        public MappingProfiles()
        {
            // HasEmailBenutzer is true as soon as one user in the group has a non-empty e-mail
            // address; an empty Benutzer list gives false. It reads the Benutzer collection, so
            // that collection must be loaded when this map runs.
            CreateMap<Benutzergruppe, BenutzergruppeDTO>()
                .ForMember(to => to.HasEmailBenutzer, cfg => cfg.MapFrom(e => e.Benutzer.Any(b => !string.IsNullOrEmpty(b.EmailAdresse))))
                .ReverseMap();
            // HasEmailAdresse treats both null and an empty string as having no address. Group
            // assignment and door status are ignored because this map has no source for them.
            CreateMap<Benutzer, BenutzerDTO>()
                .ForMember(to => to.HasEmailAdresse, cfg => cfg.MapFrom(entity => !string.IsNullOrEmpty(entity.EmailAdresse)))
                .ForMember(to => to.Benutzergruppenzuordnung, cfg => cfg.Ignore())
                .ForMember(to => to.Tuerstatus, cfg => cfg.Ignore());
            CreateMap<Benutzer, BenutzerCreateDTO>()
                .ForMember(to => to.HasEmailAdresse, cfg => cfg.Ignore())
                .ReverseMap();

            CreateMap<BenutzerDTO, BenutzerCreateDTO>()
                .ForMember(to => to.Tuerstatus, cfg => cfg.Ignore());

            // Only members with a matching name on Benutzer are copied; the login state, token,
            // step and Id are ignored and keep their defaults, so they must be set after mapping.
            CreateMap<Benutzer, LoginDTO>()
                .ForMember(to => to.LastModified, cfg => cfg.Ignore())
                .ForMember(to => to.InitialLogin, cfg => cfg.Ignore())
                .ForMember(to => to.Username, cfg => cfg.Ignore())
                .ForMember(to => to.Reset, cfg => cfg.Ignore())
                .ForMember(to => to.Step, cfg => cfg.Ignore())
                .ForMember(to => to.Id, cfg => cfg.Ignore())
                .ForMember(to => to.PasswordReset, cfg => cfg.Ignore())
                .ForMember(to => to.Token, cfg => cfg.Ignore());

            // One general holiday record feeds several targets; in each of them Id, region and the
            // day flags are ignored, so the mapped object carries no key of its own and those
            // values must be set by the caller.
            CreateMap<FeiertagAllgemein, SondertagDTO>()
                .ForMember(to => to.Id, cfg => cfg.Ignore())
                .ForMember(to => to.IsHoliday, cfg => cfg.Ignore())
                .ForMember(to => to.IsPersonal, cfg => cfg.Ignore())
                .ForMember(to => to.DaysOfHolidayInSpecifiedYear, cfg => cfg.Ignore());

            CreateMap<FeiertagAllgemein, FeiertagAllgemeinDTO>()
                .ForMember(to => to.DaysOfHolidayInSpecifiedYear, cfg => cfg.Ignore());
            CreateMap<FeiertagAllgemein, FeiertagRegional>()
                .ForMember(to => to.Id, cfg => cfg.Ignore())
                .ForMember(to => to.Region, cfg => cfg.Ignore());

            CreateMap<FeiertagAllgemein, Sondertag>()
                .ForMember(to => to.Id, cfg => cfg.Ignore())
                .ForMember(to => to.Region, cfg => cfg.Ignore())
                .ForMember(to => to.IsHoliday, cfg => cfg.Ignore())
                .ForMember(to => to.IsPersonal, cfg => cfg.Ignore());

            CreateMap<FeiertagRegional, FeiertagRegionalDTO>()
                .ForMember(to => to.DaysOfHolidayInSpecifiedYear, cfg => cfg.Ignore())
                .ReverseMap();

            CreateMap<FeiertagAllgemein, FeiertagRegionalDTO>()
                .ForMember(to => to.Id, cfg => cfg.Ignore())
                .ForMember(to => to.DaysOfHolidayInSpecifiedYear, cfg => cfg.Ignore());

            // The job state carries different member names, so StateTime and ErrorMessage are
            // mapped explicitly onto Zeitstempel and Meldung.
            CreateMap<AusfuehrungStatusDZWriteJobState, AusfuehrungStatusDZ>()
                .ForMember(to => to.Zeitstempel, cfg => cfg.MapFrom(from => from.StateTime))
                .ForMember(to => to.Meldung, cfg => cfg.MapFrom(from => from.ErrorMessage));

            //--------------------------------------//
            // Battertyp
            //--------------------------------------//
            CreateMap<Battery, ComponentBattery>()
                .ForMember(to => to.Id, opt => opt.Ignore())
                .ForMember(to => to.LastAssignedTouchTerminalId, opt => opt.Ignore())
                .ForMember(to => to.LastAssignedTouchTerminalName, opt => opt.Ignore())
                .ForMember(to => to.LastAssignedSiteId, opt => opt.Ignore())
                .ForMember(to => to.LastAssignedSiteName, opt => opt.Ignore())
                .ForMember(to => to.RxQuality, opt => opt.Ignore())
                .ForMember(to => to.RxQualityEntity, opt => opt.Ignore())
                .ReverseMap()
                .ForMember(to => to.Status, opt => opt.Ignore());

            // TableData is stored as text, so the byte array is rendered as a spaced hex string on
            // the way out; the reverse map has no matching conversion, so a change to this format
            // must be checked against whatever reads the text back into bytes. The audit fields
            // CreatedOn, CreatedBy, ModifiedOn and ModifiedBy are ignored and stay at their
            // defaults here.
            CreateMap<BatteryTableEntry, BatterietypDTO>()
                .ForMember(to => to.Id, opt => opt.MapFrom(s => s.Id))
                .ForMember(to => to.Bezeichnung, opt => opt.MapFrom(s => s.BatteryTypeDescShort))
                .ForMember(to => to.DescriptionSW, opt => opt.MapFrom(s => s.BatteryTypeDescSw))
                .ForMember(to => to.DescriptionBXP, opt => opt.MapFrom(s => s.BatteryTypeDescBxp))
                .ForMember(to => to.HwType, opt => opt.MapFrom(s => s.HwTypeId))
                .ForMember(to => to.HwMin, opt => opt.MapFrom(s => s.HwIterationMin))
                .ForMember(to => to.HwMax, opt => opt.MapFrom(s => s.HwIterationMax))
                .ForMember(to => to.ComponentDescription, opt => opt.MapFrom(s => s.CompDescription))
                .ForMember(to => to.SwMajorMin, opt => opt.MapFrom(s => s.MajorMin))
                .ForMember(to => to.SwMinorMin, opt => opt.MapFrom(s => s.MinorMin))
                .ForMember(to => to.SwMajorMax, opt => opt.MapFrom(s => s.MajorMax))
                .ForMember(to => to.SwMinorMax, opt => opt.MapFrom(s => s.MinorMax))
                .ForMember(to => to.SwPatchMin, opt => opt.MapFrom(s => s.PatchMin))
                .ForMember(to => to.SwPatchMax, opt => opt.MapFrom(s => s.PatchMax))
                .ForMember(to => to.BatteryTypeId, opt => opt.MapFrom(s => s.BatteryTypeId))
                .ForMember(to => to.TableVersion, opt => opt.MapFrom(s => s.TableVersion))
                .ForMember(to => to.TableData, opt => opt.MapFrom(s => ByteArray.ToSpacedHexString(s.TableData))) //als Text gespeichert
                .ForMember(to => to.CreatedOn, opt => opt.Ignore())
                .ForMember(to => to.CreatedBy, opt => opt.Ignore())
                .ForMember(to => to.ModifiedOn, opt => opt.Ignore())
                .ForMember(to => to.ModifiedBy, opt => opt.Ignore())
                .ReverseMap()
                ;

            CreateMap<BatteryTableEntry, ComponentBatteryParameters>()
                .ForMember(to => to.DescBxp, opt => opt.MapFrom(s => s.BatteryTypeDescBxp))
                .ReverseMap();

            // The forward map reads the two descriptions through the BatteryType navigation, so
            // BatteryType must be loaded or the descriptions come out empty. The reverse map
            // writes DescShort back to Designation and ignores BatteryType, so mapping parameters
            // onto a Battery never replaces the linked type.
            CreateMap<Battery, ComponentBatteryParameters>()
                .ForMember(to => to.Id, opt => opt.Ignore())
                .ForMember(to => to.DescShort, opt => opt.MapFrom(s => s.Designation))
                .ForMember(to => to.DescSw, opt => opt.MapFrom(s => s.BatteryType.Description))
                .ForMember(to => to.DescBxp, opt => opt.MapFrom(s => s.BatteryType.DescriptionBXP))
                .ReverseMap()
                .ForMember(to => to.Designation, opt => opt.MapFrom(s => s.DescShort))
                .ForMember(to => to.BatteryType, opt => opt.Ignore());
            //---------------------------------------//

            CreateMap<Event, EventDTO>()
                .ForMember(to => to.ResourceFormat, opt => opt.Ignore())
                .ForMember(to => to.ResourceKey, opt => opt.Ignore())
                .ForMember(to => to.Details, opt => opt.Ignore());

            CreateMap<Firmware, FirmwareDTO>()
                .ForMember(to => to.Disabled, opt => opt.Ignore())
                .ForMember(to => to.Count, opt => opt.Ignore())
                .ForMember(to => to.Progress, opt => opt.Ignore());

            CreateMap<TuerkomponenteBatterietyp, TuerkomponenteBatterietypDTO>()
                .ReverseMap();

            CreateMap<FirmwareupdateTouchTerminal, FirmwareupdateTouchTerminalDTO>()
                .ForMember(to => to.DoorComponent, opt => opt.Ignore())
                .ReverseMap();

            // Id and Orte are ignored when building the entity, so mapping never changes the key
            // or the linked locations.
            CreateMap<AufbuchberechtigungSetDTO, Aufbuchberechtigung>()
                .ForMember(to => to.Id, opt => opt.Ignore())
                .ForMember(to => to.Orte, opt => opt.Ignore())
                .ReverseMap();

            // Version is ignored in both licence maps and stays at its default after mapping.
            CreateMap<Lizenz, LizenzDTO>()
                .ForMember(to => to.Version, cfg => cfg.Ignore())
                .ReverseMap();

            CreateMap<AvLizenz, AvLizenzDTO>()
                .ForMember(to => to.Version, cfg => cfg.Ignore())
                .ReverseMap();

            // Kunde is ignored because AvLizenzDTO has no source member for it.
            CreateMap<AvLizenzDTO, LizenzDTO>()
                .ForMember(to => to.Kunde, cfg => cfg.Ignore());
        }
    }
}
