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
        // suffixed columns and a further ForMember. An interval is emitted only when its start lies
        // strictly before its end; an empty, reversed or unset one maps to null.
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
            .ForMember(d => d.Interval0, o => o.MapFrom(s => s.StartZeitintervall0 < s.EndeZeitintervall0
                ? new TimeProfileIntervalDto(s.StartZeitintervall0.Value, s.EndeZeitintervall0.Value)
                : null))
            .ForMember(d => d.Interval1, o => o.MapFrom(s => s.StartZeitintervall1 < s.EndeZeitintervall1
                ? new TimeProfileIntervalDto(s.StartZeitintervall1.Value, s.EndeZeitintervall1.Value)
                : null))
            .ForMember(d => d.Interval2, o => o.MapFrom(s => s.StartZeitintervall2 < s.EndeZeitintervall2
                ? new TimeProfileIntervalDto(s.StartZeitintervall2.Value, s.EndeZeitintervall2.Value)
                : null))
            .ForMember(d => d.Interval3, o => o.MapFrom(s => s.StartZeitintervall3 < s.EndeZeitintervall3
                ? new TimeProfileIntervalDto(s.StartZeitintervall3.Value, s.EndeZeitintervall3.Value)
                : null))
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
