/*
 * Exposes GET endpoints under middleware/V1/authorizationGroups that list authorization groups,
 * fetch one by id, and list the modules, actuators and door components linked to a group. Each
 * action first checks the caller against the permission ids in BerechtigungsobjektIdsAnzeigen and
 * returns Forbid if none is granted. It then builds an EF Core query from a manager's
 * EntityQueryBase and link tables in ApiEnvironment.DbContext, orders it by Id and either pages it
 * through CollectionOf.FromQueryableAsync or reads a single row. The group and module listings
 * share a GroupJoin shape whose result selector comes from WithTypeAggregation, and the actuator
 * and door component listings share one actor subquery.
 */
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Middleware.V1.DTOs;
using blueControlAPI.Helper.Extensions;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Middleware.V1.Controllers;

[ApiController]
[Route(template: "middleware/V1/authorizationGroups")]
public sealed partial class AuthorizationGroupController : MiddlewareControllerBase
{
    /// <summary>
    /// Supplies the base query for groups; every endpoint starts from its EntityQueryBase.
    /// </summary>
    private readonly IBerechtigungsgruppenManager _berechtigungsgruppenManager;
    /// <summary>
    /// Source of the actor rows that GetActuators filters and projects.
    /// </summary>
    private readonly IAktorenManager               _aktorenManager;
    /// <summary>
    /// Source of the door component rows that GetDoorComponents filters and projects.
    /// </summary>
    private readonly ITuerkomponentenManager       _tuerkomponentenManager;
    /// <summary>
    /// Used only for the permission check at the start of each action, through
    /// IsBenutzerBerechtigt.
    /// </summary>
    private readonly IBenutzergruppeBerechtigungenManager _berechtigungsManager;

    /// <summary>
    /// Berechtigungsobjekt-IDs, die für den Zugriff auf AuthorizationGroup-Endpoints benötigt werden.
    /// </summary>
    private static readonly IReadOnlyCollection<BenutzergruppeBerechtigungDTO.BerechtigungsobjektId>
        BerechtigungsobjektIdsAnzeigen =
        [
            BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungenAnzeigen
        ];

    /// <summary>
    /// Dependencies arrive by constructor injection, and apiEnvironment goes to the base class,
    /// which the actions read as ApiEnvironment for the DbContext and the Mapper.
    /// </summary>
    public AuthorizationGroupController(IApiEnvironment         apiEnvironment,         IBerechtigungsgruppenManager berechtigungsgruppenManager,
                                        IAktorenManager         aktorenManager,         ITuerkomponentenManager       tuerkomponentenManager,
                                        IBenutzergruppeBerechtigungenManager berechtigungsManager) : base(apiEnvironment)
    {
        _berechtigungsgruppenManager = berechtigungsgruppenManager;
        _aktorenManager              = aktorenManager;
        _tuerkomponentenManager      = tuerkomponentenManager;
        _berechtigungsManager        = berechtigungsManager;
    }

    /// <summary>
    /// A property rather than a field, so each access composes a new, not yet executed query that
    /// callers extend with OrderBy or FirstOrDefaultAsync. GroupJoin keeps every group even when it
    /// has no matching actor link, so groups without actors are still listed. Only actor links
    /// whose Berechtigungsart is ZuordnungAktorZuGruppenschliessung reach the result selector,
    /// which maps each group with the type value from WithTypeAggregation into an
    /// AuthorizationGroupDto.
    /// </summary>
    private IQueryable<AuthorizationGroupDto> AuthorizationGroupDtoQueryBase =>
        _berechtigungsgruppenManager.EntityQueryBase
                                    .GroupJoin(inner:             ApiEnvironment.DbContext.AktorZuBerechtigungsgruppen
                                                                                .Where(azbg => azbg.Berechtigungsart 
                                                                                             == BerechtigungsArtAktorZuBerechtigungsgruppe
                                                                                                                       .ZuordnungAktorZuGruppenschliessung),
                                               outerKeySelector: bg   => bg.Id,
                                               innerKeySelector: azbg => azbg.BerechtigungsgruppeId,
                                               resultSelector: WithTypeAggregation<Berechtigungsgruppe, AktorZuBerechtigungsgruppe, AuthorizationGroupDto>(
                                                          (bg, type) => new AuthorizationGroupDto
                                                          {
                                                              Id        = bg.Id,
                                                              Name      = bg.Gruppenbezeichnung,
                                                              TenantId  = bg.MandantId,
                                                              Type      = type,
                                                              ChangedAt = bg.Geaendert,
                                                          }));

