using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using static blueControlAPI.Datamodell.DTO.BerechtigungDTO;
using static blueControlAPI.Datamodell.DTO.SchliessmediumDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

using System.Linq.Expressions;

namespace blueControlAPI.Middleware.V1.Controllers;

/// Identifikationsmedien-Verwaltung
/// <remarks>
/// <para>
/// Das ist der primäre Endpunkt für Schliessmedien.
/// Neue Implementierungen sollten diesen Endpunkt verwenden.
/// </para>
/// <para>Unterstützte Features:<br/>
/// <list type="bullet">
/// <item>Suchen und Filtern</item>
/// <item>Sperren und Entsperren</item>
/// </list>
/// </para>
/// </remarks>
[ApiController]
[Route("middleware/V1/identificationmedia")]
public sealed class IdentificationMediumController(
    IApiEnvironment apiEnvironment,
    IBenutzergruppeBerechtigungenManager benutzergruppeBerechtigungenManager,
    IBerechtigungenManager berechtigungenManager,
    IFiltrationProvider<Schliessmedium> filtrationProvider,
    ISchliessmedienManager identmedienManager,
    IIdentmediumSperrungWorker identmediumSperrungWorker,
    IPersonManager personManager,
    IPermissionManager permissionManager,
    IZeitprofilHeaderManager zeitprofilHeaderManager,
    IAufbuchberechtigungenManager aufbuchberechtigungenManager)
    : MiddlewareControllerBase(apiEnvironment)
{
    private readonly IBenutzergruppeBerechtigungenManager _BenutzergruppeBerechtigungenManager =
        benutzergruppeBerechtigungenManager;

    private readonly IBerechtigungenManager _BerechtigungenManager =
        berechtigungenManager;

    private readonly IFiltrationProvider<Schliessmedium> _FiltrationProvider =
        filtrationProvider;

    private readonly ISchliessmedienManager _IdentmedienManager =
        identmedienManager;

    private readonly IIdentmediumSperrungWorker _IdentmediumSperrungWorker =
        identmediumSperrungWorker;

    private readonly IPersonManager _PersonManager =
        personManager;

    private readonly IPermissionManager _PermissionManager =
        permissionManager;

    private readonly IZeitprofilHeaderManager _ZeitprofilHeaderManager =
        zeitprofilHeaderManager;

    private readonly IAufbuchberechtigungenManager _AufbuchberechtigungenManager =
        aufbuchberechtigungenManager;

    /// Identifikationsmedien aus mehreren Berechtigungsgruppen zusammenfassen
    /// <remarks>
    /// <para>Synchrone Aktion.</para>
    /// <para>Optimiert für das Abrufen von vielen Objekten bei jedem neuen
    /// Abfragen.</para>
    /// <para>Unterstützte Filter in <c>filter</c> beinhalten
    /// (ohne Kodierung):
    /// <br/>
    /// <p>Für <b>Zeitbasierte Felder</b>: Für Felder, welche mehrere Kriterien
    /// zusammenfassen, werden die Zeitwerte mit einem Bindestrich (<c>-</c>)
    /// voneinander getrennt.
    /// </p>
    /// <list type="bullet">
    /// <item><c>           </c> entspricht dem exakten Zeitpunkt</item>
    /// <item><br /><c>&lt;t   </c> entspricht den Werten davor</item>
    /// <item><br /><c>&lt;t-  </c> entspricht den Werten vor oder gleich Zeitpunkt
    /// </item>
    /// <item><br /><c>-t      </c> entspricht den Werten danach
    /// </item>
    /// <item><br /><c>-t-     </c> entspricht den Werten nach oder gleich Zeitpunkt
    /// </item>
    /// <item><br /><c> 1-2    </c> entspricht dem Bereich zwischen den beiden Werten
    /// </item>
    /// <item><br /><c> 1-2-   </c> entspricht dem Bereich zwischen oder gleich
    /// beiden Zeitwerten</item>
    /// </list>
    /// <para>Beide Leerzeichen müssen HTML kodiert sein - somit werden sie beim
    /// Absenden vom Browser zu <c>+</c> umgewandelt.</para>
    /// </para>
    /// </remarks>
    [HttpGet(Order = 5)]
    public async Task<Results<
        JsonOkResult<CollectionOf<IdentificationMediumDto>>, ForbidHttpResult>> GetItemsAsync(
        string filterText = null,
        [Microsoft.AspNetCore.Mvc.FromQuery]
        [Microsoft.AspNetCore.Mvc.Bind(Prefix = "filter")]
        Dictionary<string, string> filter = null,
        int skip = 0,
        int take = 50,
        bool includeTotalCount = true)
    {
        // The view right is checked first. Media flagged General are then filtered out unless the
        // caller also holds the general view right.
        var hasBerechtigung = await _BenutzergruppeBerechtigungenManager
            .IsBenutzerBerechtigtAsync(
                BerechtigungsobjektId.SchliessmedienAnzeigen);

        if (!hasBerechtigung)
        {
            return TypedResults.Forbid();
        }

        var filteredItems = _FiltrationProvider
            .GetFilteredItems<IdentificationMediumDto>(filterText, filter);

        var hasBerechtigungGeneral = await _BenutzergruppeBerechtigungenManager
            .IsBenutzerBerechtigtAsync(
                BerechtigungsobjektId.GeneralschliessmedienAnzeigen);

        if (!hasBerechtigungGeneral)
        {
            // Applied before paging, so skip, take and the total count only cover visible media.
            filteredItems = filteredItems
                .Where(x => x.IsGeneralAuthorization != true);
        }

        var result =
            await CollectionOf<IdentificationMediumDto>.FromQueryableAsync(
                filteredItems,
                skip: skip,
                take: take,
                includeTotalCount: includeTotalCount);

        return result.Ok(MiddlewareControllerBase.SerializerContext
            .CollectionOfIdentificationMediumDto);
    }

    #region GetById - #############################

    /// Identifikationsmedium
    /// <returns>Item</returns>
    /// <response code="200">Erfolgreich</response>
    /// <response code="403">Keine Berechtigung</response>
    /// <response code="404">Ressource nicht gefunden</response>
    [HttpGet("{id}", Order = 10)]
    public async Task<Results<
        JsonOkResult<IdentificationMediumDto>, NotFound, ForbidHttpResult>>
        GetByIdAsync(long id)
    {
        var hasBerechtigung = await _BenutzergruppeBerechtigungenManager
            .IsBenutzerBerechtigtAsync(
                BerechtigungsobjektId.SchliessmedienAnzeigen);

        if (!hasBerechtigung)
        {
            return TypedResults.Forbid();
        }

        var query = _IdentmedienManager.EntityQueryBase
            .SafeProjectTo<Schliessmedium, IdentificationMediumDto>(ApiEnvironment.Mapper);

        var identmedium = await query
            .FirstOrDefaultAsync(im => im.Id == id);

        // A General medium the caller may not see answers 404 rather than 403, so its existence is
        // not revealed. The general right is only queried when the medium is General.
        if (identmedium is null ||
            identmedium.IsGeneralAuthorization &&
            await _BenutzergruppeBerechtigungenManager.IsBenutzerBerechtigtAsync(
                BerechtigungsobjektId.GeneralschliessmedienAnzeigen) is false)
        {
            return TypedResults.NotFound();
        }

        return identmedium.Ok(MiddlewareControllerBase.SerializerContext
            .IdentificationMediumDto);
    }
    #endregion

    #region Update - #############################

    /// Identifikationsmedium aktualisieren
    /// <param name="identificationMedium">Identifikationsmedium Objekt</param>
    /// <response code="200">Erfolgreich</response>
    /// <response code="403">Keine Berechtigung</response>
    /// <response code="404">Ressource nicht gefunden</response>
    [HttpPut("{id:long}")]
    [Microsoft.AspNetCore.Mvc.ProducesResponseType<StandardErrorDto>(
        StatusCodes.Status400BadRequest, "application/json")]
    public async Task<Results<
        JsonOkResult<IdentificationMediumDto>, NotFound, ForbidHttpResult>>
    PutByIdAsync(long id,
        [Microsoft.AspNetCore.Mvc.FromBody]
        IdentificationMediumSetDto identificationMedium)
    {
        var hasBerechtigung = await _BenutzergruppeBerechtigungenManager
            .IsBenutzerBerechtigtAsync(
                BerechtigungsobjektId.SchliessmedienBearbeiten);

        if (!hasBerechtigung)
        {
            return TypedResults.Forbid();
        }

        var identmedium = await _IdentmedienManager.GetByIdExternalAsync(id);

        if (identmedium == null)
        {
            return TypedResults.NotFound();
        }

        // General media can never be edited through this endpoint, even with the edit right.
        if (identmedium.General)
        {
            return TypedResults.Forbid();
        }

        // Defective media and media without Aufbuchung are rejected with exceptions rather than
        // typed results, so the response comes from whatever handles those exceptions.
        if (identmedium.Defekt)
        {
            throw new SchliessmediumIsDefect();
        }

        if (!identmedium.Aufbuchung)
        {
            throw new SchliessmediumIsNoVnSchliessmedium();
        }

        #region update settings - ####

        // Each field is written only when it is given and differs from the stored value. The
        // medium is saved once at the end and only if something changed, so a request with nothing
        // new writes nothing.
        var updateIdentmedium = false;

        // Null time profiles are ignored, so this endpoint cannot clear a profile, only replace it
        // with an existing one.
        if (identificationMedium.TimeProfile_1 is { } timeProfile1 &&
            timeProfile1 != identmedium.Zeitprofilreferenz1Id)
        {
            var validTimeProfile = await _ZeitprofilHeaderManager
                .EntityDbSet
                .AnyAsync(zp => zp.Id == timeProfile1);

            if (!validTimeProfile)
            {
                throw new ZeitprofilNotFound();
            }

            identmedium.Zeitprofilreferenz1Id = timeProfile1;
            updateIdentmedium = true;
        }

        if (identificationMedium.TimeProfile_2 is { } timeProfile2 &&
            timeProfile2 != identmedium.Zeitprofilreferenz2Id)
        {
            var validTimeProfile = await _ZeitprofilHeaderManager
                .EntityDbSet
                .AnyAsync(zp => zp.Id == timeProfile2);

            if (!validTimeProfile)
            {
                throw new ZeitprofilNotFound();
            }

            identmedium.Zeitprofilreferenz2Id = timeProfile2;
            updateIdentmedium = true;
        }

        if (identificationMedium.TimeProfile_3 is { } timeProfile3 &&
            timeProfile3 != identmedium.Zeitprofilreferenz3Id)
        {
            var validTimeProfile = await _ZeitprofilHeaderManager
                .EntityDbSet
                .AnyAsync(zp => zp.Id == timeProfile3);

            if (!validTimeProfile)
            {
                throw new ZeitprofilNotFound();
            }

            identmedium.Zeitprofilreferenz3Id = timeProfile3;
            updateIdentmedium = true;
        }

        if (identificationMedium.BookUpIntervalId is { } bookUpIntervalId &&
            bookUpIntervalId != identmedium.AufbuchintervallId)
        {
            var validBookUpInterval = await _AufbuchberechtigungenManager
                .EntityDbSet
                .AnyAsync(ab => ab.Id == bookUpIntervalId);

            if (!validBookUpInterval)
            {
                throw new SchliessmediumAufbuchIntervallNotValid();
            }

            identmedium.AufbuchintervallId = bookUpIntervalId;
            updateIdentmedium = true;
        }

        // A missing end means no upper limit and maps to ApiConst.MaxBlueEvoDate. Both ends are
        // clamped to the epoch before comparing. An end before the start is rejected; an equal
        // start and end is accepted.
        if (identificationMedium.BookUpPermittedInterval is { } interval)
        {
            var start = interval.Start.ClampToEpoch();
            var end = interval.End.HasValue
                ? interval.End.Value.ClampToEpoch()
                : ApiConst.MaxBlueEvoDate;

            if (end < start)
            {
                throw new BerechtigungZeitbereichUngueltig();
            }

            if (start != identmedium.Aufbuchungszeitraumvon ||
                end != identmedium.Aufbuchungszeitraumbis)
            {
                identmedium.Aufbuchungszeitraumvon = start;
                identmedium.Aufbuchungszeitraumbis = end;
                updateIdentmedium = true;

                // For booking interval id 1 the validity period follows the booking window. This
                // uses the interval id after any change made above in the same request.
                if (identmedium.AufbuchintervallId == 1)
                {
                    identmedium.GueltigVon =
                        identmedium.Aufbuchungszeitraumvon;
                    identmedium.GueltigBis =
                        identmedium.Aufbuchungszeitraumbis;
                }
            }
        }

        if (updateIdentmedium)
        {
            await _IdentmedienManager.UpdateAsync(
                id,
                identmedium,
                true,
                ApiEnvironment.GetUserPrincipal(),
                true);
        }

        #endregion

        // Re-reads through the projection so the response also reflects the stored state when
        // nothing was written.
        var query = _IdentmedienManager.EntityQueryBase
            .SafeProjectTo<Schliessmedium, IdentificationMediumDto>(ApiEnvironment.Mapper);

        var result = await query
            .FirstOrDefaultAsync(im => im.Id == id);

        return result.Ok(MiddlewareControllerBase.SerializerContext
            .IdentificationMediumDto);
    }
    #endregion


    #region GetSynchronizationStatus - #############

    /// Identifikationsmedien Synchronisationsstatus aus mehreren Berechtigungsgruppen zusammenfassen
    /// <remarks>
    /// <para>Synchrone Aktion.</para>
    /// <para>Optimiert für das Abrufen von vielen Objekten bei jedem neuen
    /// Abfragen.</para>
    /// <para>Unterstützte Filter in <c>filter</c> beinhalten
    /// (ohne Kodierung):
    /// <br/>
    /// <p>Für <b>Zeitbasierte Felder</b>: Für Felder, welche mehrere Kriterien
    /// zusammenfassen, werden die Zeitwerte mit einem Bindestrich (<c>-</c>)
    /// voneinander getrennt.
    /// </p>
    /// <list type="bullet">
    /// <item><c>           </c> entspricht dem exakten Zeitpunkt</item>
    /// <item><br /><c>&lt;t   </c> entspricht den Werten davor</item>
    /// <item><br /><c>&lt;t-  </c> entspricht den Werten vor oder gleich Zeitpunkt
    /// </item>
    /// <item><br /><c>-t      </c> entspricht den Werten danach
    /// </item>
    /// <item><br /><c>-t-     </c> entspricht den Werten nach oder gleich Zeitpunkt
    /// </item>
    /// <item><br /><c> 1-2    </c> entspricht dem Bereich zwischen den beiden Werten
    /// </item>
    /// <item><br /><c> 1-2-   </c> entspricht dem Bereich zwischen oder gleich
    /// beiden Zeitwerten</item>
    /// </list>
    /// <para>Beide Leerzeichen müssen HTML kodiert sein - somit werden sie beim
    /// Absenden vom Browser zu <c>+</c> umgewandelt.</para>
    /// </para>
    /// </remarks>
    [HttpGet("synchronizationStatus")]
    public async Task<Results<
        JsonOkResult<CollectionOf<IdentificationMediumSynchronizationStatusDto>>,
        ForbidHttpResult>>
    GetSynchronizationStatusAsync(
        string filterText = null,
        [Microsoft.AspNetCore.Mvc.FromQuery]
        [Microsoft.AspNetCore.Mvc.Bind(Prefix = "filter")]
        Dictionary<string, string> filter = null,
        int skip = 0,
        int take = 50,
        bool includeTotalCount = true)
    {
        var hasBerechtigung = await _BenutzergruppeBerechtigungenManager
            .IsBenutzerBerechtigtAsync(
                BerechtigungsobjektId.SchliessmedienAnzeigen);

        if (!hasBerechtigung)
        {
            return TypedResults.Forbid();
        }

        var filteredItems = _FiltrationProvider
            .GetFilteredItems<IdentificationMediumDto>(filterText, filter);

        var hasBerechtigungGeneral = await _BenutzergruppeBerechtigungenManager
            .IsBenutzerBerechtigtAsync(
                BerechtigungsobjektId.GeneralschliessmedienAnzeigen);

        if (!hasBerechtigungGeneral)
        {
            filteredItems = filteredItems
                .Where(x => x.IsGeneralAuthorization != true);
        }

        // Only one page of ids is paged here; the sync status is then fetched for exactly those
        // ids. The total count comes from the id query, not from the status list.
        var idCollection =
            await CollectionOf<long>.FromQueryableAsync(
                filteredItems.Select(im => im.Id),
                skip: skip,
                take: take,
                includeTotalCount: includeTotalCount);

        var result = (await _PermissionManager.GetSyncStatusAsync(
                idCollection.Data.AsReadOnlyCollection(),
                id => idCollection.Data.Contains(id)))
            .ToList();

        return new CollectionOf<IdentificationMediumSynchronizationStatusDto>(
                idCollection.TotalCount, result)
            .Ok(MiddlewareControllerBase.SerializerContext
                .CollectionOfIdentificationMediumSynchronizationStatusDto);
    }
    #endregion

    #region GetSynchronizationStatusById - #############

    /// Identifikationsmedien Synchronisationsstatus
    /// <returns>Item</returns>
    /// <response code="200">Erfolgreich</response>
    /// <response code="403">Keine Berechtigung</response>
    /// <response code="404">Ressource nicht gefunden</response>
    [HttpGet("{id:long}/synchronizationStatus")]
    public async Task<Results<JsonOkResult<
        IdentificationMediumSynchronizationStatusDto>,
        NotFound,
        ForbidHttpResult>>
    GetSynchronizationStatusByIdAsync(long id)
    {
        var (unauthorized, identmedium) = await GetByIdIfAuthorizedAsync(
            id,
            BerechtigungsobjektId.SchliessmedienAnzeigen,
            BerechtigungsobjektId.GeneralschliessmedienAnzeigen);

        if (unauthorized)
        {
            return TypedResults.Forbid();
        }

        if (identmedium == null)
        {
            return TypedResults.NotFound();
        }

        // Single expects exactly one status entry for an id already confirmed to exist; any other
        // count throws.
        var result = (await _PermissionManager.GetSyncStatusAsync(
                new[] { id },
                i => i == id))
            .Single();

        return result.Ok(MiddlewareControllerBase.SerializerContext
            .IdentificationMediumSynchronizationStatusDto);
    }
    #endregion


    #region GetActuatorPermissionsById - #############

    /// <summary>
    /// Short query names (a, dc, d, ...) keep URLs short. Null door lists become empty lists, while
    /// null actuator, group and module lists are passed on as null. Permission types are sent to
    /// the filters as their integer values.
    /// </summary>
    public record GetActuatorPermissionsFilter(
        [Microsoft.AspNetCore.Mvc.FromQuery(Name = "a")]
        List<long> ActuatorIds,
        [Microsoft.AspNetCore.Mvc.FromQuery(Name = "dc")]
        List<long> DoorComponentIds,
        [Microsoft.AspNetCore.Mvc.FromQuery(Name = "d")]
        List<long> DoorIds,
        [Microsoft.AspNetCore.Mvc.FromQuery(Name = "dt")]
        List<long> DoorTypeIds,
        [Microsoft.AspNetCore.Mvc.FromQuery(Name = "dg")]
        List<long> DoorGroupIds,
        [Microsoft.AspNetCore.Mvc.FromQuery(Name = "odc")]
        bool? OnlineDoorComponent,
        [Microsoft.AspNetCore.Mvc.FromQuery(Name = "ag")]
        List<long> AuthorizationGroupIds,
        [Microsoft.AspNetCore.Mvc.FromQuery(Name = "agm")]
        List<long> AuthorizationGroupModuleIds,
        [Microsoft.AspNetCore.Mvc.FromQuery(Name = "tp")]
        List<SingleActuatorPermissionType> TargetPermissionTypes,
        [Microsoft.AspNetCore.Mvc.FromQuery(Name = "vf")]
        DateTime? ValidFromMin,
        [Microsoft.AspNetCore.Mvc.FromQuery(Name = "vt")]
        DateTime? ValidToMax)
        :
        IAktorQueryParameters,
        IBerechtigungsgruppenbausteinQueryParameters,
        IBerechtigungsgruppenQueryParameters,
        ICommonQueryParameters
    {
        List<long> IAktorQueryParameters.Aktoren => ActuatorIds;

        List<long> IAktorQueryParameters.Tuerkomponenten =>
            DoorComponentIds ?? [];

        List<long> IAktorQueryParameters.Tueren =>
            DoorIds ?? [];

        List<long> IAktorQueryParameters.Tuerarten =>
            DoorTypeIds ?? [];

        List<long> IAktorQueryParameters.Tuergruppen =>
            DoorGroupIds ?? [];

        bool? IAktorQueryParameters.OnlineTuerkomponenten =>
            OnlineDoorComponent;

        List<long> IBerechtigungsgruppenbausteinQueryParameters.Berechtigungsgruppenbausteine =>
            AuthorizationGroupModuleIds;

        List<long> IBerechtigungsgruppenQueryParameters.Berechtigungsgruppen =>
            AuthorizationGroupIds;

        List<int> ICommonQueryParameters.Berechtigungsarten =>
            TargetPermissionTypes?.Cast<int>().ToList();

        DateTime? ICommonQueryParameters.GueltigVon => ValidFromMin;

        DateTime? ICommonQueryParameters.GueltigBis => ValidToMax;
    }

    /// Actuator berechtigungen aufgelistet nach Schliessmedium
    /// <returns>Item</returns>
    /// <remarks>
    /// <para>Unterstützte Filter in <param name="queryParameters"> beinhalten
    /// (ohne Kodierung):
    /// <br/>
    /// <p>Für <b>Zeitbasierte Felder</b>: Für Felder, welche mehrere Kriterien
    /// zusammenfassen, werden die Zeitwerte mit einem Bindestrich (<c>-</c>)
    /// voneinander getrennt.
    /// </p>
    /// <list type="bullet">
    /// <item><c>           </c> entspricht dem exakten Zeitpunkt</item>
    /// <item><br /><c>&lt;t   </c> entspricht den Werten davor</item>
    /// <item><br /><c>&lt;t-  </c> entspricht den Werten vor oder gleich Zeitpunkt</item>
    /// <item><br /><c>-t      </c> entspricht den Werten danach</item>
    /// <item><br /><c>-t-     </c> entspricht den Werten nach oder gleich Zeitpunkt</item>
    /// <item><br /><c> 1-2    </c> entspricht dem Bereich zwischen den beiden Werten</item>
    /// <item><br /><c> 1-2-   </c> entspricht dem Bereich zwischen oder gleich beiden Zeitwerten</item>
    /// </list>
    /// <para>Beide Leerzeichen müssen HTML kodiert sein - somit werden sie beim
    /// Absenden vom Browser zu <c>+</c> umgewandelt</para>.
    /// </para>
    /// </remarks>
    /// <response code="200">Erfolgreich</response>
    /// <response code="403">Keine Berechtigung</response>
    /// <response code="404">Ressource nicht gefunden</response>
    [HttpGet("{id:long}/permissions/actuators")]
    [CheckBerechtigung(
        BerechtigungsobjektId.BerechtigungsmatrixPersonenAnzeigen)]
    public async Task<Results<
        JsonOkResult<CollectionOf<SingleActuatorPermissionDto>>, NotFound, ForbidHttpResult>>
    GetActuatorPermissionsByIdAsync(long id,
        [Microsoft.AspNetCore.Mvc.FromQuery]
        GetActuatorPermissionsFilter queryParameters,
        int skip = 0,
        int take = 50,
        bool includeTotalCount = true)
    {
        // The actuator filters run before the medium restriction, and the rest run after it. The
        // ordering by Id keeps skip and take stable between pages.
        var query = _BerechtigungenManager.FilteredEinzelschliessungQueryBase
            .ApplyAktorFilters(queryParameters)
            .Where(e => e.SchliessmediumId == id)
            .ApplyOptionaleBerechtigungsgruppenbausteinFilters(queryParameters)
            .ApplyOptionaleBerechtigungsgruppenFilters(queryParameters)
            .ApplyGeneralFilters(queryParameters)
            .OrderBy(e => e.Id)
            .SafeProjectTo<Einzelschliessung, SingleActuatorPermissionDto>(
                ApiEnvironment.Mapper);

        var result =
            await CollectionOf<SingleActuatorPermissionDto>.FromQueryableAsync(
                query,
                skip: skip,
                take: take,
                includeTotalCount: includeTotalCount);

        return result.Ok(MiddlewareControllerBase.SerializerContext
            .CollectionOfSingleActuatorPermissionDto);
    }
    #endregion

    #region GetAuthorizationGroupPermissionsById - #############

    public record AuthorizationGroupPermissionsFilter(
        [Microsoft.AspNetCore.Mvc.FromQuery(Name = "ag")]
        List<long> AuthorizationGroupIds,
        [Microsoft.AspNetCore.Mvc.FromQuery(Name = "tp")]
        List<AuthorizationGroupPermissionType> TargetPermissionTypes,
        [Microsoft.AspNetCore.Mvc.FromQuery(Name = "vf")]
        DateTime? ValidFromMin,
        [Microsoft.AspNetCore.Mvc.FromQuery(Name = "vt")]
        DateTime? ValidToMax)
        :
        IBerechtigungsgruppenQueryParameters,
        ICommonQueryParameters
    {
        List<long> IBerechtigungsgruppenQueryParameters.Berechtigungsgruppen =>
            AuthorizationGroupIds;

        List<int> ICommonQueryParameters.Berechtigungsarten =>
            TargetPermissionTypes?.Cast<int>().ToList();

        DateTime? ICommonQueryParameters.GueltigVon => ValidFromMin;

        DateTime? ICommonQueryParameters.GueltigBis => ValidToMax;
    }

    /// Berechtigungsgruppen-Objekt berechtigungen aufgelistet nach Schliessmedium
    /// <returns>Item</returns>
    /// <remarks>
    /// <para>Unterstützte Filter in <param name="queryParameters"> beinhalten
    /// (ohne Kodierung):
    /// <br/>
    /// <p>Für <b>Zeitbasierte Felder</b>: Für Felder, welche mehrere Kriterien
    /// zusammenfassen, werden die Zeitwerte mit einem Bindestrich (<c>-</c>)
    /// voneinander getrennt.
    /// </p>
    /// <list type="bullet">
    /// <item><c>           </c> entspricht dem exakten Zeitpunkt</item>
    /// <item><br /><c>&lt;t   </c> entspricht den Werten davor</item>
    /// <item><br /><c>&lt;t-  </c> entspricht den Werten vor oder gleich Zeitpunkt</item>
    /// <item><br /><c>-t      </c> entspricht den Werten danach</item>
    /// <item><br /><c>-t-     </c> entspricht den Werten nach oder gleich Zeitpunkt</item>
    /// <item><br /><c> 1-2    </c> entspricht dem Bereich zwischen den beiden Werten</item>
    /// <item><br /><c> 1-2-   </c> entspricht dem Bereich zwischen oder gleich beiden Zeitwerten</item>
    /// </list>
    /// <para>Beide Leerzeichen müssen HTML kodiert sein - somit werden sie beim
    /// Absenden vom Browser zu <c>+</c> umgewandelt</para>.
    /// </para>
    /// </remarks>
    /// <response code="200">Erfolgreich</response>
    /// <response code="403">Keine Berechtigung</response>
    /// <response code="404">Ressource nicht gefunden</response>
    [HttpGet("{id:long}/permissions/authorizationGroups")]
    [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixPersonenAnzeigen)]
    public async Task<Results<JsonOkResult<
        CollectionOf<AuthorizationGroupPermissionDto>>, NotFound, ForbidHttpResult>>
    GetAuthorizationGroupPermissionsByIdAsync(long id,
        [Microsoft.AspNetCore.Mvc.FromQuery]
        AuthorizationGroupPermissionsFilter queryParameters,
        int skip = 0,
        int take = 50,
        bool includeTotalCount = true)
    {
        var query = _BerechtigungenManager.FilteredGruppenschliessungQueryBase
            .Where(e => e.SchliessmediumId == id)
            .ApplyBerechtigungsgruppenFilters(queryParameters)
            .ApplyGeneralFilters(queryParameters)
            .OrderBy(e => e.Id)
            .SafeProjectTo<Gruppenschliessung, AuthorizationGroupPermissionDto>(
                ApiEnvironment.Mapper);

        var result =
            await CollectionOf<AuthorizationGroupPermissionDto>
                .FromQueryableAsync(
                    query,
                    skip: skip,
                    take: take,
                    includeTotalCount: includeTotalCount);

        return result.Ok(
            MiddlewareControllerBase.SerializerContext
                .CollectionOfAuthorizationGroupPermissionDto);
    }

    /// Berechtigungsgruppen-Objekt Berechtigungen löschen aufgelistet nach Schliessmedium
    /// <remarks>
    /// <para>Synchrone Aktion, die jedoch länger dauern kann!</para>
    /// <para>Unterstützte Filter in <param name="queryParameters"> beinhalten
    /// (ohne Kodierung):
    /// <br/>
    /// <p>Für <b>Zeitbasierte Felder</b>: Für Felder, welche mehrere Kriterien
    /// zusammenfassen, werden die Zeitwerte mit einem Bindestrich (<c>-</c>)
    /// voneinander getrennt.
    /// </p>
    /// <list type="bullet">
    /// <item><c>           </c> entspricht dem exakten Zeitpunkt</item>
    /// <item><br /><c>&lt;t   </c> entspricht den Werten davor</item>
    /// <item><br /><c>&lt;t-  </c> entspricht den Werten vor oder gleich Zeitpunkt</item>
    /// <item><br /><c>-t      </c> entspricht den Werten danach</item>
    /// <item><br /><c>-t-     </c> entspricht den Werten nach oder gleich Zeitpunkt</item>
    /// <item><br /><c> 1-2    </c> entspricht dem Bereich zwischen den beiden Werten</item>
    /// <item><br /><c> 1-2-   </c> entspricht dem Bereich zwischen oder gleich beiden Zeitwerten</item>
    /// </list>
    /// <para>Beide Leerzeichen müssen HTML kodiert sein - somit werden sie beim
    /// Absenden vom Browser zu <c>+</c> umgewandelt</para>.
    /// </para>
    /// </remarks>
    [HttpDelete("{id:long}/permissions/authorizationGroups")]
    [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixPersonenBearbeiten)]
    public async Task<Results<JsonOkResult<
        BulkResultDto>,
        NotFound,
        ForbidHttpResult>>
    DeleteAuthorizationGroupPermissionsByIdAsync(long id,
        [Microsoft.AspNetCore.Mvc.FromQuery]
        AuthorizationGroupPermissionsFilter queryParameters,
        [Microsoft.AspNetCore.Mvc.FromQuery]
        bool allOrNothing = true)
    {
        // Uses the same filters as the list endpoint, so a list call shows exactly what this call
        // deletes. allOrNothing is passed on to the delete to decide whether a partial deletion is
        // allowed.
        var queryParametersWithIds =
            _BerechtigungenManager.FilteredGruppenschliessungQueryBase
                .Where(e => e.SchliessmediumId == id)
                .ApplyBerechtigungsgruppenFilters(queryParameters)
                .ApplyGeneralFilters(queryParameters);

        var result = await _PermissionManager
            .DeletePermissionsAsync(queryParametersWithIds, allOrNothing);

        return result.Ok(MiddlewareControllerBase.SerializerContext.BulkResultDto);
    }
    #endregion
    #region Lock/Unlock - #############################

    /// Identifikationsmedium sperren
    /// <returns>No Content</returns>
    /// <response code="204">Erfolgreich</response>
    /// <response code="403">Keine Berechtigung</response>
    /// <response code="404">Ressource nicht gefunden</response>
    [HttpPut("{id}/lock", Order = 15)]
    public async Task<Results<NoContent, NotFound, ForbidHttpResult>>
        LockAsync(long id)
    {
        // The medium is null whenever the action is not allowed, so the flag only decides between
        // 403 and 404.
        var (unauthorized, identmedium) = await GetByIdIfAuthorizedAsync(id,
            BerechtigungsobjektId.SchliessmedienSperren,
            BerechtigungsobjektId.GeneralschliessmedienSperren);

        if (identmedium == null)
        {
            return unauthorized ?
                TypedResults.Forbid() :
                TypedResults.NotFound();
        }

        try
        {
            await _IdentmediumSperrungWorker.SperrenAsync(
                identmedium,
                null,
                true,
                ApiEnvironment.GetUserPrincipal(),
                true,
                true);

            return TypedResults.NoContent();
        }
        catch (SchliessmediumIsAlreadyLocked)
        {
            return TypedResults.NoContent();
        }
    }

    /// Identifikationsmedium entsperren
    /// <returns>No Content</returns>
    /// <response code="204">Erfolgreich</response>
    /// <response code="403">Keine Berechtigung</response>
    /// <response code="404">Ressource nicht gefunden</response>
    [HttpPut("{id}/unlock", Order = 20)]
    public async Task<Results<NoContent, NotFound, Conflict, ForbidHttpResult>>
        UnlockAsync(long id)
    {
        var (unauthorized, identmedium) = await GetByIdIfAuthorizedAsync(id,
            BerechtigungsobjektId.SchliessmedienSperren,
            BerechtigungsobjektId.GeneralschliessmedienSperren);

        if (identmedium == null)
        {
            return unauthorized ?
                TypedResults.Forbid() :
                TypedResults.NotFound();
        }

        try
        {
            await _IdentmediumSperrungWorker.EntsperrenAsync(
                identmedium,
                true,
                ApiEnvironment.GetUserPrincipal(),
                true);

            return TypedResults.NoContent();
        }
        catch (SchliessmediumIsNotLocked)
        {
            return TypedResults.NoContent();
        }
    }

    #endregion

    #region Assign/Unassign - #############################

    /// Identifikationsmedium einer Person zuordnen
    /// <returns>No Content</returns>
    /// <response code="200">Erfolgreich</response>
    /// <response code="403">Keine Berechtigung</response>
    /// <response code="404">Ressource nicht gefunden</response>
    /// <response code="409">Konflikt</response>
    [HttpPut("{id:long}/assignTo/{personId:long}", Order = 20)]
    [Microsoft.AspNetCore.Mvc.ProducesResponseType<FileStreamResult>(
        StatusCodes.Status200OK, "application/pdf")]
    public async Task<Results<
        FileContentHttpResult,
        NoContent,
        NotFound,
        Conflict,
        ForbidHttpResult>>
        AssignAsync(long id, long personId, bool handoverCertificate,
        Language? handoverCertificateLanguage = null)
    {
        var (unauthorized, identmedium) = await GetByIdIfAuthorizedAsync(id,
            BerechtigungsobjektId.SchliessmedienPersonZuordnen,
            BerechtigungsobjektId.GeneralschliessmedienPersonZuordnen);

        if (identmedium == null)
        {
            return unauthorized ?
                TypedResults.Forbid() :
                TypedResults.NotFound();
        }

        var person = await _PersonManager
            .GetByIdExternalAsync(personId);

        if (person == null)
        {
            return TypedResults.NotFound();
        }

        // A medium in storage is assigned to the person, and its receipt is only created when one
        // is requested. A medium already held by a different person is a conflict; storage must be
        // used first. For a medium already held by the same person, the assignment is repeated
        // only as a receipt, and only while it is not yet marked as issued.
        if (identmedium.Depot)
        {
            try
            {
                await _IdentmedienManager
                    .SchliessmediumPersonZuordnungAsync(
                        identmedium, personId, ApiEnvironment.GetUserPrincipal());
            }
            catch (SchliessmediumIsDefect)
            {
                return TypedResults.Conflict();
            }
            catch (ObjectNotFound)
            {
                return TypedResults.NotFound();
            }

            if (!handoverCertificate)
            {
                return TypedResults.NoContent();
            }
        }
        else if (identmedium.PersonId != person.Id)
        {
            return TypedResults.Conflict();
        }
        else if (!handoverCertificate ||
            identmedium.Ausgegeben == AusgabeKennzeichen.Ausgegeben)
        {
            return TypedResults.NoContent();
        }

        var sproto = ApiEnvironment.ResolveService<ISchliessmediumProtokolleManager>();

        // Falls back to the current request culture when no receipt language is given.
        var language = handoverCertificateLanguage is Language l
            ? (Sprache)l
            : System.Globalization.CultureInfo.CurrentCulture.GetSprache();

        var (pdfContent, filename) = await sproto.CreateProtokollAsync(
            ProtokollArt.Ausgabeprotokoll,
            identmedium,
            person,
            null,
            ApiEnvironment.GetUserPrincipal(),
            language);

        return TypedResults.File(pdfContent, "application/pdf", filename);
    }

    /// Identifikationsmedium aus Depot/von Person entfernen
    /// <returns>No Content</returns>
    /// <response code="200">Erfolgreich</response>
    /// <response code="403">Keine Berechtigung</response>
    /// <response code="404">Ressource nicht gefunden</response>
    /// <response code="409">Konflikt</response>
    [HttpPut("{id:long}/unassign", Order = 20)]
    [Microsoft.AspNetCore.Mvc.ProducesResponseType<FileStreamResult>(
        StatusCodes.Status200OK, "application/pdf")]
    public async Task<Results<
        FileContentHttpResult,
        NoContent,
        NotFound,
        Conflict,
        ForbidHttpResult>>
        UnassignAsync(long id, bool handoverCertificate,
        Language? handoverCertificateLanguage = null,
        long? tenantId = null)
    {
        var (unauthorized, identmedium) = await GetByIdIfAuthorizedAsync(id,
            BerechtigungsobjektId.SchliessmedienDepotZuordnen,
            BerechtigungsobjektId.GeneralschliessmedienDepotZuordnen);

        // A General medium is treated like a missing one here. The result is Forbid or NotFound
        // depending only on the unauthorized flag, so a caller with the right gets 404 for a
        // General medium.
        if (identmedium == null || identmedium.General)
        {
            return unauthorized ?
                TypedResults.Forbid() :
                TypedResults.NotFound();
        }

        await ApiEnvironment.DbContext
            .EnsureReferenceLoadedAsync(identmedium, im => im.Person);

        // If no person is currently assigned, the receipt falls back to the previous person from
        // the newest history entry that moved this medium to storage. That entry is taken by
        // Erstellt, descending. Without any such entry the person stays null, which leads to the
        // Conflict below when a receipt is requested.
        var person = identmedium.Person
            ?? await ApiEnvironment.DbContext.SchliessmedienwechselHistorie
                .Where(smwh => smwh.SchliessmediumId == id && smwh.Depot == true)
                .OrderByDescending(smwh => smwh.Erstellt)
                .Select(smwh => smwh.PrevPerson)
                .FirstOrDefaultAsync();

        // A caller bound to a tenant may only target that tenant: a missing tenantId defaults to
        // it and a different one is forbidden. A caller without a tenant may pass a tenantId only
        // if they hold MandantenBearbeiten.
        if (ApiEnvironment.GetMandant() is { } mandant)
        {
            if (tenantId == null)
            {
                tenantId = mandant.Id;
            }
            else if (tenantId != mandant.Id)
            {
                return TypedResults.Forbid();
            }
        }
        else if (tenantId != null &&
            await _BenutzergruppeBerechtigungenManager.IsBenutzerBerechtigtAsync(
                BerechtigungsobjektId.MandantenBearbeiten) is false)
        {
            return TypedResults.Forbid();
        }

        // The medium is moved when it is not yet in storage or when it is in storage under a
        // different tenant. If it is already in storage for the same tenant, only the receipt can
        // still be produced.
        if (!identmedium.Depot || identmedium.MandantId != tenantId)
        {
            try
            {
                await _IdentmedienManager
                    .SchliessmediumToDepotAsync(
                        identmedium, false, ApiEnvironment.GetUserPrincipal(), tenantId, true);
            }
            catch (SchliessmediumIsDefect)
            {
                return TypedResults.Conflict();
            }
            catch (ObjectNotFound)
            {
                return TypedResults.NotFound();
            }

            if (!handoverCertificate)
            {
                return TypedResults.NoContent();
            }
        }
        else if (!handoverCertificate ||
            identmedium.Ausgegeben == AusgabeKennzeichen.NichtAusgegeben)
        {
            return TypedResults.NoContent();
        }

        // A return receipt needs a person. This check comes after the storage move, so the move
        // has already taken effect when Conflict is returned.
        if (person is null)
        {
            return TypedResults.Conflict();
        }

        var sproto = ApiEnvironment.ResolveService<ISchliessmediumProtokolleManager>();

        var language = handoverCertificateLanguage is Language l
            ? (Sprache)l
            : System.Globalization.CultureInfo.CurrentCulture.GetSprache();

        var (pdfContent, filename) = await sproto.CreateProtokollAsync(
            ProtokollArt.Rueckgabeprotokoll,
            identmedium,
            person,
            null,
            ApiEnvironment.GetUserPrincipal(),
            language);

        return TypedResults.File(pdfContent, "application/pdf", filename);
    }
    #endregion

    /// <summary>
    /// Returns (unauthorized, medium). (true, null) means the caller lacks the right that applies;
    /// (false, null) means not found; (false, medium) means allowed. A medium flagged General needs
    /// the general right and any other medium needs the normal right, so holding only one of the
    /// two rights is not enough for every medium.
    /// </summary>
    private async Task<(bool unauthorized, Schliessmedium identmedium)>
        GetByIdIfAuthorizedAsync(
            long id,
            BerechtigungsobjektId normaleBerechtigung,
            BerechtigungsobjektId generalBerechtigung)
    {
        var normalBerechtigt = await _BenutzergruppeBerechtigungenManager
                .IsBenutzerBerechtigtAsync(normaleBerechtigung);

        var generalBerechtigt = await _BenutzergruppeBerechtigungenManager
                .IsBenutzerBerechtigtAsync(generalBerechtigung);

        // With neither right the answer is unauthorized before any lookup, so a caller without
        // rights cannot tell from the response whether the id exists.
        if (!normalBerechtigt && !generalBerechtigt)
        {
            return (true, null);
        }

        if (await _IdentmedienManager
            .GetByIdExternalAsync(id) is not { } im)
        {
            return (false, null);
        }

        // A medium the caller may not act on is reported as unauthorized with a null medium.
        // Callers rely on the medium being null in every case that is not allowed.
        if (im.General ? !generalBerechtigt : !normalBerechtigt)
        {
            return (true, null);
        }

        return (false, im);
    }
}
