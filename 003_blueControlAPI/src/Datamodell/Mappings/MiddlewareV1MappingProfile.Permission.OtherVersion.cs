using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Middleware.V1.DTOs;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.Mappings;

/// <summary>
/// Provides the AutoMapper configuration for mapping database entities to the DTOs of the object-centric middleware API (v1).
/// Separated from <see cref="DatamodellMappingsProfile"/>, because there may be differences from the older version (v0), e.g. in regard to capitalization.
/// </summary>
public partial class MiddlewareV1MappingProfile : Profile
{
    #region Special mappings for permissions

    /// <summary>
    /// Maps the status and the original status, which all permissions share, to the middle ware DTO <see cref="PermissionDto"/>.
    /// </summary>
    /// <typeparam name="TSource">The source.</typeparam>
    /// <typeparam name="TDestination">The destination.</typeparam>
    /// <param name="mapping">The mapping to which the status members shall be added.</param>
    private static IMappingExpression<TSource, TDestination> MapPermissionStatus<TSource, TDestination>(IMappingExpression<TSource, TDestination> mapping)
        where TSource : Berechtigung
        where TDestination : PermissionDto
        => mapping
            .ForMember(dest => dest.Status, o => o.MapFrom(s => (PermissionStatus)s.Status))
            .ForMember(dest => dest.StatusOrigin, o => o.MapFrom(s => (PermissionStatus?)s.StatusAlt));

    /// <summary>
    /// Mapping a master actuator permission (<see cref="Masterschliessung"/>, <see cref="MasterschliessungAlt"/>) to the middle ware DTO <see cref="MasterActuatorPermissionDto"/>.
    /// </summary>
    /// <typeparam name="TSource">The source.</typeparam>
    /// <param name="prof">The basic profile instance to which the mapping shall be added.</param>
    private void CreateMasterActuatorPermissionDtoMapping<TSource>(Profile prof)
        where TSource : Berechtigung
    {
        // Maps status and origin status inline instead of through MapPermissionStatus, because the
        // generic constraint here only guarantees Berechtigung, not the DTO-typed pair that helper
        // needs. The validity falls back to ApiConst.MinBlueEvoDate when GueltigVon is null, so
        // the start is always set. The origin interval is null only when both old bounds are null.
        prof.CreateMap<TSource, MasterActuatorPermissionDto>()
            .ForMember(dest => dest.Status, o => o.MapFrom(s => (PermissionStatus)s.Status))
            .ForMember(dest => dest.StatusOrigin, o => o.MapFrom(s => (PermissionStatus?)s.StatusAlt))
            .ForMember(dest => dest.AccessMatrixId, o => o.MapFrom(s => s.ZeitprofilBerechtId))
            .ForMember(dest => dest.AccessMatrixIdOrigin, o => o.MapFrom(s => s.ZeitprofilBerechtIdAlt))
            .ForMember(dest => dest.AccessValidity, o => o.MapFrom(s => new ValidityIntervalDto(s.GueltigVon ?? ApiConst.MinBlueEvoDate, s.GueltigBis)))
            .ForMember(dest => dest.AccessValidityOrigin, o => o.MapFrom(s => s.GueltigVonAlt != null || s.GueltigBisAlt != null ? new ValidityIntervalDto(s.GueltigVonAlt ?? ApiConst.MinBlueEvoDate, s.GueltigBisAlt) : null));
    }

