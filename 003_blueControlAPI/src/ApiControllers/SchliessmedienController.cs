/*
 * Serves the HTTP API for Schliessmedien: creating offline and VN media, listing and filtering
 * them, reading and identifying scanned media, syncing, assigning a depot or person, PIN reset,
 * marking defects, locking and unlocking (offline, VN and viral), copying rights, converting to
 * VN, CSV and PDF export, and uniqueness checks. Nearly every endpoint tests two permissions, a
 * regular one and a "General" one. It forbids the call when neither is held, then keeps the medium
 * only if the user holds the permission that matches the medium's General flag. Media with
 * Aufbuchung set are handled as VN media and the others as offline media, and endpoints throw a
 * typed exception when given the wrong kind. Work is handed to the shared _manager or to workers
 * resolved from ApiEnvironment on each call. List and export endpoints first switch the manager's
 * defective-media filter on.
 */
using AutoMapper;
using blueControlAPI.Datamodell;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Attributes.Validation;
using System.ComponentModel.DataAnnotations;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using Microsoft.AspNetCore.Http.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Worker;
using blueControlAPI.SignalR.Main;
using blueControlAPI.Worker;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Globalization;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Resources.Localization;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Api Controller used to handle written mifare cards and media marked for opening via bluno.
/// </summary>
[ApiController]
[Route("api/schliessmedien")]
public sealed class SchliessmedienController : LegacyCRUDController<
        Schliessmedium, SchliessmediumGetDTO, SchliessmediumDTO>
{
    /// <summary>
    /// Holds the same manager instance that is passed to the base class, typed as
    /// ISchliessmedienManager so Schliessmedium-specific calls are possible; it is stateful, since
    /// list endpoints change its defective-media filter before querying.
    /// </summary>
    private ISchliessmedienManager _manager;

    /// <summary>
    /// The four ids given to the base are the regular add, view, edit and lock permissions; the
    /// overrides below replace them with the General variants when the medium is a general one.
    /// </summary>
    public SchliessmedienController(IApiEnvironment apiEnv, ISchliessmedienManager manager)
        : base(apiEnv, manager, BerechtigungsobjektId.SchliessmedienHinzufuegen, BerechtigungsobjektId.SchliessmedienAnzeigen, BerechtigungsobjektId.SchliessmedienBearbeiten, BerechtigungsobjektId.SchliessmedienSperren)
    {
        _manager = manager;
    }

    /// <summary>
    /// These three overrides give the base CRUD endpoints the SerializerContext JSON metadata for
    /// single, paged and list results of SchliessmediumGetDTO.
    /// </summary>
    protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<SchliessmediumGetDTO> TypeInfoSingleResult
        => SerializerContext.SchliessmediumGetDTO;
    protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<PagedResult<SchliessmediumGetDTO>> TypeInfoPagedResult
        => SerializerContext.PagedResultSchliessmediumGetDTO;
    protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<List<SchliessmediumGetDTO>> TypeInfoListResult
        => SerializerContext.ListSchliessmediumGetDTO;

    /// <summary>
    /// A null DTO makes the comparison false, so a missing medium is checked against the regular
    /// SchliessmedienAnzeigen; a DTO with General true needs GeneralschliessmedienAnzeigen instead.
    /// </summary>
    protected override bool CheckBenutzergruppenBerechtigungGetById(SchliessmediumGetDTO? entityDto)
        => CheckBenutzergruppenBerechtigung(entityDto?.General == true ? Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeneralschliessmedienAnzeigen : Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienAnzeigen);
    /// <summary>
    /// The General flag comes from the client's DTO as sent; any value other than true selects the
    /// regular edit permission.
    /// </summary>
    protected override bool CheckBenutzergruppenBerechtigungPut(SchliessmediumDTO entityDto)
        => CheckBenutzergruppenBerechtigung(entityDto.General == true ? Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeneralschliessmedienBearbeiten : Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienBearbeiten);
    /// <summary>
    /// The check runs on the mapped entity, so its General flag decides between the regular and the
    /// General add permission.
    /// </summary>
    protected override bool CheckBenutzergruppenBerechtigungPost(Schliessmedium entity)
        => CheckBenutzergruppenBerechtigung(entity.General == true ? Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeneralschliessmedienHinzufuegen : Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienHinzufuegen);



    /// <summary>
    /// Creates a new schliessmedium.
    /// </summary>
    /// <param name="entityDTO">Contains all the information used to create a new schliessmedium.</param>
    /// <returns>Just created schliessmedium.</returns>
    [HttpPost(Order = 1)]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    public async Task<Results<JsonCreatedResult<SchliessmediumGetDTO>, ForbidHttpResult>> PostAsync([FromBody] SchliessmediumDTO entityDTO)
    {
        // The unnamed POST route creates an offline medium by calling the Offline endpoint
        // directly, so both routes share the same permission check and result.
        var result = await PostOfflineAsync(entityDTO);
        return result;
    }

    /// <summary>
    /// Creates a new schliessmedium of type offline.
    /// </summary>
    /// <param name="entityDTO">Contains all the information used to create a new schliessmedium.</param>
    /// <returns>Just created schliessmedium.</returns>
    [HttpPost("Offline")]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    public async Task<Results<JsonCreatedResult<SchliessmediumGetDTO>, ForbidHttpResult>> PostOfflineAsync([FromBody] SchliessmediumDTO entityDTO)
    {
        // The DTO is mapped to an entity first because the permission check reads the entity's
        // General flag.
        var newSchliessmedium = ApiEnvironment.Mapper!.Map<Schliessmedium>(entityDTO);

        // The permission is checked before the manager is called, so nothing is initialised for a
        // forbidden request.
        if (!CheckBenutzergruppenBerechtigungPost(newSchliessmedium))
        {
            return TypedResults.Forbid();
        }

        // The manager initialises the offline medium for the current user and returns the DTO
        // whose Id builds the Location of the created response.
        var dto = await _manager.SchliessmediumInitialisierenOfflineAsync(newSchliessmedium, ApiEnvironment.GetUserPrincipal());


        // The Location points to the base GetById action with the new id, and the body is
        // serialized with the single-result metadata.
        return TypedResultsMethods.Created(Url.Action("GetById", new { id = dto.Id }), dto, TypeInfoSingleResult);
    }

    /// <summary>
    /// Creates a new schliessmedium of type VN
    /// </summary>
    /// <param name="entityDTO">Contains all the information used to create a new schliessmedium.</param>
    /// <returns>Just created schliessmedium.</returns>
    [HttpPost("Vn")]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    public async Task<Results<JsonCreatedResult<SchliessmediumGetDTO>, ForbidHttpResult>> PostVnAsync([FromBody] SchliessmediumDTO entityDTO)
    {
        // Here the mapped entity is used only for the permission check; the manager below receives
        // the original DTO, not this entity.
        var newSchliessmedium = ApiEnvironment.Mapper!.Map<Schliessmedium>(entityDTO);

        if (!CheckBenutzergruppenBerechtigungPost(newSchliessmedium))
        {
            return TypedResults.Forbid();
        }

        // VN creation is limited by the Advanced licence attribute and goes through the VN
        // initialisation of the manager.
        var dto = await _manager.SchliessmediumInitialisierenVnAsync(entityDTO, ApiEnvironment.GetUserPrincipal());


        return TypedResultsMethods.Created(Url.Action("GetById", new { id = dto.Id }), dto, TypeInfoSingleResult);
    }

    /// <summary>
    /// Listing needs at least one of the two view permissions; both flags go on to GetItemsAsync
    /// together with the query parameters.
    /// </summary>
    [HttpGet(Order = 1)]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    public async Task<Results<JsonOkResult<PagedResult<SchliessmediumGetDTO>>, ForbidHttpResult>> GetItems([FromQuery] SchliessmediumDTO.ListQueryParameters queryParameters)
    {
        // Each flag is computed separately because one is enough to pass the gate, and the manager
        // receives both.
        var berechtigungSchliessmedien = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.SchliessmedienAnzeigen);
        var berechtigungSchliessmedienGeneral = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.GeneralschliessmedienAnzeigen);
        if (!berechtigungSchliessmedien && !berechtigungSchliessmedienGeneral)
        {
            return TypedResults.Forbid();
        }

        // The filter is set on _manager before the query, so the query runs without defective media.
        _manager.DefekteSchliessmedienNichtAnzeigen(true);
        // The paged result is serialized with the paged metadata from SerializerContext.
        var result = await _manager.GetItemsAsync(queryParameters, berechtigungSchliessmedien, berechtigungSchliessmedienGeneral);
        return TypedResults.Ok(result, TypeInfoPagedResult);
    }

    /// <summary>
    /// Uses the same permission gate and defective-media filter as GetItems, but returns media
    /// together with their VN command status using that DTO's own metadata.
    /// </summary>
    [HttpGet("forVnBefehl")]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    public async Task<Results<JsonOkResult<PagedResult<IdentmediumMitVnBefehlsStatusDTO>>, ForbidHttpResult>> GetItemsForVnBefehlAsync([FromQuery] SchliessmediumDTO.VnListQueryParameters queryParameters)
    {
        var berechtigungSchliessmedien = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.SchliessmedienAnzeigen);
        var berechtigungSchliessmedienGeneral = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.GeneralschliessmedienAnzeigen);
        if (!berechtigungSchliessmedien && !berechtigungSchliessmedienGeneral)
        {
            return TypedResults.Forbid();
        }

        // Switched on before the query so defective media are left out, as in GetItems.
        _manager.DefekteSchliessmedienNichtAnzeigen(true);
        var result = await _manager.GetItemsForVnBefehlAsync(queryParameters, berechtigungSchliessmedien, berechtigungSchliessmedienGeneral);
        return TypedResults.Ok(result, SerializerContext.PagedResultIdentmediumMitVnBefehlsStatusDTO);
    }

    /// <summary>
    /// Returns the field changes of one VN medium, looked up by id from the query string.
    /// </summary>
    [HttpGet("VnFieldChanges")]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<Results<JsonOkResult<IEnumerable<SchliessmediumVnFieldChangesDTO>>, ForbidHttpResult>> GetVnFieldChangesAsync([FromQuery] long id)
    {
        // The base data manager loads the DTO; the permission check comes before the null check,
        // so a missing id is checked against the regular view permission and yields Forbid for
        // users without it.
        var entityDto = await DataManager.GetByIdDtoAsync(id);
        if (!CheckBenutzergruppenBerechtigungGetById(entityDto))
        {
            return TypedResults.Forbid();
        }
        // A user who passes the check for a missing id gets ObjectIsNull instead of a result.
        if (entityDto == null)
        {
            throw new ObjectIsNull();
        }
        // Offline media are rejected with SchliessmediumIsNoVnSchliessmedium, so only media with
        // Aufbuchung set reach the manager.
        if (!entityDto.Aufbuchung)
        {
            throw new SchliessmediumIsNoVnSchliessmedium();
        }

        // The manager reads the changes by id; the result is serialized as an IEnumerable with its
        // own metadata.
        IEnumerable<SchliessmediumVnFieldChangesDTO> result = await _manager.GetVnFieldChangesAsync(id);
        return TypedResults.Ok(result, SerializerContext.IEnumerableSchliessmediumVnFieldChangesDTO);
    }



    /// <summary>
    /// The legacy search takes all query parameters as one dictionary; the base helper splits it
    /// into paging and filter values.
    /// </summary>
    [Obsolete("Please use Filter instead")]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    public override async Task<Results<JsonOkResult<PagedResult<SchliessmediumGetDTO>>, ForbidHttpResult>> Find([FromQuery] Dictionary<string, string> findRequestParams)
    {
        // Same two-permission gate as GetItems; here the flags only gate the call and are not
        // handed to Find.
        var berechtigungSchliessmedien = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.SchliessmedienAnzeigen);
        var berechtigungSchliessmedienGeneral = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.GeneralschliessmedienAnzeigen);
        if (!berechtigungSchliessmedien && !berechtigungSchliessmedienGeneral)
        {
            return TypedResults.Forbid();
        }

        var (paging, filters) = ExtractFindParameters(findRequestParams);

        // Find runs synchronously and its paged result is returned as is; the defective-media
        // filter is not set on this path.
        var result = _manager.Find(filters, paging);
        return TypedResults.Ok(result, TypeInfoPagedResult);
    }

    /// <summary>
    /// Works like Find, but filter and paging arrive already separated, so no extraction step is
    /// needed.
    /// </summary>
    public override async Task<Results<JsonOkResult<PagedResult<SchliessmediumGetDTO>>, ForbidHttpResult>> Filter(Dictionary<string, string> filter, FindPagingQueryParameters paging)
    {
        var berechtigungSchliessmedien = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.SchliessmedienAnzeigen);
        var berechtigungSchliessmedienGeneral = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.GeneralschliessmedienAnzeigen);
        if (!berechtigungSchliessmedien && !berechtigungSchliessmedienGeneral)
        {
            return TypedResults.Forbid();
        }

        var result = _manager.Find(filter, paging);
        return TypedResults.Ok(result, TypeInfoPagedResult);
    }

    /// <summary>
    /// Requests writing done by writing node app
    /// </summary>
    /// <returns>Just created schliessmedium.</returns>
    [HttpGet("schliessmediumReading")]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    public async Task<Results<JsonOkResult<SchliessmediumDTO>, ForbidHttpResult>> SchliessmediumEinlesenAsync()
    {
        // Reading a medium counts as adding one, so it needs the regular or the General add
        // permission rather than a view permission.
        var berechtigungSchliessmedien = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.SchliessmedienHinzufuegen);
        var berechtigungSchliessmedienGeneral = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.GeneralschliessmedienHinzufuegen);
        if (!berechtigungSchliessmedien && !berechtigungSchliessmedienGeneral)
        {
            return TypedResults.Forbid();
        }

        // The manager performs the read for the current user and returns the read medium as a
        // SchliessmediumDTO.
        var schliessmediumEingelesen = await _manager.SchliessmediumEinlesenAsync(ApiEnvironment.GetUserPrincipal());
        return TypedResults.Ok(schliessmediumEingelesen, SerializerContext.SchliessmediumDTO);
    }

    /// <summary>
    /// Identifies the scanned mediuminformations with an existing `Schliessmedium`
    /// </summary>
    /// <returns>All matching identified schliessmedium information</returns>
    [HttpGet("schliessmediumIdent")]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<Results<JsonOkResult<SchliessmediumIdentDTO>, ForbidHttpResult>> SchliessmediumIdentifizierenAsync()
    {
        // The first gate only requires some view permission; the exact one can only be chosen once
        // the medium is identified.
        var berechtigungSchliessmedien = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.SchliessmedienAnzeigen);
        var berechtigungSchliessmedienGeneral = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.GeneralschliessmedienAnzeigen);
        if (!berechtigungSchliessmedien && !berechtigungSchliessmedienGeneral)
        {
            return TypedResults.Forbid();
        }

        // The manager identifies the scanned medium for the current user; the result carries the
        // stored medium in SchliessmediumDb.
        var schliessmediumIdentifiziert = await _manager.SchliessmediumIdentifizieren(ApiEnvironment.GetUserPrincipal());

        // Second check against the identified medium: for example, a user with only the regular
        // view permission who scans a general medium gets Forbid here.
        if ((schliessmediumIdentifiziert.SchliessmediumDb.General && !berechtigungSchliessmedienGeneral) ||
            (!schliessmediumIdentifiziert.SchliessmediumDb.General && !berechtigungSchliessmedien))
        {
            return TypedResults.Forbid();
        }

        return TypedResults.Ok(schliessmediumIdentifiziert, SerializerContext.SchliessmediumIdentDTO);
    }

    /// <summary>
    /// Syncs one offline medium; VN media are rejected below.
    /// </summary>
    [HttpGet("schliessmediumSync")]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<Results<NoContent, JsonForbidResult<StandardErrorDto>>> SchliessmediumSynchronisierenAsync(long id)
    {
        // The helper returns null both when the user has neither sync permission and when the
        // medium's General flag needs the other one; a missing id throws ObjectNotFound instead.
        var entityDto = await GetByIdDtoIfAuthorizedAsync(id, BerechtigungsobjektId.SchliessmedienSynchronisieren, BerechtigungsobjektId.GeneralschliessmedienSynchronisieren);
        if (entityDto == null)
        {
            // Returns a forbid result with a StandardErrorDto body, matching this endpoint's
            // declared result type.
            return FrontendControllerBase.BuildUnauthorizedForbidResult();
        }

        // Media with Aufbuchung set are VN media and must use the VN sync endpoint.
        if (entityDto.Aufbuchung)
        {
            throw new SchliessmediumIsNoOfflineSchliessmedium();
        }

        // The offline sync call passes only the id and the current user.
        await _manager.SchliessmediumSynchronisierenAsync(id, ApiEnvironment.GetUserPrincipal());
        return TypedResults.NoContent();
    }

    /// <summary>
    /// VN sync is limited by the Advanced licence and takes the optional syncViaBxp flag and a new
    /// validity interval id.
    /// </summary>
    [HttpGet("schliessmediumSyncVn")]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<Results<NoContent, JsonForbidResult<StandardErrorDto>>> SchliessmediumSynchronisierenVnAsync(long id, bool syncViaBxp = false, long? newValidityAufbuchIntervallId = null)
    {
        // Same authorisation helper and null handling as the offline sync.
        var entityDto = await GetByIdDtoIfAuthorizedAsync(id, BerechtigungsobjektId.SchliessmedienSynchronisieren, BerechtigungsobjektId.GeneralschliessmedienSynchronisieren);
        if (entityDto == null)
        {
            return FrontendControllerBase.BuildUnauthorizedForbidResult();
        }

        // Offline media are rejected so that only VN media reach the VN sync.
        if (!entityDto.Aufbuchung)
        {
            throw new SchliessmediumIsNoVnSchliessmedium();
        }

        // syncViaBxp and newValidityAufbuchIntervallId are passed as received, followed by a
        // trailing true that the offline call does not pass.
        await _manager.SchliessmediumSynchronisierenAsync(id, ApiEnvironment.GetUserPrincipal(), syncViaBxp, newValidityAufbuchIntervallId, true);
        return TypedResults.NoContent();
    }

    /// <summary>
    /// Bulk VN sync; the attribute requires only the regular sync permission, and the query below
    /// skips general media, so this endpoint never syncs those.
    /// </summary>
    [HttpPost("schliessmediumSyncVnBulk")]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
    [CheckBerechtigung(BerechtigungsobjektId.SchliessmedienSynchronisieren)]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<Results<NoContent, BadRequest>> BulkSchliessmediumSynchronisierenAsync(BulkSchliessmedienSynchronisierenDto bulkSyncDto)
    {
        // A null body throws ArgumentNullException before any database access.
        ArgumentNullException.ThrowIfNull(bulkSyncDto);

        // Duplicates are removed before the ids are used in the database filter.
        var uniqueMediaIds = bulkSyncDto.Schliessmedien.ToHashSet();

        // Loads only media that are in the request, not general, and have Aufbuchung set; other
        // ids drop out here.
        var vnNonGeneralMedia = await _manager.EntityQueryBase
            .Where(s => uniqueMediaIds.Contains(s.Id) && !s.General && s.Aufbuchung)
            .ToListAsync();

        // When no requested medium qualifies, the request fails with 400 and nothing is synced;
        // for example, a request whose ids are all general media.
        if (vnNonGeneralMedia.Count == 0)
        {
            return TypedResults.BadRequest();
        }

        // Except compares with the original list and yields distinct ids; for [1, 2, 2, 3] where 1
        // and 3 qualify, only 2 is logged as ignored, and the request still succeeds.
        var ignoredMediaIds = bulkSyncDto.Schliessmedien.Except(vnNonGeneralMedia.Select(m => m.Id));
        if (ignoredMediaIds.Any())
        {
            Logger.LogWarning("The following ids are either non-existent, general authentication or non-VN mediums which could not be synced: {ignoredMedia}", ignoredMediaIds);
        }

        // The principal is read once and reused for every medium in the loop.
        var currentUserId = ApiEnvironment.GetUserPrincipal();

        // Media are synced one after another; an exception from one sync leaves the loop, after
        // the earlier media were already passed to the manager.
        foreach (var identmedium in vnNonGeneralMedia)
        {
            // Called without the VN-specific arguments, so the manager's default values apply for
            // each medium.
            await _manager.SchliessmediumSynchronisierenAsync(identmedium.Id, currentUserId);
        }

        return TypedResults.NoContent();
    }

    /// <summary>
    /// Assigns a medium to the depot, optionally neutralising it and optionally for a given
    /// mandant.
    /// </summary>
    [HttpPut("schliessmediumToDepot")]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<Results<NoContent, ForbidHttpResult>> SchliessmediumToDepotAsync(long id, bool? neutralize, long? mandantId)
    {
        // Needs the regular or the General depot permission that matches the medium's General
        // flag.
        var schliessmedium = await GetByIdIfAuthorizedAsync(id, BerechtigungsobjektId.SchliessmedienDepotZuordnen, BerechtigungsobjektId.GeneralschliessmedienDepotZuordnen);
        if (schliessmedium == null)
        {
            return TypedResults.Forbid();
        }

        // When the environment has a mandant, the request is bound to it; otherwise an explicit
        // mandantId needs MandantenBearbeiten.
        var mandant = ApiEnvironment.GetMandant();
        if (mandant != null)
        {
            // For example, with current mandant Id 4, a missing mandantId becomes 4, and mandantId
            // 9 is forbidden.
            if (mandantId is null)
            {
                mandantId = mandant.Id;
            }
            else if (mandantId != mandant.Id)
            {
                return TypedResults.Forbid();
            }
        }
        else if (mandantId != null && !CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.MandantenBearbeiten))
        {
            return TypedResults.Forbid();
        }

        try
        {
            // A null neutralize counts as false; the trailing true is passed to the manager as
            // given.
            await _manager.SchliessmediumToDepotAsync(schliessmedium, neutralize == true, ApiEnvironment.GetUserPrincipal(), mandantId, true);
        }
        catch (ProgrammierkarteWrongBauform)
        {
            // ProgrammierkarteWrongBauform from the manager is converted to
            // PgComSchliessmediumWrongId, so the client receives that error instead.
            throw new PgComSchliessmediumWrongId();
        }

        return TypedResults.NoContent();
    }

    [HttpPut("schliessmediumPersonZuordnen")]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<Results<NoContent, ForbidHttpResult>> SchliessmediumPersonZuordnungAsync(long schliessmediumId, long personId)
    {
        // Needs the regular or the General person-assignment permission matching the medium;
        // personId is handed to the manager as given.
        var schliessmedium = await GetByIdIfAuthorizedAsync(schliessmediumId, BerechtigungsobjektId.SchliessmedienPersonZuordnen, BerechtigungsobjektId.GeneralschliessmedienPersonZuordnen);
        if (schliessmedium == null)
        {
            return TypedResults.Forbid();
        }

        await _manager.SchliessmediumPersonZuordnungAsync(schliessmedium, personId, ApiEnvironment.GetUserPrincipal());

        return TypedResults.NoContent();
    }

    [HttpPut("pin-reset")]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<Results<NoContent, ForbidHttpResult>> PinResetAsync(long identmediumId)
    {
        // PIN reset uses the edit permissions; the success path is inside the if, and any other
        // case falls through to Forbid.
        var schliessmedium = await GetByIdIfAuthorizedAsync(identmediumId, BerechtigungsobjektId.SchliessmedienBearbeiten, BerechtigungsobjektId.GeneralschliessmedienBearbeiten);
        if (schliessmedium != null)
        {
            await _manager.PinResetAsync(schliessmedium, ApiEnvironment.GetUserPrincipal());
            return TypedResults.NoContent();
        }

        return TypedResults.Forbid();
    }

    /// <summary>
    /// If the query does not give a mode, the medium is marked defective and neutralised.
    /// </summary>
    [HttpPut("schliessmediumMarcAsDefect")]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<Results<NoContent, ForbidHttpResult>> SchliessmediumDefektMarkierenAsync(long id, SchliessmediumDTO.IdentmediumDefektMarkierenModus mode = SchliessmediumDTO.IdentmediumDefektMarkierenModus.AlsDefektMarkierenUndNeutralisieren)
    {
        // Needs the defect-marking permission that matches the medium's General flag before the
        // manager is called with the chosen mode.
        var schliessmedium = await GetByIdIfAuthorizedAsync(id, BerechtigungsobjektId.SchliessmedienDefektMarkieren, BerechtigungsobjektId.GeneralschliessmedienDefektMarkieren);
        if (schliessmedium == null)
        {
            return TypedResults.Forbid();
        }

        await _manager.SchliessmediumDefektMarkierenAsync(schliessmedium, mode, ApiEnvironment.GetUserPrincipal());
        return TypedResults.NoContent();
    }

    /// <summary>
    /// Freeze/Block schliessmedium by ID.
    /// </summary>
    [HttpPut("schliessmediumLock")]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<Results<NoContent, ForbidHttpResult>> SchliessmediumSperrenAsync(long id, bool direct = false)
    {
        // A direct lock also needs SchliessmedienSperrenDirekt, checked before the medium is
        // loaded; there is no General variant of this permission.
        if (direct && !CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.SchliessmedienSperrenDirekt))
        {
            return TypedResults.Forbid();
        }

        // Lock and unlock both use the same Sperren permissions, chosen by the medium's General
        // flag.
        var schliessmedium = await GetByIdIfAuthorizedAsync(id, BerechtigungsobjektId.SchliessmedienSperren, BerechtigungsobjektId.GeneralschliessmedienSperren);
        if (schliessmedium == null)
        {
            return TypedResults.Forbid();
        }

        // Only offline media are accepted here; VN media use the schliessmediumLockvn endpoint.
        if (schliessmedium.Aufbuchung)
        {
            throw new SchliessmediumIsNoOfflineSchliessmedium();
        }

        // The lock worker is resolved from ApiEnvironment on each call instead of being injected.
        var iemw = ApiEnvironment.ResolveService<IIdentmediumSperrungWorker>();
        // Offline locking passes an empty door list, whereas the VN variant passes the door ids
        // from the request.
        await iemw.SperrenAsync(schliessmedium, [], direct, ApiEnvironment.GetUserPrincipal());

        return TypedResults.NoContent();
    }

    /// <summary>
    /// Unfreeze/Unblock schliessmedium by ID.
    /// </summary>
    /// <param name="withRights">Specifies whether existing access rights should be sent and executed</param>
    [HttpPut("schliessmediumUnlock")]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<Results<NoContent, ForbidHttpResult>> SchliessmediumEntsperrenAsync(long id, bool withRights = true)
    {
        // withRights defaults to true, so without the parameter the existing access rights are
        // sent again on unlock.
        var schliessmedium = await GetByIdIfAuthorizedAsync(id, BerechtigungsobjektId.SchliessmedienSperren, BerechtigungsobjektId.GeneralschliessmedienSperren);
        if (schliessmedium == null)
        {
            return TypedResults.Forbid();
        }

        if (schliessmedium.Aufbuchung)
        {
            throw new SchliessmediumIsNoOfflineSchliessmedium();
        }

        var iemw = ApiEnvironment.ResolveService<IIdentmediumSperrungWorker>();
        // The trailing true is the same value the VN unlock passes to the worker.
        await iemw.EntsperrenAsync(schliessmedium, withRights, ApiEnvironment.GetUserPrincipal(), true);

        return TypedResults.NoContent();
    }

    /// <summary>
    /// Freeze/Block schliessmedium by ID.
    /// </summary>
    [HttpPut("schliessmediumLockvn")]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<Results<NoContent, ForbidHttpResult>> SchliessmediumSperrenVnAsync(long id, List<long>? tuerids = null, bool direct = false)
    {
        // Same extra direct-lock permission check as the offline lock, done before the medium is
        // loaded.
        if (direct && !CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.SchliessmedienSperrenDirekt))
        {
            return TypedResults.Forbid();
        }

        var schliessmedium = await GetByIdIfAuthorizedAsync(id, BerechtigungsobjektId.SchliessmedienSperren, BerechtigungsobjektId.GeneralschliessmedienSperren);
        if (schliessmedium == null)
        {
            return TypedResults.Forbid();
        }

        // Only VN media are accepted; offline media use the schliessmediumLock endpoint.
        if (!schliessmedium.Aufbuchung)
        {
            throw new SchliessmediumIsNoVnSchliessmedium();
        }

        var iemw = ApiEnvironment.ResolveService<IIdentmediumSperrungWorker>();
        // tuerids is passed as received and may be null when the query leaves it out.
        await iemw.SperrenAsync(schliessmedium, tuerids, direct, ApiEnvironment.GetUserPrincipal());
        return TypedResults.NoContent();
    }
    /// <summary>
    /// Freeze/Block schliessmedium by ID(ApiType def).
    /// </summary>
    [HttpPost("{id:long}/viralSperren")]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<Results<JsonOkResult<VnBefehlGlobalDTO>, ForbidHttpResult>> SchliessmediumSperrenViralAsync([Required] long id, [Required][DateTimeIsInRangeAroundNow(startOffsetInTicks: -10 * TimeSpan.TicksPerDay, endOffsetInTicks: 32 * TimeSpan.TicksPerDay - 1)] DateTime validUntil)
    {
        // validUntil must lie between 10 days before now and 32 days less one tick after now;
        // unlike the other lock endpoints there is no Aufbuchung check here.
        var schliessmedium = await GetByIdIfAuthorizedAsync(id, BerechtigungsobjektId.SchliessmedienSperren, BerechtigungsobjektId.GeneralschliessmedienSperren);
        if (schliessmedium == null)
        {
            return TypedResults.Forbid();
        }
        var iemw = ApiEnvironment.ResolveService<IIdentmediumSperrungWorker>();
        var vbgMan = ApiEnvironment.ResolveService<IVnBefehleGlobalManager>();
        // The worker returns the created VnBefehlGlobal entity, which is then read again through
        // its manager to build the response DTO.
        VnBefehlGlobal vbg = await iemw.ViralSperrenAsync(schliessmedium, validUntil, ApiEnvironment.GetUserPrincipal());
        // The DTO is loaded by the id of the entity the worker just created.
        VnBefehlGlobalDTO result = await vbgMan.GetByIdDtoAsync(vbg.Id);
        return TypedResults.Ok(result, SerializerContext.VnBefehlGlobalDTO);
    }
    /// <summary>
    /// Unfreeze/Unblock schliessmedium by ID(ApiType def).
    /// </summary>
    [HttpPut("{id:long}/viralEntsperren")]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<Results<NoContent, ForbidHttpResult>> SchliessmediumEntsperrenViralAsync([Required] long id)
    {
        // Viral unlock uses the same lock permissions and, like viral lock, needs the Advanced
        // licence.
        var schliessmedium = await GetByIdIfAuthorizedAsync(id, BerechtigungsobjektId.SchliessmedienSperren, BerechtigungsobjektId.GeneralschliessmedienSperren);
        if (schliessmedium == null)
        {
            return TypedResults.Forbid();
        }
        var iemw = ApiEnvironment.ResolveService<IIdentmediumSperrungWorker>();
        var mmb = ApiEnvironment.ResolveService<MainMessageBroker>();
        // The message broker's SendProgress method is passed to the worker as a delegate.
        await iemw.ViralEntsperrenAsync(schliessmedium, ApiEnvironment.GetUserPrincipal(), mmb.SendProgress);
        return TypedResults.NoContent();
    }

    /// <summary>
    /// Unfreeze/Unblock schliessmedium by ID.
    /// </summary>
    [HttpPut("schliessmediumUnlockvn")]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<Results<NoContent, ForbidHttpResult>> SchliessmediumEntsperrenVnAsync(long id, bool withRights = true)
    {
        // VN unlock mirrors the offline unlock but rejects offline media instead of VN media.
        var schliessmedium = await GetByIdIfAuthorizedAsync(id, BerechtigungsobjektId.SchliessmedienSperren, BerechtigungsobjektId.GeneralschliessmedienSperren);
        if (schliessmedium == null)
        {
            return TypedResults.Forbid();
        }

        if (!schliessmedium.Aufbuchung)
        {
            throw new SchliessmediumIsNoVnSchliessmedium();
        }

        var iemw = ApiEnvironment.ResolveService<IIdentmediumSperrungWorker>();
        await iemw.EntsperrenAsync(schliessmedium, withRights, ApiEnvironment.GetUserPrincipal(), true);

        return TypedResults.NoContent();
    }

    /// <summary>
    /// Copies the valid Tueren and Intervalle to the target `Schliessmedium` of type VN resets the validitys of the target VN and creates tasks to grant the rights.
    /// </summary>
    /// <param name="schliessmediumIdQuelle">`Schliessmedium` id of the VN medium from which the rights are copied</param>
    /// <param name="schliessmediumIdZiel">`Schliessmedium` id of the VN medium to which the rights are copied</param>
    [HttpPut("schliessmediumRechteKopieren")]
    [CheckBerechtigung(BerechtigungsobjektId.SchliessmedienKopieren)]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<NoContent> SchliessmediumRechteKopierenAsync(long schliessmediumIdQuelle, long schliessmediumIdZiel)
    {
        // Both media are loaded by id alone. Access is decided by the copy permission in the
        // attribute and, for general media, by the general edit permission.
        var schliessmediumQuelle = await _manager.GetByIdExternalAsync(schliessmediumIdQuelle);
        var schliessmediumZiel = await _manager.GetByIdExternalAsync(schliessmediumIdZiel);

        // If either id does not match a medium, the request fails with ObjectNotFound before any
        // permission is checked.
        if (schliessmediumQuelle == null || schliessmediumZiel == null)
        {
            throw new ObjectNotFound();
        }

        // For example, copying from a regular source to a general target without
        // GeneralschliessmedienBearbeiten throws UserHasNotTheAuthorization rather than returning
        // Forbid.
        if ((schliessmediumQuelle.General || schliessmediumZiel.General)
            && !CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.GeneralschliessmedienBearbeiten))
        {
            throw new UserHasNotTheAuthorization();
        }

        // The manager copies the rights from source to target for the current user.
        await _manager.SchliessmediumRechteKopierenAsync(schliessmediumQuelle, schliessmediumZiel, ApiEnvironment.GetUserPrincipal());

        return TypedResults.NoContent();
    }

    /// <summary>
    /// Converts a `Schliessmedium` to a VN `Schliessmedium`.
    /// </summary>
    /// <param name="entityDto">Data of the wanted `Schliessmedium` of type VN</param>
    [HttpPut("converttovn")]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<Results<NoContent, ForbidHttpResult>> SchliessmediumConvertToVnAsync([FromBody] SchliessmediumDTO entityDto)
    {
        // The medium id comes from the body DTO, and the matching convert permission decides by
        // the medium's General flag.
        var identmedium = await GetByIdIfAuthorizedAsync(entityDto.Id, BerechtigungsobjektId.SchliessmedienConvertToVn, BerechtigungsobjektId.GeneralschliessmedienConvertToVn);
        if (identmedium == null)
        {
            return TypedResults.Forbid();
        }
        // Media that already have Aufbuchung set are not offline media and cannot be converted
        // again.
        if (identmedium.Aufbuchung)
        {
            throw new SchliessmediumIsNoOfflineSchliessmedium();
        }

        var iContvw = ApiEnvironment.ResolveService<IIdentmediumConvertToVnWorker>();
        // The worker takes a list of pairs of entity and DTO; here it gets exactly one pair.
        var result = await iContvw.ConvertToVnAsync([(identmedium, entityDto)]);

        // Any firmware state other than NotNecessary in the returned preconditions ends in a
        // custom exception with a localized message; this check runs only after the worker call
        // has completed.
        if (result.Preconditions.Firmwareupdate != CheckIdentmedienConvertToVnPreconditionsDTO.OfflineTuerkomponentenFirmwareupdate.NotNecessary)
        {
            throw blueControlAPI.Autogenerated.CustomException.Create(
                "99999",
                ApiEnvironment.Loc[L10n.IdentmediumConvertToVnTuerkomponentenFirmwareupdate.FirmwareVorhanden]);
        }

        return TypedResults.NoContent();
    }

    /// <summary>
    /// Checks whether `Schliessmedien` can be converted to VN `Schliessmedien`. For example checks whether there are offline tuerkomponenten with outdated Firmware.
    /// </summary>
    [HttpGet("checkConvertToVnPreconditions")]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
    public async Task<JsonOkResult<CheckIdentmedienConvertToVnPreconditionsDTO>> CheckSchliessmediumConvertToVnPreconditionsAsync()
    {
        // Without either convert permission, the endpoint still answers 200, with a
        // UserUnauthorized DTO instead of Forbid.
        if (CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.SchliessmedienConvertToVn) is false
            && CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.GeneralschliessmedienConvertToVn) is false)
        {
            return TypedResults.Ok(
                CheckIdentmedienConvertToVnPreconditionsDTO.UserUnauthorized(),
                SerializerContext.CheckIdentmedienConvertToVnPreconditionsDTO);
        }

        var iContvw = ApiEnvironment.ResolveService<IIdentmediumConvertToVnWorker>();
        // The worker checks the conversion preconditions; the result is then reduced to what the
        // user may see.
        var result = await iContvw.CheckPreconditionsAsync();

        result = AdaptConvertToVnPreconditionResultConsideringBenutzergruppenBerechtigung(result);
        return TypedResults.Ok(result, SerializerContext.CheckIdentmedienConvertToVnPreconditionsDTO);
    }

    /// <summary>
    /// Converts multiple `Schliessmedien` to VN `Schliessmedien`.
    /// </summary>
    /// <param name="identmedien">List of all the `Schliessmedien` which will be converted</param>
    [HttpPost("convertToVnBulk")]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<Results<JsonOkResult<IdentmedienConvertToVnResultDTO>, BadRequest, ForbidHttpResult>> SchliessmediumConvertToVnBulkAsync([FromBody] List<SchliessmediumDTO> identmedien)
    {
        // An empty list is rejected with 400 before any lookup.
        if (identmedien.Count == 0)
        {
            return TypedResults.BadRequest();
        }

        // Duplicate ids are rejected: for ids [3, 3, 5] the set holds 2 ids against 3 entries, so
        // the request fails with 400.
        var ids = identmedien.Select(e => e.Id).ToHashSet();
        if (ids.Count != identmedien.Count)
        {
            return TypedResults.BadRequest();
        }

        // The helper throws ObjectNotFound for unknown ids and drops media the user may not
        // convert, so any shortfall forbids the whole batch and nothing is converted.
        var entities = await GetByIdsIfAuthorizedAsync(ids, BerechtigungsobjektId.SchliessmedienConvertToVn, BerechtigungsobjektId.GeneralschliessmedienConvertToVn);
        if (entities.Count < ids.Count)
        {
            return TypedResults.Forbid();
        }

        var iContvw = ApiEnvironment.ResolveService<IIdentmediumConvertToVnWorker>();
        // Pairs each loaded entity with the request DTO of the same id; ids are unique at this
        // point, so each entity has exactly one DTO.
        var convertResults = entities.Select(entity => (entity, identmedien.First(im => im.Id == entity.Id))).ToList();
        var bulkConvertResult = await iContvw.ConvertToVnAsync(convertResults);
        // The preconditions are adapted as in the check endpoint; unlike the single conversion, no
        // exception is thrown for a firmware state here.
        bulkConvertResult.Preconditions = AdaptConvertToVnPreconditionResultConsideringBenutzergruppenBerechtigung(bulkConvertResult.Preconditions);
        return TypedResults.Ok(bulkConvertResult, SerializerContext.IdentmedienConvertToVnResultDTO);
    }

    [HttpPut("convertVnToVnGeneral")]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
    [CheckBerechtigung(BerechtigungsobjektId.GeneralschliessmedienHinzufuegen)]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    public async Task<NoContent> SchliessmediumConvertVnToVnGeneralAsync([FromBody] SchliessmediumDTO entityDto)
    {
        // A separate manager instance is created instead of using _manager. The
        // SkipCreateTransactionsForModificationsInAfterUpdate setting therefore applies only to
        // this conversion.
        var man = new SchliessmedienManager(ApiEnvironment) { SkipCreateTransactionsForModificationsInAfterUpdate = true };
        // The conversion runs for the current user, with the body DTO handed over unchanged.
        await man.ConvertVnToVnGeneralAsync(entityDto, ApiEnvironment.GetUserPrincipal());
        return TypedResults.NoContent();
    }

    #region file export
    /// <summary>
    /// Exports all `Schliessmedien` in `.csv` format
    /// </summary>
    [HttpGet("csvExport")]
    [ProducesResponseType(typeof(FileStreamResult), 200, "text/csv; charset=utf-8")]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [CheckBerechtigung(BerechtigungsobjektId.SchliessmedienExportieren)]
    public async Task<Results<FileContentHttpResult, ForbidHttpResult>> CsvExport([FromQuery] SchliessmediumDTO.ListQueryParameters queryParameters, CancellationToken cancellationToken)
    {
        // Besides the export permission from the attribute, at least one view permission is
        // needed, and both flags are passed on to the query.
        var berechtigungSchliessmedien = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.SchliessmedienAnzeigen);
        var berechtigungSchliessmedienGeneral = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.GeneralschliessmedienAnzeigen);
        if (!berechtigungSchliessmedien && !berechtigungSchliessmedienGeneral)
        {
            return TypedResults.Forbid();
        }

        // Defective media are left out of the export, as in the list endpoint.
        _manager.DefekteSchliessmedienNichtAnzeigen(true);
        // The invariant culture makes numbers and dates formatted later in the request independent
        // of the request's culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Page and PageSize are reset to 0 before the query, replacing any paging values the
        // client sent.
        queryParameters.Page = 0;
        queryParameters.PageSize = 0;
        var schliessmedien = await _manager.GetItemsAsync(queryParameters, berechtigungSchliessmedien, berechtigungSchliessmedienGeneral);

        // The worker receives the Data of the paged result together with the separator, qualifier
        // and header options from the query.
        var result = await CsvExportWorker.PerformExportAsync(
            ApiEnvironment,
            FeldsteuerungObjektId.Schliessmedium,
            SystemEreignis.ExportIdentmedien,
            _manager,
            schliessmedien.Data,
            queryParameters.Separator,
            queryParameters.Qualifier,
            queryParameters.WithColumnHeader,
            false,
            cancellationToken);

        return result;
    }

    /// <summary>
    /// Exports all `Schliessmedien` in pdf format.
    /// </summary>
    [HttpGet("pdfExport")]
    [ProducesResponseType(typeof(FileStreamResult), 200, "application/pdf")]
    [ProducesResponseType(typeof(StandardErrorDto), 400)]
    [ProducesResponseType(typeof(StandardErrorDto), 404)]
    [CheckBerechtigung(BerechtigungsobjektId.SchliessmedienExportieren)]
    public async Task<Results<FileContentHttpResult, ForbidHttpResult>> PdfExport([FromQuery] SchliessmediumDTO.ListQueryParameters queryParameters, CancellationToken cancellationToken)
    {
        // Same gating, defective-media filter, culture and paging reset as the CSV export.
        var berechtigungSchliessmedien = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.SchliessmedienAnzeigen);
        var berechtigungSchliessmedienGeneral = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.GeneralschliessmedienAnzeigen);
        if (!berechtigungSchliessmedien && !berechtigungSchliessmedienGeneral)
        {
            return TypedResults.Forbid();
        }

        _manager.DefekteSchliessmedienNichtAnzeigen(true);
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        queryParameters.Page = 0;
        queryParameters.PageSize = 0;
        var schliessmedien = await _manager.GetItemsAsync(queryParameters, berechtigungSchliessmedien, berechtigungSchliessmedienGeneral);

        // The PDF worker takes the qualifier and header option but no separator.
        var result = await PdfExportWorker.PerformExportAsync(
            ApiEnvironment,
            FeldsteuerungObjektId.Schliessmedium,
            SystemEreignis.ExportIdentmedien,
            _manager,
            schliessmedien.Data,
            queryParameters.Qualifier,
            queryParameters.WithColumnHeader,
            cancellationToken);

        return result;
    }
    #endregion

    #region Specific unique checks

    /// <summary>
    /// Checks whether a given queried value is a [`Schliessmedium`'s `WHSchliessmediumId`.](#tag/Schliessmedien/paths/~1api~1schliessmedien~1get~1WHSchliessmediumId/get) Unlike [`exists?ignoreCurrentValueUsage='WHSchliessmediumId'`](#tag/System-settings/paths/~1api~1systemeinstellungen~1exists~1ignoreCurrentValueUsage%3D%27WHSchliessmediumId%27/get), this will also returns `true` if the value is the old `WHSchliessmediumId` of another `Schliessmedium`.
    /// </summary>
    [HttpPost("exists/WHSchliessmediumId")]
    [CheckBerechtigung(BerechtigungsobjektId.SchliessmedienAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<int>>> IsWHSchliessmediumIdInUseAsync(UniqueCheckRequestDTO<int> query, CancellationToken cancellationToken)
    {
        // Matches the current WHSchliessmediumId or any value in WHSchliessmediumIdsAlt, limited
        // by the manager's mandant filter; for example, a medium that changed from 12 to 15 still
        // matches a query for 12.
        var existingId = await _manager.EntityDbSet.GetIdWithFilterAsync(
            e => e.WHSchliessmediumId == query.QueriedValue || e.WHSchliessmediumIdsAlt.Contains(query.QueriedValue),
            _manager.GetMandantFilter(),
            cancellationToken);

        // FromOptional builds the result from the queried value and the id that was found, if any.
        return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, existingId), SerializerContext.UniqueCheckResultDTOInt32);
    }

    /// <summary>
    /// Checks wether the queried `LanbeNex` is in use by any object. `LanbeNex` is unique across all objects.
    /// </summary>
    [HttpPost("exists/LanbeNex")]
    [CheckBerechtigung(BerechtigungsobjektId.SchliessmedienAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<uint>>> IsLanbeNexInUseAsync(UniqueCheckRequestDTO<uint> query, CancellationToken cancellationToken)
    {
        // The manager returns a pair; only the id of the object using the value is kept.
        var (_, existingId) = await _manager.CheckLanbenexIsInUseAsync(query.QueriedValue, cancellationToken);

        return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, existingId), SerializerContext.UniqueCheckResultDTOUInt32);
    }
    #endregion

    /// <summary>
    /// Returns null when the user has neither permission or lacks the one that matches the medium's
    /// General flag, and throws ObjectNotFound when the id does not exist.
    /// </summary>
    private async Task<SchliessmediumDTO?> GetByIdDtoIfAuthorizedAsync(long id, BerechtigungsobjektId berechtigungsId, BerechtigungsobjektId generalBerechtigungsId)
    {
        var schliessmedienBerechtigung = CheckBenutzergruppenBerechtigung(berechtigungsId);
        var generalBerechtigung = CheckBenutzergruppenBerechtigung(generalBerechtigungsId);
        if (!schliessmedienBerechtigung && !generalBerechtigung)
        {
            return null;
        }

        // The medium is loaded only after the first check passes, so a user without either
        // permission is not told whether the id exists.
        var entityDto = await _manager.GetByIdDtoAsync(id) ?? throw new ObjectNotFound();
        // For example, a user with only the General permission gets null for a regular medium and
        // the DTO for a general one.
        return entityDto.General ? generalBerechtigung ? entityDto : null :
            schliessmedienBerechtigung ? entityDto : null;
    }

    /// <summary>
    /// Same rules as the DTO variant, but loads the entity through GetByIdExternalAsync for
    /// endpoints that pass it to the manager or workers.
    /// </summary>
    private async Task<Schliessmedium?> GetByIdIfAuthorizedAsync(long id, BerechtigungsobjektId berechtigungsId, BerechtigungsobjektId generalBerechtigungsId)
    {
        var schliessmedienBerechtigung = CheckBenutzergruppenBerechtigung(berechtigungsId);
        var generalBerechtigung = CheckBenutzergruppenBerechtigung(generalBerechtigungsId);
        if (!schliessmedienBerechtigung && !generalBerechtigung)
        {
            return null;
        }

        var entity = await _manager.GetByIdExternalAsync(id) ?? throw new ObjectNotFound();
        return entity.General ? generalBerechtigung ? entity : null :
            schliessmedienBerechtigung ? entity : null;
    }

    /// <summary>
    /// List variant: returns an empty list without either permission and throws ObjectNotFound if
    /// any id does not exist.
    /// </summary>
    private async Task<List<Schliessmedium>> GetByIdsIfAuthorizedAsync(IReadOnlySet<long> ids, BerechtigungsobjektId berechtigungsId, BerechtigungsobjektId generalBerechtigungsId)
    {
        var schliessmedienBerechtigung = CheckBenutzergruppenBerechtigung(berechtigungsId);
        var generalBerechtigung = CheckBenutzergruppenBerechtigung(generalBerechtigungsId);
        if (!schliessmedienBerechtigung && !generalBerechtigung)
        {
            return [];
        }

        // The returned collection exposes Count and Values; a count below the number of ids means
        // at least one id is unknown.
        var entities = await _manager.GetByIdsExternalAsync(ids);
        if (entities.Count < ids.Count)
        {
            throw new ObjectNotFound();
        }

        // Keeps only the media whose General flag matches a held permission; for ids {1, 2} where
        // 2 is general and only the regular permission is held, one entity is returned and callers
        // can tell by the count.
        return entities.Values.Where(im => im.General ? generalBerechtigung : schliessmedienBerechtigung).ToList();
    }

    /// <summary>
    /// Hides firmware details the user may not act on: when an update is involved, the result is
    /// replaced with UserUnauthorized unless the user holds the permissions that state needs.
    /// </summary>
    internal CheckIdentmedienConvertToVnPreconditionsDTO AdaptConvertToVnPreconditionResultConsideringBenutzergruppenBerechtigung(CheckIdentmedienConvertToVnPreconditionsDTO result)
    {
        // NotNecessary needs no further permission and is returned unchanged.
        if (result.Firmwareupdate == CheckIdentmedienConvertToVnPreconditionsDTO.OfflineTuerkomponentenFirmwareupdate.NotNecessary)
        {
            return result;
        }

        // Both permissions are read up front because the AvailableForDownload case needs both of
        // them.
        var berechtigungFirmwareupdate = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.EinstellungenFirmwareupdates);
        var berechtigungImport = CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.Importfunktionen);

        // For example, AvailableForDownload with the firmware permission but without import rights
        // becomes UserUnauthorized; any state not listed is returned unchanged.
        return result.Firmwareupdate switch
        {
            CheckIdentmedienConvertToVnPreconditionsDTO.OfflineTuerkomponentenFirmwareupdate.AvailableForInstallation
                => berechtigungFirmwareupdate ? result : CheckIdentmedienConvertToVnPreconditionsDTO.UserUnauthorized(),
            CheckIdentmedienConvertToVnPreconditionsDTO.OfflineTuerkomponentenFirmwareupdate.UnavailableAndDownloadNotPossible
                => berechtigungImport ? result : CheckIdentmedienConvertToVnPreconditionsDTO.UserUnauthorized(),
            CheckIdentmedienConvertToVnPreconditionsDTO.OfflineTuerkomponentenFirmwareupdate.AvailableForDownload
                => (berechtigungFirmwareupdate && berechtigungImport) ? result : CheckIdentmedienConvertToVnPreconditionsDTO.UserUnauthorized(),
            _ => result
        };
    }
}
