/*
 * Defines the AutoMapper maps between the permission entities (single-actuator permissions, group
 * permissions and their common base) and the middleware V1 permission DTOs. Permission() builds
 * each concrete map on top of MapPermissionDto, which supplies the shared status mapping, then
 * passes the finished expression to MappingExtensions.ReverseMapMiddlewareDto. Each "Target" DTO
 * member is read from the entity's current field, and each "Previous" member from the matching
 * "Alt" field. The base map includes all derived maps, so a permission typed as the base entity is
 * mapped with its concrete subtype's configuration.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Middleware.V1.DTOs;

namespace blueControlAPI.Datamodell.Mappings;

// Siehe MapperConfigurationTest.cs für Infos zum Mapping-Ablauf!
partial class MiddlewareV1MappingProfile
{

    #region Permission
    /// <summary>
    /// Registers the three permission maps on this profile; every one starts from MapPermissionDto,
    /// so every map also carries TargetStatus and PreviousStatus.
    /// </summary>
    public void Permission()
    {

        #region Einzelschließung
        // DoorComponentId and DoorId are read through the Aktor and Tuerkomponente navigations
        // rather than from columns of the permission itself. PreviousPermission and BlockStatus
        // are plain casts of the stored values to the DTO enum types. A null GueltigVon becomes
        // ApiConst.MinBlueEvoDate, while GueltigBis passes through unchanged. PreviousValidity
        // exists only if at least one Alt bound is set: with GueltigVonAlt null and GueltigBisAlt
        // set, it runs from MinBlueEvoDate to that end; with both null it is null.
        MappingExtensions.ReverseMapMiddlewareDto<Einzelschliessung, SingleActuatorPermissionDto>(
            MapPermissionDto<Einzelschliessung, SingleActuatorPermissionDto>()
                .ForMember(d => d.IdentificationMediumId, o => o.MapFrom(s => s.SchliessmediumId))
                .ForMember(d => d.ActuatorId, o => o.MapFrom(s => s.AktorId))
                .ForMember(d => d.DoorComponentId, o => o.MapFrom(s => s.Aktor.TuerkomponenteId))
                .ForMember(d => d.DoorId, o => o.MapFrom(s => s.Aktor.Tuerkomponente.TuerId))
                .ForMember(d => d.AuthorizationGroupId, o => o.MapFrom(s => s.BerechtigungsgruppeId))
                .ForMember(d => d.AuthorizationGroupModuleId, o => o.MapFrom(s => s.BerechtigungsgruppenbausteinId))
                .ForMember(d => d.TargetPermission, o => o.MapDtoEnumFrom(s => s.Berechtigungsart))
                .ForMember(d => d.PreviousPermission, o => o.MapFrom(s => (SingleActuatorPermissionType?)s.BerechtigungsartAlt))
                .ForMember(d => d.TargetTimeProfileId, o => o.MapFrom(s => s.ZeitprofilBerechtId))
                .ForMember(d => d.PreviousTimeProfileId, o => o.MapFrom(s => s.ZeitprofilBerechtIdAlt))
                .ForMember(d => d.BlockStatus, o => o.MapFrom(s => (BlockingStatus)s.Sperrstatus))
                .ForMember(d => d.TargetValidity, o => o.MapFrom(s => new ValidityIntervalDto(s.GueltigVon ?? ApiConst.MinBlueEvoDate, s.GueltigBis)))
                .ForMember(d => d.PreviousValidity, o => o.MapFrom(s => s.GueltigVonAlt != null || s.GueltigBisAlt != null ? new ValidityIntervalDto(s.GueltigVonAlt ?? ApiConst.MinBlueEvoDate, s.GueltigBisAlt) : null))
                .ForMember(d => d.ChangeCounter, o => o.MapFrom(s => s.Aenderungsnummer)));
        #endregion

        #region Gruppenschließung
        // Group permissions apply the same validity and status rules but carry no actuator, door
        // or module ids.
        MappingExtensions.ReverseMapMiddlewareDto<Gruppenschliessung, AuthorizationGroupPermissionDto>(
            MapPermissionDto<Gruppenschliessung, AuthorizationGroupPermissionDto>()
                .ForMember(d => d.IdentificationMediumId, o => o.MapFrom(s => s.SchliessmediumId))
                .ForMember(d => d.AuthorizationGroupId, o => o.MapFrom(s => s.BerechtigungsgruppeId))
                .ForMember(d => d.TargetPermission, o => o.MapDtoEnumFrom(s => s.Berechtigungsart))
                .ForMember(d => d.PreviousPermission, o => o.MapFrom(s => (AuthorizationGroupPermissionType?)s.BerechtigungsartAlt))
                .ForMember(d => d.TargetTimeProfileId, o =>
                {
                    // The target time profile depends on the permission type. ZuordnungGruppeZp1,
                    // Zp2 and Zp3 take the identification medium's Zeitprofilreferenz1Id, 2Id or
                    // 3Id. For example, type ZuordnungGruppeZp2 yields
                    // Schliessmedium.Zeitprofilreferenz2Id even when ZeitprofilBerechtId is set.
                    // Every other type falls back to ZeitprofilBerechtId. PreviousTimeProfileId
                    // gets no such resolution.
                    o.MapFrom(s =>
                        (s.Berechtigungsart == GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1)
                            ? s.Schliessmedium.Zeitprofilreferenz1Id
                            : (s.Berechtigungsart == GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp2)
                                ? s.Schliessmedium.Zeitprofilreferenz2Id
                                : (s.Berechtigungsart == GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp3)
                                    ? s.Schliessmedium.Zeitprofilreferenz3Id
                                    : s.ZeitprofilBerechtId
                    );
                })
                .ForMember(d => d.PreviousTimeProfileId, o => o.MapFrom(s => s.ZeitprofilBerechtIdAlt))
                .ForMember(d => d.TargetValidity, o => o.MapFrom(s => new ValidityIntervalDto(s.GueltigVon ?? ApiConst.MinBlueEvoDate, s.GueltigBis)))
                .ForMember(d => d.PreviousValidity, o => o.MapFrom(s => s.GueltigVonAlt != null || s.GueltigBisAlt != null ? new ValidityIntervalDto(s.GueltigVonAlt ?? ApiConst.MinBlueEvoDate, s.GueltigBisAlt) : null))
                .ForMember(d => d.ChangeCounter, o => o.MapFrom(s => s.Aenderungsnummer)));
        #endregion

        #region Berechtigung (Basis)
        // IncludeAllDerived makes this base map defer to the derived entity/DTO maps above, chosen
        // by the runtime type.
        MappingExtensions.ReverseMapMiddlewareDto<Berechtigung, PermissionDto>(
            MapPermissionDto<Berechtigung, PermissionDto>()
                .IncludeAllDerived());
        #endregion
    }

    /// <summary>
    /// The constraints guarantee Status and StatusAlt on the source and TargetStatus and
    /// PreviousStatus on the destination. The returned expression is left open so callers can chain
    /// their own ForMember calls.
    /// </summary>
    private IMappingExpression<TSource, TDestination> MapPermissionDto<TSource, TDestination>()
        where TSource : Berechtigung
        where TDestination : PermissionDto
    {
        // Shared base for all permission maps: the status and the replaced status of the permission.
        return CreateMap<TSource, TDestination>()
            .ForMember(d => d.TargetStatus, o => o.MapDtoEnumFrom(s => s.Status))
            .ForMember(d =>
                d.PreviousStatus,
                o =>
                {
                    // PreviousStatus is only written when a replaced status exists; with a null
                    // StatusAlt the destination keeps its current value instead
                    // of receiving a mapped null.
                    o.PreCondition(s => s.StatusAlt != null);
                    // Uses the same enum conversion helper as TargetStatus, applied to the
                    // replaced status.
                    o.MapDtoEnumFrom(s => s.StatusAlt);
                });
    }
    #endregion
}