    /// <summary>
    /// Mapping a single actuator permission (<see cref="Einzelschliessung"/>) to the middle ware DTO <see cref="SingleActuatorPermissionDto"/>.
    /// </summary>
    /// <param name="prof">The basic profile instance to which the mapping shall be added.</param>
    private void CreateSingleActuatorPermissionDtoMapping(Profile prof)
    {
        // MapPermissionStatus adds Status and StatusOrigin first. A missing start date becomes
        // ApiConst.MinBlueEvoDate, while a missing end stays null. AccessValidityOrigin is built
        // only if at least one of GueltigVonAlt or GueltigBisAlt is set, so an old end date alone
        // still yields an interval that starts at the minimum date. A null Berechtigungsart
        // becomes NoPermission, so Type is always set.
        MapPermissionStatus(prof.CreateMap<Einzelschliessung, SingleActuatorPermissionDto>())
            .ForMember(dest => dest.AccessMatrixId, o => o.MapFrom(s => s.ZeitprofilBerechtId))
            .ForMember(dest => dest.AccessMatrixIdOrigin, o => o.MapFrom(s => s.ZeitprofilBerechtIdAlt))
            .ForMember(dest => dest.AccessValidity, o => o.MapFrom(s => new ValidityIntervalDto(s.GueltigVon ?? ApiConst.MinBlueEvoDate, s.GueltigBis)))
            .ForMember(dest => dest.AccessValidityOrigin, o => o.MapFrom(s => s.GueltigVonAlt != null || s.GueltigBisAlt != null ? new ValidityIntervalDto(s.GueltigVonAlt ?? ApiConst.MinBlueEvoDate, s.GueltigBisAlt) : null))
            .ForMember(dest => dest.Type, o => o.MapFrom(s => (SingleActuatorPermissionType?)s.Berechtigungsart ?? SingleActuatorPermissionType.NoPermission));
    }

    /// <summary>
    /// Mapping a authorization group permission (<see cref="Gruppenschliessung"/>) to the middle ware DTO <see cref="AuthorizationGroupPermissionDto"/>.
    /// </summary>
    /// <param name="prof">The basic profile instance to which the mapping shall be added.</param>
    private void CreateAuthorizationGroupPermissionDtoMapping(Profile prof)
    {
        // For the types ZuordnungGruppeZp1, ZuordnungGruppeZp2 and ZuordnungGruppeZp3, the access
        // matrix comes from the medium's matching Zeitprofilreferenz, and any other type falls
        // back to the permission's own ZeitprofilBerechtId. The origin branch does the same with
        // BerechtigungsartAlt, but still reads the medium's current references, so these resolve
        // to today's reference IDs. Both branches read Schliessmedium, so that navigation must be
        // loaded or translatable. AccessType becomes NoPermission when Berechtigungsart is null.
        MapPermissionStatus(prof.CreateMap<Gruppenschliessung, AuthorizationGroupPermissionDto>())
            .ForMember(dest => dest.AccessMatrixId,
                o => o.MapFrom(s => s.Berechtigungsart == (long)GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1
                    ? s.Schliessmedium.Zeitprofilreferenz1Id
                    : s.Berechtigungsart == (long)GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp2
                        ? s.Schliessmedium.Zeitprofilreferenz2Id
                        : s.Berechtigungsart == (long)GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp3
                            ? s.Schliessmedium.Zeitprofilreferenz3Id
                            : s.ZeitprofilBerechtId))
            .ForMember(dest => dest.AccessMatrixIdOrigin,
                o => o.MapFrom(s => s.BerechtigungsartAlt == (int)GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1
                    ? s.Schliessmedium.Zeitprofilreferenz1Id
                    : s.BerechtigungsartAlt == (int)GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp2
                        ? s.Schliessmedium.Zeitprofilreferenz2Id
                        : s.BerechtigungsartAlt == (int)GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp3
                            ? s.Schliessmedium.Zeitprofilreferenz3Id
                            : s.ZeitprofilBerechtIdAlt))
            .ForMember(dest => dest.AccessValidity,
                o => o.MapFrom(s => new ValidityIntervalDto(s.GueltigVon ?? ApiConst.MinBlueEvoDate, s.GueltigBis)))
            .ForMember(dest => dest.AccessValidityOrigin,
                o => o.MapFrom(s => s.GueltigVonAlt != null || s.GueltigBisAlt != null ? new ValidityIntervalDto(s.GueltigVonAlt ?? ApiConst.MinBlueEvoDate, s.GueltigBisAlt) : null))
            .ForMember(dest => dest.AccessType,
                o => o.MapFrom(s => (AuthorizationGroupPermissionType?)s.Berechtigungsart ?? AuthorizationGroupPermissionType.NoPermission));
    }

    #endregion
}
