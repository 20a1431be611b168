using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Middleware.V1.DTOs;

namespace blueControlAPI.Datamodell.Mappings;

/// <summary>
/// All AutoMapper profiles for the explicit Middleware.V1 contracts.
/// Mapped in both directions (DbModell ⇄ DTO) via <see cref="MappingExtensions.ReverseMapMiddlewareDto{TDest,TSource}"/>.
/// </summary>
public partial class MiddlewareV1MappingProfile : Profile
{
    /// <summary>
    /// Neuanlage oder Bearbeitung von Zeitprofilen
    /// </summary>
    private void TimeProfile()
    {
        // The profile type is cast to a nullable enum, so a null Zeitprofiltyp stays null instead
        // of becoming the enum's zero value.
        CreateMap<ZeitprofilHeader, TimeProfileDto>()
            .ForMember(d => d.Number,    o => o.MapFrom(s => s.Zeitprofilnummer))
            .ForMember(d => d.Type,      o => o.MapFrom(s => (TimeProfileType?)s.Zeitprofiltyp))
            .ForMember(d => d.Favourite, o => o.MapFrom(s => s.Zeitprofilfavorit))
            .ForMember(d => d.Label,     o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung))
            .ReverseMapMiddlewareDto<ZeitprofilHeader, TimeProfileDto>();

        // Weekday flags are nullable in the database and published as false when null, so reading
        // a record and writing it back can turn null into false. Each of the four intervals is
        // built from the columns with the same index suffix; a new interval slot needs its own
        // suffixed columns and a further ForMember.
        CreateMap<ZeitprofilTagesliste, TimeProfileIntervalsDto>()
            .ForMember(d => d.Number,        o => o.MapFrom(s => s.TageslistenNummer))
            .ForMember(d => d.ApplyOnMondays,   o => o.MapFrom(s => s.Montag ?? false))
            .ForMember(d => d.ApplyOnTuesdays,  o => o.MapFrom(s => s.Dienstag ?? false))
            .ForMember(d => d.ApplyOnWednesdays, o => o.MapFrom(s => s.Mittwoch ?? false))
            .ForMember(d => d.ApplyOnThursdays, o => o.MapFrom(s => s.Donnerstag ?? false))
            .ForMember(d => d.ApplyOnFridays,   o => o.MapFrom(s => s.Freitag ?? false))
            .ForMember(d => d.ApplyOnSaturdays, o => o.MapFrom(s => s.Samstag ?? false))
            .ForMember(d => d.ApplyOnSundays,   o => o.MapFrom(s => s.Sonntag ?? false))
            .ForMember(d => d.ApplyOnHolidays,    o => o.MapFrom(s => s.Feiertag ?? false))
            .ForMember(d => d.ApplyOnSpecialDays, o => o.MapFrom(s => s.Sondertag ?? false))
            .ForMember(d => d.Interval0, o => o.MapFrom(s => new TimeProfileIntervalDto(
                s.NachtkommtV0, s.NachtgehtZeit0, s.NachtgehtV0,
                s.ArbeitstagBeginnZeit0, s.ArbeitstagBeginnV0,
                s.ArbeitstagEndeZeit0, s.ArbeitstagEndeV0,
                s.NachtschichtBeginnV0, s.NachtschichtEndeV0)))
            .ForMember(d => d.Interval1, o => o.MapFrom(s => new TimeProfileIntervalDto(
                s.NachtkommtV1, s.NachtgehtZeit1, s.NachtgehtV1,
                s.ArbeitstagBeginnZeit1, s.ArbeitstagBeginnV1,
                s.ArbeitstagEndeZeit1, s.ArbeitstagEndeV1,
                s.NachtschichtBeginnV1, s.NachtschichtEndeV1)))
            .ForMember(d => d.Interval2, o => o.MapFrom(s => new TimeProfileIntervalDto(
                s.NachtkommtV2, s.NachtgehtZeit2, s.NachtgehtV2,
                s.ArbeitstagBeginnZeit2, s.ArbeitstagBeginnV2,
                s.ArbeitstagEndeZeit2, s.ArbeitstagEndeV2,
                s.NachtschichtBeginnV2, s.NachtschichtEndeV2)))
            .ForMember(d => d.Interval3, o => o.MapFrom(s => new TimeProfileIntervalDto(
                s.NachtkommtV3, s.NachtgehtZeit3, s.NachtgehtV3,
                s.ArbeitstagBeginnZeit3, s.ArbeitstagBeginnV3,
                s.ArbeitstagEndeZeit3, s.ArbeitstagEndeV3,
                s.NachtschichtBeginnV3, s.NachtschichtEndeV3)))
            .ReverseMapMiddlewareDto<ZeitprofilTagesliste, TimeProfileIntervalsDto>();
    }

    /// <summary>
    /// Aufbuch Intervall
    /// </summary>
    private void BookUpInterval()
    {
        // The enum conversions here are plain casts on the underlying number, so stored and
        // published enums must keep matching numeric values; a stored value with no matching
        // member passes through as an unnamed enum value rather than failing. The reverse
        // direction is configured explicitly after ReverseMapMiddlewareDto because the DTO members
        // Type and Weekdays have no same-named counterpart on AufbuchIntervall.
        CreateMap<AufbuchIntervall, BookUpIntervalDto>()
            .ForMember(d => d.Type,      o => o.MapFrom(s => (BookUpIntervalType)s.Intervaltyp))
            .ForMember(d => d.TimeAmount, o => o.MapFrom(s => s.IntervalWertZeit))
            .ForMember(d => d.Weekdays,  o => o.MapFrom(s => (BookUpIntervalWeekdays)s.IntervalWertWochentage))
            .ForMember(d => d.Label,     o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung))
            .ReverseMapMiddlewareDto<AufbuchIntervall, BookUpIntervalDto>()
            // reverse mappings that don't have a 1:1 source member (enum types)
            .ForMember(d => d.Intervaltyp,        o => o.MapFrom(s => (blueControlAPI.Helper.GlobalEnums.AufbuchIntervalltyp)s.Type))
            .ForMember(d => d.IntervalWertWochentage, o => o.MapFrom(s => (blueControlAPI.Helper.GlobalEnums.AufbuchIntervallWochentage)s.Weekdays));
    }
}