    /// <summary>
    /// Lists all groups visible through the manager's base query; skip, take and includeTotalCount
    /// are passed unchanged to FromQueryableAsync, so a request without them sends skip 0 and take
    /// -1.
    /// </summary>
    [HttpGet]
    public async Task<Results<JsonOkResult<CollectionOf<AuthorizationGroupDto>>, ForbidHttpResult>> GetItems(
        int  skip               = 0,
        int  take               = -1,
        bool includeTotalCount = true)
    {
        // Any over the permission id collection means holding any one of the listed permissions is
        // enough; with the single entry today, that one permission is required.
        if(!BerechtigungsobjektIdsAnzeigen.Any(_berechtigungsManager.IsBenutzerBerechtigt))
            return TypedResults.Forbid();

        // Ordering by Id before paging gives a fixed row order, so the same skip and take return
        // the same slice from one request to the next.
        var result = AuthorizationGroupDtoQueryBase.OrderBy(e => e.Id);
        // The serializer metadata from SerializerContext must match the value's type, here the
        // collection of group DTOs.
        return TypedResults.Ok(value: await CollectionOf<AuthorizationGroupDto>.FromQueryableAsync(queryable:           result,
                                                                                       skip:                skip,
                                                                                       take:                take,
                                                                                       includeTotalCount:   includeTotalCount),
                               jsonTypeInfo: SerializerContext.CollectionOfAuthorizationGroupDto);
    }

