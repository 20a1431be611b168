/*
 * Turns a stored Event entity into the middleware's EventDto. A single AutoMapper map pairs each
 * entity field with its DTO member, casts two numeric fields to enums and excludes Detail from
 * mapping.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Middleware.V1.DTOs;
using EventCategory = blueControlAPI.Middleware.V1.DTOs.EventCategory;

namespace blueControlAPI.Datamodell.Mappings;

public partial class MiddlewareV1MappingProfile
{
    /// <summary>
    /// Registers the map only when it is called. Because it is private, it must be run from this
    /// profile's own code.
    /// </summary>
    private void Event()
    {
        // The configured map is passed to TrackingFelderMappenMiddlewareDto after all member rules
        // are set. EventId and EventCategory use plain enum casts, so a number with no named
        // member still maps without error. Ignore keeps Detail unset and out of unmapped-member
        // validation.
        MappingExtensions.TrackingFelderMappenMiddlewareDto(CreateMap<Event, EventDto>()
            .ForMember(d => d.DoorComponentId, o => o.MapFrom(s => s.TuerkomponenteId))
            .ForMember(d => d.EventType, o => o.MapFrom(s => (EventType)s.EventId))
            .ForMember(d => d.EventCode, o => o.MapFrom(s => s.EventCode))
            .ForMember(d => d.EventGroupId, o => o.MapFrom(s => s.EventGruppenId))
            .ForMember(d => d.EventGlobalCounter, o => o.MapFrom(s => s.EventGlobalerCounter))
            .ForMember(d => d.EventPayload, o => o.MapFrom(s => s.EventPayload))
            .ForMember(d => d.IdentmediumId, o => o.MapFrom(s => s.SchliessmediumId))
            .ForMember(d => d.Timestamp, o => o.MapFrom(s => s.UhrzeitErstellt))
            .ForMember(d => d.NumberOfClosures, o => o.MapFrom(s => s.AnzahlSchliessungen))
            .ForMember(d => d.Authorized, o => o.MapFrom(s => s.Berechtigt))
            .ForMember(d => d.DoorId, o => o.MapFrom(s => s.TuerId))
            .ForMember(d => d.PersonId, o => o.MapFrom(s => s.PersonId))
            .ForMember(d => d.ClockInvalid, o => o.MapFrom(s => s.UhrzeitUngueltig))
            .ForMember(d => d.EventCategory, o => o.MapFrom(s => (EventCategory)s.EventCategory))
            .ForMember(d => d.DetailInfoPayload, o => o.MapFrom(s => s.DetailInfoPayload))
            .ForMember(d => d.ZkzId, o => o.MapFrom(s => s.ZkzId))
            .ForMember(d => d.Detail, o => o.Ignore()));
    }
}
