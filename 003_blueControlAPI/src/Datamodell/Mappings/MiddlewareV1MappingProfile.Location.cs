/*
 * Registers AutoMapper maps from German-named database entities for countries, regions, sites and
 * middleware accounts to their middleware V1 DTOs, renaming each differing property explicitly.
 * Each map ends with the ReverseMapMiddlewareDto extension, and DTO members not listed are left to
 * AutoMapper's same-name convention.
 */
namespace blueControlAPI.Datamodell.Mappings;

using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Middleware.V1.DTOs;

public partial class MiddlewareV1MappingProfile : Profile
{
    private void Location()
    {
        // Iso2 has the same name on both sides, so its explicit MapFrom matches what the
        // convention would do; only Label and Description are actually renamed.
        CreateMap<Land, CountryDto>()
            .ForMember(d => d.Label, o =>
                o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o =>
                o.MapFrom(s => s.Beschreibung))
            .ForMember(d => d.Iso2, o =>
                o.MapFrom(s => s.Iso2))
            .ReverseMapMiddlewareDto();
        
        // The value in LandId is copied into CountryId, and the text fields are renamed as in the
        // country map.
        CreateMap<Region, RegionDto>()
            .ForMember(d => d.Label, o =>
                o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o =>
                o.MapFrom(s => s.Beschreibung))
            .ForMember(d => d.CountryId, o =>
                o.MapFrom(s => s.LandId))
            .ReverseMapMiddlewareDto();
        
        // RegionId, Fax and Email share names with the entity but are listed anyway, while
        // AbwZeitZone fills DeviatingTimeZone.
        CreateMap<Standort, LocationDto>()
            .ForMember(d => d.Label, o =>
                o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o =>
                o.MapFrom(s => s.Beschreibung))
            .ForMember(d => d.RegionId, o =>
                o.MapFrom(s => s.RegionId))
            .ForMember(
                d => d.Street,
                o => o.MapFrom(s => s.Strasse)
            )
            .ForMember(
                d => d.Zip,
                o => o.MapFrom(s => s.Plz)
            )
            .ForMember(
                d => d.City,
                o => o.MapFrom(s => s.Ort)
            )
            .ForMember(
                d => d.Phone,
                o => o.MapFrom(s => s.Telefon)
            )
            .ForMember(
                d => d.Mobile,
                o => o.MapFrom(s => s.Mobil)
            )
            .ForMember(
                d => d.Fax,
                o => o.MapFrom(s => s.Fax)
            )
            .ForMember(
                d => d.Email,
                o => o.MapFrom(s => s.Email)
            )
            .ForMember(
                d => d.Website,
                o => o.MapFrom(s => s.Internet)
            )
            .ForMember(
                d => d.DeviatingTimeZone,
                o => o.MapFrom(s => s.AbwZeitZone)
            )
            .ReverseMapMiddlewareDto();
    }
    /// <summary>
    /// Only Ablaufdatum is renamed, into ValidUntil; other account members rely on same-name
    /// matching.
    /// </summary>
    private void MiddlewareAccount()
    {
        CreateMap<MiddlewareZugang, MiddlewareAccountDto>()
            .ForMember(
                d => d.ValidUntil,
                o => o.MapFrom(s => s.Ablaufdatum)
            )
            .ReverseMapMiddlewareDto();
    }
}
