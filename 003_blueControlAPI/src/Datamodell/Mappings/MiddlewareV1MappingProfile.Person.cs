/*
 * Registers AutoMapper maps between the German-named database entities for persons and their
 * value-collection lookups and the English-named version 1 middleware DTOs. Each lookup entity
 * maps to a shared labeled-value shape, and the person map renames every field explicitly. The
 * detailed person map inherits the plain person map's member settings and adds only the handling
 * of the identification-medium lists. Each map is chained through ReverseMapMiddlewareDto, so the
 * same method also configures the DTO-to-entity direction.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Middleware.V1.DTOs;
using LabeledValueDto = blueControlAPI.Middleware.V1.DTOs.LabeledValueDto;
using PersonDto = blueControlAPI.Middleware.V1.DTOs.PersonDto;
using PersonType = blueControlAPI.Middleware.V1.DTOs.PersonType;
using PersonWithDetailsDto = blueControlAPI.Middleware.V1.DTOs.PersonWithDetailsDto;

namespace blueControlAPI.Datamodell.Mappings;

public partial class MiddlewareV1MappingProfile : Profile
{
    /// <summary>
    /// Adds all person-related maps to this profile; the maps do not depend on each other, so their
    /// order is free.
    /// </summary>
    private void Person()
    {
        // The value-collection lookup types all map their Bezeichnung and Beschreibung columns
        // onto Label and Description. Any other members, such as an id, fall back to AutoMapper's
        // same-name matching.
        CreateMap<PersonReserveBezeichnung, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung))
            .ReverseMapMiddlewareDto();

        // Same shape as the map above, repeated once for each of the five value-collection types.
        CreateMap<PersonReserveWm1, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung))
            .ReverseMapMiddlewareDto();

        CreateMap<PersonReserveWm2, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung))
            .ReverseMapMiddlewareDto();

        CreateMap<PersonReserveWm3, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung))
            .ReverseMapMiddlewareDto();

        CreateMap<PersonReserveWm4, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung))
            .ReverseMapMiddlewareDto();

        // The fifth collection, paired with ValueCollection5Id on the person DTO.
        CreateMap<PersonReserveWm5, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung))
            .ReverseMapMiddlewareDto();

        // Every renamed property is spelled out, including same-name pairs such as RegionId and
        // Email. Members not listed fall back to name matching.
        CreateMap<Person, PersonDto>()
            .ForMember(d => d.PersonnelNumber, o => o.MapFrom(s => s.Personalnummer))
            .ForMember(d => d.Salutation, o => o.MapFrom(s => s.Anrede))
            .ForMember(d => d.FirstName, o => o.MapFrom(s => s.Vorname))
            .ForMember(d => d.LastName, o => o.MapFrom(s => s.Nachname))
            .ForMember(d => d.DepartmentId, o => o.MapFrom(s => s.AbteilungId))
            .ForMember(d => d.CompanyId, o => o.MapFrom(s => s.FirmaId))
            .ForMember(d => d.RegionId, o => o.MapFrom(s => s.RegionId))
            .ForMember(d => d.LocationId, o => o.MapFrom(s => s.StandortId))
            .ForMember(d => d.AdministrativeOfficeId, o => o.MapFrom(s => s.VerwaltungsstelleId))
            .ForMember(d => d.CostCenterId, o => o.MapFrom(s => s.KostenstelleId))
            .ForMember(d => d.DeletionIndicator, o => o.MapFrom(s => s.Loeschkennzeichen))
            .ForMember(d => d.DeletionDate, o => o.MapFrom(s => s.Loeschdatum))
            .ForMember(d => d.LockingGroupId, o => o.MapFrom(s => s.SchliessgruppeId))
            .ForMember(d => d.Comments, o => o.MapFrom(s => s.Bemerkungen))
            .ForMember(d => d.DateOfBirth, o => o.MapFrom(s => s.Geburtsdatum))
            .ForMember(d => d.EntryDate, o => o.MapFrom(s => s.Eintrittsdatum))
            .ForMember(d => d.ExitDate, o => o.MapFrom(s => s.Austrittsdatum))
            .ForMember(d => d.Phone, o => o.MapFrom(s => s.TelefonArbeit))
            .ForMember(d => d.Mobile, o => o.MapFrom(s => s.TelefonMobil))
            .ForMember(d => d.Email, o => o.MapFrom(s => s.Email))
            .ForMember(d => d.Street, o => o.MapFrom(s => s.AdresseStrasse))
            .ForMember(d => d.Zip, o => o.MapFrom(s => s.AdressePlz))
            .ForMember(d => d.City, o => o.MapFrom(s => s.AdresseOrt))
            .ForMember(d => d.Activity, o => o.MapFrom(s => s.Taetigkeit))
            .ForMember(d => d.Office, o => o.MapFrom(s => s.Buero))
            .ForMember(d => d.Nationality, o => o.MapFrom(s => s.Staatsangehoerigkeit))
            .ForMember(d => d.PersonType, o => o.MapFrom(s => (PersonType)s.Personenart))
            .ForMember(d => d.ValueCollection1Id, o => o.MapFrom(s => s.PersonReserveWm1Id))
            .ForMember(d => d.ValueCollection2Id, o => o.MapFrom(s => s.PersonReserveWm2Id))
            .ForMember(d => d.ValueCollection3Id, o => o.MapFrom(s => s.PersonReserveWm3Id))
            .ForMember(d => d.ValueCollection4Id, o => o.MapFrom(s => s.PersonReserveWm4Id))
            .ForMember(d => d.ValueCollection5Id, o => o.MapFrom(s => s.PersonReserveWm5Id))
            .ForMember(d => d.CustomString1, o => o.MapFrom(s => s.PersonReserveStr1))
            .ForMember(d => d.CustomString2, o => o.MapFrom(s => s.PersonReserveStr2))
            .ForMember(d => d.CustomString3, o => o.MapFrom(s => s.PersonReserveStr3))
            .ForMember(d => d.CustomString4, o => o.MapFrom(s => s.PersonReserveStr4))
            .ForMember(d => d.CustomString5, o => o.MapFrom(s => s.PersonReserveStr5))
            .ForMember(d => d.CustomDate1, o => o.MapFrom(s => s.PersonReserveDate1))
            .ForMember(d => d.CustomDate2, o => o.MapFrom(s => s.PersonReserveDate2))
            .ForMember(d => d.CustomDate3, o => o.MapFrom(s => s.PersonReserveDate3))
            .ForMember(d => d.CustomDate4, o => o.MapFrom(s => s.PersonReserveDate4))
            .ForMember(d => d.CustomDate5, o => o.MapFrom(s => s.PersonReserveDate5))
            .ReverseMapMiddlewareDto()
            .ForMember(d => d.Personenart, o => o.MapFrom(s => (blueControlAPI.Datamodell.DTO.PersonDTO.Personenarten)s.PersonType));

        // IncludeBase reuses every member setting of the Person to PersonDto map, so the detailed
        // DTO needs no field mappings of its own.
        CreateMap<Person, PersonWithDetailsDto>()
            .IncludeBase<Person, PersonDto>()
            .ForMember(d => d.IdentificationMediumIds, o => o.Ignore())
            .ReverseMapMiddlewareDto()
            .ForMember(d => d.Identmedien, o => o.Ignore());
    }
}
