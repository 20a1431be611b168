/*
 * Defines how AutoMapper converts between database entities and the V1 middleware DTOs. The
 * constructor calls one helper per domain area. Each helper only adds map definitions to this
 * profile, and AutoMapper uses them once the profile is registered in its configuration. Entity
 * and DTO property names differ, so each differing member is wired explicitly with ForMember.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Middleware.V1.DTOs;

namespace blueControlAPI.Datamodell.Mappings;

public partial class MiddlewareV1MappingProfile : Profile
{
    public MiddlewareV1MappingProfile()
    {
        Alarm();
        MiddlewareAccount();
        Person();
        OrganizationalStructure();
        Location();
        Door();
        IdentificationMedium();
        Event();
        TimeProfile();
        BookUpInterval();
        Permission();
    }

    private void Alarm()
    {
        // The alarm type and the acknowledgement flag come from the related Alarmeinstellung
        // object, not from the alarm itself. The type is converted with a plain enum cast, which
        // does not check that the stored number matches a defined AlarmType member.
        CreateMap<Alarm, AlarmDto>()
            .ForMember(d => d.AlarmType, o => o.MapFrom(s => (AlarmType)s.Alarmeinstellung.Alarmtyp))
            .ForMember(d => d.NeedsAcknowledgement, o => o.MapFrom(s => s.Alarmeinstellung.Quittierung))
            .ForMember(d => d.DoorComponentId, o => o.MapFrom(s => s.TuerkomponenteId))
            .ForMember(d => d.IdentificationMediumId, o => o.MapFrom(s => s.IdentmediumId))
            .ForMember(d => d.ReferenceId, o => o.MapFrom(s => s.AlarmRefId))
            .ForMember(d => d.AdditionalInformation, o => o.MapFrom(s => s.AlarmZusatzInfo))
            .ForMember(d => d.AlarmAt, o => o.MapFrom(s => s.AlarmUhrzeit))
            .ForMember(d => d.AcknowledgedAt, o => o.MapFrom(s => s.UhrzeitAlarmQuittiert))
            .ForMember(d => d.AlarmCounter, o => o.MapFrom(s => s.Alarmzaehler))
            .ReverseMapMiddlewareDto();
    }

    private void OrganizationalStructure()
    {
        // Abteilung, Kostenstelle, Verwaltungsstelle and Schliessgruppe all map to the same
        // LabeledValueDto, taking Label from Bezeichnung and Description from Beschreibung. Any
        // other members are left to AutoMapper's default name matching.
        CreateMap<Abteilung, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung))
            .ReverseMapMiddlewareDto();
        // Firma has its own CompanyDto because it carries address and contact fields beyond a
        // label and description. Each of those fields is mapped one by one to its English-named
        // counterpart.
        CreateMap<Firma, CompanyDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung))
            .ForMember(d => d.Street, o => o.MapFrom(s => s.Strasse))
            .ForMember(d => d.Zip, o => o.MapFrom(s => s.Plz))
            .ForMember(d => d.City, o => o.MapFrom(s => s.Ort))
            .ForMember(d => d.Phone, o => o.MapFrom(s => s.Telefon))
            .ForMember(d => d.Mobile, o => o.MapFrom(s => s.Mobil))
            .ForMember(d => d.Fax, o => o.MapFrom(s => s.Fax))
            .ForMember(d => d.Email, o => o.MapFrom(s => s.Email))
            .ForMember(d => d.Website, o => o.MapFrom(s => s.Internet))
            .ReverseMapMiddlewareDto();
        CreateMap<Kostenstelle, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung))
            .ReverseMapMiddlewareDto();
        CreateMap<Verwaltungsstelle, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung))
            .ReverseMapMiddlewareDto();
        CreateMap<Schliessgruppe, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung))
            .ReverseMapMiddlewareDto();
    }
}