    /// <summary>
    /// The long route constraint makes a non-numeric id fail to match this route instead of
    /// reaching the action.
    /// </summary>
    [HttpGet("{id:long}")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    public async Task<Results<JsonOkResult<AuthorizationGroupDto>, ForbidHttpResult>> GetById(long id)
    {
        // Same permission gate as the listing, so single reads and listings need the same rights.
        if(!BerechtigungsobjektIdsAnzeigen.Any(_berechtigungsManager.IsBenutzerBerechtigt))
            return TypedResults.Forbid();

        // A missing id makes FirstOrDefaultAsync return null, which throws ObjectIsNull; the
        // result union has no not-found branch, so that response is built outside this method.
        var result = await AuthorizationGroupDtoQueryBase
                             .FirstOrDefaultAsync(e => e.Id == id) ?? throw new ObjectIsNull();
        return TypedResults.Ok(value: result,
                               jsonTypeInfo: SerializerContext.AuthorizationGroupDto);
    }

    /// <summary>
    /// Lists the modules attached to one group. A parentId that matches no group, or a group
    /// without matching links, yields an empty collection rather than an error.
    /// </summary>
    [HttpGet("{parentId:long}/modules")]
    public async Task<Results<JsonOkResult<CollectionOf<AuthorizationGroupModuleDto>>, ForbidHttpResult>> GetModuleItems(
        long  parentId,
        int  skip               = 0,
        int  take               = -1,
        bool includeTotalCount = true)
    {
        // Permission is checked before any query is built, so a forbidden caller causes no
        // database access.
        if(!BerechtigungsobjektIdsAnzeigen.Any(_berechtigungsManager.IsBenutzerBerechtigt))
            return TypedResults.Forbid();

        // The inner Join keeps only module links of the kind ZuordnungAktorZuGruppenschliessung
        // and swaps each group row for its linked module. A module linked twice to the group in
        // this way appears twice. The following GroupJoin attaches actor-to-module links of kind
        // ZuordnungAktorZuGruppenbaustein and, like the group query, keeps modules without any
        // such link.
        var result = _berechtigungsgruppenManager.EntityQueryBase
                                                 .Where(bg => bg.Id == parentId)
                                                 .Join(inner: ApiEnvironment.DbContext.BerechtigungsgruppenbausteinZuBerechtigungsgruppen
                                                                            .Where(bgbzbg => bgbzbg
                                                                                      .Berechtigungsart 
                                                                                == BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe
                                                                                              .ZuordnungAktorZuGruppenschliessung),
                                                       outerKeySelector: bg     => bg.Id,
                                                       innerKeySelector: bgbzbg => bgbzbg.BerechtigungsgruppeId,
                                                       resultSelector: (bg, bgbzbg) => bgbzbg.Berechtigungsgruppenbaustein)
                                                 .GroupJoin(inner: ApiEnvironment.DbContext.AktorZuBerechtigungsgruppenbausteinen
                                                                            .Where(azbgb => azbgb
                                                                                      .Berechtigungsart
                                                                                == BerechtigungsArtAktorZuBerechtigungsgruppenbaustein
                                                                                              .ZuordnungAktorZuGruppenbaustein),
                                                       outerKeySelector: bgb => bgb.Id,
                                                       innerKeySelector: azbgb => azbgb.BerechtigungsgruppenbausteinId,
                                                       resultSelector: WithTypeAggregation<Berechtigungsgruppenbaustein, AktorZuBerechtigungsgruppenbaustein, AuthorizationGroupModuleDto>(
                                                                           (bgb, type)
                                                                           => new AuthorizationGroupModuleDto
                                                                              {
                                                                                  Id = bgb.Id,
                                                                                  Name = bgb.Gruppenbausteinbezeichnung,
                                                                                  TenantId = bgb.MandantId,
                                                                                  Type = type,
                                                                                  ChangedAt = bgb.Geaendert
                                                                              }))
                                                 .OrderBy(e => e.Id);
        // Paging runs on the module query ordered by Id, so skip and take count modules, not
        // links.
        return TypedResults.Ok(value: await CollectionOf<AuthorizationGroupModuleDto>.FromQueryableAsync(queryable:           result,
                                                                                             skip:                skip,
                                                                                             take:                take,
                                                                                             includeTotalCount:   includeTotalCount),
                               jsonTypeInfo: SerializerContext.CollectionOfAuthorizationGroupModuleDto);
    }

    /// <summary>
    /// Lists the actuators assigned to one group through actor links of kind
    /// ZuordnungAktorZuGruppenschliessung.
    /// </summary>
    [HttpGet("{parentId:long}/actuators")]
    public async Task<Results<JsonOkResult<CollectionOf<ActuatorDto>>, ForbidHttpResult>> GetActuators(
        long  parentId,
        int  skip               = 0,
        int  take               = -1,
        bool includeTotalCount = true)
    {
        // Same permission gate as the other endpoints.
        if(!BerechtigungsobjektIdsAnzeigen.Any(_berechtigungsManager.IsBenutzerBerechtigt))
            return TypedResults.Forbid();

        // Only defines a subquery and runs nothing here. It is used inside the following Where, so
        // the database evaluates it as part of the actor query.
        var aktorQueryable = _berechtigungsgruppenManager.EntityQueryBase
                                                         .Where(bg => bg.Id == parentId)
                                                         .Join(inner: ApiEnvironment.DbContext.AktorZuBerechtigungsgruppen
                                                                                    .Where(azbg => azbg
                                                                                              .Berechtigungsart 
                                                                                        == BerechtigungsArtAktorZuBerechtigungsgruppe
                                                                                                      .ZuordnungAktorZuGruppenschliessung),
                                                               outerKeySelector: bg   => bg.Id,
                                                               innerKeySelector: azbg => azbg.BerechtigungsgruppeId,
                                                               resultSelector: (bg, azbg) => azbg.Aktor);
        // Filtering the actor table with Any, rather than returning the joined rows, lists each
        // actor once even if it has several links to the group. The projection to ActuatorDto
        // through the mapper runs before OrderBy, so the ordering uses the DTO's Id.
        var query = _aktorenManager.EntityQueryBase
                                   .Where(tr => aktorQueryable.Any(a => a.Id == tr.Id))
                                   .SafeProjectTo<Aktor, ActuatorDto>(ApiEnvironment.Mapper)
                                   .OrderBy(e => e.Id);
        // An unknown parentId makes the subquery empty, so the response is an empty page rather
        // than an error.
        return TypedResults.Ok(value: await CollectionOf<ActuatorDto>.FromQueryableAsync(queryable:           query,
                                                                                         skip:                skip,
                                                                                         take:                take,
                                                                                         includeTotalCount:   includeTotalCount),
                               jsonTypeInfo: SerializerContext.CollectionOfActuatorDto);
    }

    /// <summary>
    /// Lists the door components reached through the group's actors, not through a direct link from
    /// group to door component.
    /// </summary>
    [HttpGet("{parentId:long}/doorComponents")]
    public async Task<Results<JsonOkResult<CollectionOf<DoorComponentDto>>, ForbidHttpResult>> GetDoorComponents(
        long  parentId,
        int  skip               = 0,
        int  take               = -1,
        bool includeTotalCount = true)
    {
        // Same permission gate as the other endpoints.
        if(!BerechtigungsobjektIdsAnzeigen.Any(_berechtigungsManager.IsBenutzerBerechtigt))
            return TypedResults.Forbid();

        // Same actor subquery as in GetActuators; it is built again here rather than shared.
        var aktorQueryable = _berechtigungsgruppenManager.EntityQueryBase
                                                         .Where(bg => bg.Id == parentId)
                                                         .Join(inner: ApiEnvironment.DbContext.AktorZuBerechtigungsgruppen
                                                                                    .Where(azbg => azbg
                                                                                              .Berechtigungsart 
                                                                                        == BerechtigungsArtAktorZuBerechtigungsgruppe
                                                                                                      .ZuordnungAktorZuGruppenschliessung),
                                                               outerKeySelector: bg   => bg.Id,
                                                               innerKeySelector: azbg => azbg.BerechtigungsgruppeId,
                                                               resultSelector: (bg, azbg) => azbg.Aktor);
        // A door component matches when any linked actor's TuerkomponenteId equals its Id. For
        // example, three actors of the group on the same door component give one row for it, and
        // actors whose TuerkomponenteId matches no door component add nothing.
        var query = _tuerkomponentenManager.EntityQueryBase
                                           .Where(tr => aktorQueryable.Any(a => a.TuerkomponenteId == tr.Id))
                                           .SafeProjectTo<Tuerkomponente, DoorComponentDto>(ApiEnvironment.Mapper)
                                           .OrderBy(e => e.Id);
        // Paging counts door components after this de-duplication, so the total may be smaller
        // than the number of actuators for the same group.
        return TypedResults.Ok(value: await CollectionOf<DoorComponentDto>.FromQueryableAsync(queryable:           query,
                                                                                              skip:                skip,
                                                                                              take:                take,
                                                                                              includeTotalCount:   includeTotalCount),
                               jsonTypeInfo: SerializerContext.CollectionOfDoorComponentDto);
    }
}
