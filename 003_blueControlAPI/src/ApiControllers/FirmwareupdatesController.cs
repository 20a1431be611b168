using System.ComponentModel.DataAnnotations;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.SignalR.Main;
using blueControlAPI.SignalR.Progress;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Thin controller over IFirmwareupdatesManager, and every action delegates to it. Each action is
/// gated by CheckBerechtigung. The two import actions require Importfunktionen, and all other
/// actions require EinstellungenFirmwareupdates, so moving an action between groups changes who may
/// call it.
/// </summary>
[ApiController]
[Route("api/firmwareupdates")]
public sealed class FirmwareupdatesController : FrontendControllerBase
{
    /// <summary>
    /// Assigned once in the constructor and shared by every action except the download-and-import
    /// path, which uses its own worker.
    /// </summary>
    private IFirmwareupdatesManager _manager;

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="FirmwareupdatesController"/> class.
    /// </summary>
    /// <param name="apiEnv">API environment providing access to services and helpers.</param>
    /// <param name="manager">Specific data manager instance used to perform queries and operations.</param>
    public FirmwareupdatesController(IApiEnvironment apiEnv, IFirmwareupdatesManager manager) : base(apiEnv)
    {
        _manager = manager;
    }
    #endregion Constructor

    #region public Methods

    /// <summary>
    /// Retrieve the current data as a list.
    /// </summary>
    /// <param name="hardwareTypKategorie">Optional hardware category to filter returned firmwareupdates by target hardware type.</param>
    /// <param name="hardwareSystemId">Optional HardwareSystemId to restrict returned firmwareupdates to those matching this hardware system.</param>
    /// <param name="hardwareTypeId">Optional HardwareTypeId to further restrict returned firmwareupdates by hardware type within the specified system.</param>
    /// <param name="hardwareIterationId">Optional HardwareIterationId to further restrict returned firmwareupdates to a specific hardware iteration.</param>
    /// <param name="hardwareSystemIdSteuereinheit">Optional HardwareSystemId that must match the targeted Steuereinheit in the returned firmwareupdates.</param>
    /// <param name="hardwareTypeIdSteuereinheit">Optional HardwareTypeId that must match the targeted Steuereinheit in the returned firmwareupdates.</param>
    /// <param name="hardwareIterationIdSteuereinheit">Optional HardwareIterationId that must match the targeted Steuereinheit in the returned firmwareupdates.</param>
    /// <param name="filterText">Optional search string used to filter the returned firmwareupdates.</param>
    /// <param name="sortBy">Required property name to sort the results by.</param>
    /// <param name="sort">Optional sorting directive that is converted to the sort direction.</param>
    /// <param name="page">Zero-based page index to return.</param>
    /// <param name="pageSize">Number of items to return per page.</param>
    /// <returns>Task resolving to an HTTP 200 action result containing the paged, sorted and optionally filtered set of FirmwareupdateInfoDtos requested.</returns>
    /// <exception cref="ExceptionMitMsgAndStatusCode">Thrown with HTTP 400 status and a unique code when sortBy is not a valid property name.</exception>
    [HttpGet]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, contentType: "application/json")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, contentType: "application/json")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
    public async Task<JsonOkResult<PagedResult<FirmwareupdateInfoDTO>>> GetItemsAsync(
        HardwareTypKategorie? hardwareTypKategorie,
        byte? hardwareSystemId,
        byte? hardwareTypeId,
        byte? hardwareIterationId,
        byte? hardwareSystemIdSteuereinheit,
        byte? hardwareTypeIdSteuereinheit,
        byte? hardwareIterationIdSteuereinheit,
        string? filterText,
        string sortBy,
        string? sort = null,
        int page = 0,
        int pageSize = 0)
    {
        // At most two hardware versions are passed on, the device's own and the Steuereinheit's,
        // so a capacity of 2 avoids any regrowth. The list stays empty when neither triple is
        // complete, and that empty list is still handed to the manager.
        var hardwareVersionList = new List<HardwareVersionDTO>(2);
        // A triple counts only when system, type and iteration are all present. A partial triple,
        // such as a system id without an iteration id, is silently dropped rather than rejected,
        // and the request then behaves as if that filter was not sent.
        if (hardwareSystemId.HasValue && hardwareTypeId.HasValue && hardwareIterationId.HasValue)
        {
            hardwareVersionList.Add(new HardwareVersionDTO(hardwareSystemId, hardwareTypeId, hardwareIterationId));
        }
        // This check runs independently of the one above. If only the Steuereinheit triple is
        // complete, its version lands at index 0, so position in the list does not tell which role
        // a version belongs to.
        if (hardwareSystemIdSteuereinheit.HasValue && hardwareTypeIdSteuereinheit.HasValue && hardwareIterationIdSteuereinheit.HasValue)
        {
            hardwareVersionList.Add(new HardwareVersionDTO(hardwareSystemIdSteuereinheit, hardwareTypeIdSteuereinheit, hardwareIterationIdSteuereinheit));
        }
        // The raw sort string is converted here via SortHelper, but sortBy, page and pageSize
        // reach the manager unchanged. Both page and pageSize default to 0 when the query omits
        // them.
        var result = await _manager.GetAvailableUpdatesAsync(hardwareTypKategorie,
            hardwareVersionList,
            filterText: filterText,
            sortBy: sortBy,
            sort: SortHelper.ToSortType(sort),
            page: page,
            pageSize: pageSize);
        // Each result is serialized with a SerializerContext entry that matches its exact generic
        // type. A change to the return type also needs the matching context entry.
        return result.Ok(SerializerContext.PagedResultFirmwareupdateInfoDTO);
    }

    /// <summary>
    /// Retrieve Tuerkomponenten affected by a specific FirmwareUpdate as a list.
    /// </summary>
    /// <param name="firmwareupdateId">Identifier of the FirmwareUpdate used to find affected Tuerkomponenten.</param>
    /// <param name="onlineKomponente">Optional filter to include only online Tuerkomponenten; pass false to include offline, or omit for no filtering.</param>
    /// <param name="filterText">Optional search string; when provided, results are limited to entities whose Parameter contains this text.</param>
    /// <param name="sortBy">Name of the property to sort by. Must exist on the Tuerkomponente DTO; defaults to "Id" when not specified.</param>
    /// <param name="sort">
    /// Optional sorting directive. When provided, maps to SorttypeSortFilter.Sorttype.Descending if it equals "desc"
    /// (case-insensitive); defaults to Ascending when omitted.
    /// </param>
    /// <param name="page">Zero-based page index to return.</param>
    /// <param name="pageSize">Number of items per page.</param>
    /// <returns>Ok HTTP action result with a paged list of TuerkomponenteKurzDTO representing the requested page.</returns>
    /// <exception cref="ExceptionMitMsgAndStatusCode">Thrown when sortBy does not exist on the Tuerkomponente DTO (HTTP 400).</exception>
    [HttpGet("tuerkomponenten")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, contentType: "application/json")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, contentType: "application/json")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
    public async Task<JsonOkResult<PagedResult<TuerkomponenteKurzDTO>>> GetTuerkomponentenAsync([Required] long firmwareupdateId,
        bool? onlineKomponente = null,
        string? filterText = null,
        string sortBy = "Id",
        string? sort = null,
        int page = 0,
        int pageSize = 0)
    {
        // sortBy falls back to "Id" when omitted, unlike the list endpoint above, where it has no
        // default. onlineKomponente stays null when absent, which means no online filter is
        // applied.
        var result = await _manager.GetAffectedTuerkomponentenAsync(firmwareupdateId,
            onlineKomponente,
            sortBy,
            sort: SortHelper.ToSortType(sort),
            page: page,
            pageSize: pageSize,
            filterText: filterText);
        return result.Ok(SerializerContext.PagedResultTuerkomponenteKurzDTO);
    }

    /// <summary>
    /// Retrieve TouchTerminals affected by a specific FirmwareUpdate as a list.
    /// </summary>
    /// <param name="firmwareupdateId">The identifier of the FirmwareUpdate whose affected TouchTerminals should be returned.</param>
    /// <param name="filterText">Optional search string; when provided, results are restricted to TouchTerminals whose Parameter contains this text.</param>
    /// <param name="sortBy">Name of the property to sort by. Must exist on the TouchTerminal DTO; defaults to "Id" when omitted.</param>
    /// <param name="sort">Optional sorting directive. When provided, maps to SorttypeSortFilter.Sorttype.Descending if it equals "desc" (case-insensitive); otherwise Ascending.</param>
    /// <param name="page">Zero-based page index to request.</param>
    /// <param name="pageSize">Number of items to include on each page.</param>
    /// <returns>Task resolving to an Ok JsonOkResult containing a PagedResult of TouchTerminalKurzDTO for the requested page.</returns>
    /// <exception cref="ExceptionMitMsgAndStatusCode">Thrown when sortBy does not exist on the TouchTerminal DTO (HTTP 400).</exception>
    [HttpGet("touchterminals")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, contentType: "application/json")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
    public async Task<JsonOkResult<PagedResult<TouchTerminalKurzDTO>>> GetTouchTerminalsAsync([Required] long firmwareupdateId,
        string? filterText = null,
        string sortBy = "Id",
        string? sort = null,
        int page = 0,
        int pageSize = 0)
    {
        // Same pattern as the Tuerkomponenten query, without the online filter. The
        // firmwareupdateId is forwarded as given, and the manager decides what happens for an
        // unknown id.
        var result = await _manager.GetAffectedTouchTerminalsAsync(firmwareupdateId, sortBy, sort: SortHelper.ToSortType(sort), page: page, pageSize: pageSize, filterText: filterText);
        return result.Ok(SerializerContext.PagedResultTouchTerminalKurzDTO);
    }

    /// <summary>
    /// Retrieve ZKZ entries affected by a specific FirmwareUpdate as a list.
    /// </summary>
    /// <param name="firmwareupdateId">Identifier of the FirmwareUpdate to retrieve affected ZKZ entries for.</param>
    /// <param name="filterText">Optional search string; when provided, results are filtered by matching the entity's Parameter values.</param>
    /// <param name="sortBy">Name of the property to sort by. Must exist on the ZkzKurzDTO; defaults to "Id" when omitted.</param>
    /// <param name="sort">Optional sorting string; when "desc" (case-insensitive) the result is sorted descending, otherwise ascending.</param>
    /// <param name="page">Zero-based page index to retrieve.</param>
    /// <param name="pageSize">Number of items per page.</param>
    /// <returns>A Task that resolves to an HTTP Ok result containing a paged list of ZkzKurzDTO with requested sorting and filtering applied.</returns>
    /// <exception cref="ExceptionMitMsgAndStatusCode">Thrown when sortBy does not refer to an existing property on ZkzKurzDTO (the method returns HTTP 400).</exception>
    [HttpGet("zkzs")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, contentType: "application/json")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, contentType: "application/json")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
    public async Task<JsonOkResult<PagedResult<ZkzKurzDTO>>> GetZkzsAsync([Required] long firmwareupdateId,
        string? filterText = null,
        string sortBy = "Id",
        string? sort = null,
        int page = 0,
        int pageSize = 0)
    {
        // Same pattern as the TouchTerminal query, with results shaped as ZkzKurzDTO.
        var result = await _manager.GetAffectedZkzsAsync(firmwareupdateId, sortBy, sort: SortHelper.ToSortType(sort), page: page, pageSize: pageSize, filterText: filterText);
        return result.Ok(SerializerContext.PagedResultZkzKurzDTO);
    }

    /// <summary>
    /// Download a firmware update bundle as a file and store in the database.
    /// </summary>
    /// <param name="updateBundle">The KnownFirmwareupdateBundle identifying which firmware update bundle to download and import.</param>
    /// <returns>A task that completes with a JsonOkResult containing a read-only list of FirmwareupdateKurzDTO for the imported firmware update(s).</returns>
    [HttpPost("firmwareupdateFileDownloadAndImport")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, contentType: "application/json")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, contentType: "application/json")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Importfunktionen)]
    public async Task<JsonOkResult<IReadOnlyList<FirmwareupdateKurzDTO>>> DownloadAndImportFirmwareupdateBundleAsync(KnownFirmwareupdateBundle updateBundle)
    {
        // This worker is only needed by this action, so it is resolved from the API environment at
        // call time instead of being held in a field. It does the download and the import in one
        // call.
        var _downloadWorker = ApiEnvironment.ResolveService<IFirmwareupdateDownloadWorker>();

        var list = await _downloadWorker.DownloadAndImportUpdateFileAsync(updateBundle);
        return list.Ok(SerializerContext.IReadOnlyListFirmwareupdateKurzDTO);
    }

    /// <summary>
    /// Import a firmware update bundle file uploaded as StreamContent and store the firmware update in the database.
    /// </summary>
    /// <param name="updateFile">The uploaded file stream containing the firmware update bundle; must not be null.</param>
    /// <returns>An Ok action result containing a read-only list of FirmwareupdateKurzDTOs for the imported firmware update bundle.</returns>
    /// <exception cref="ObjectIsNull">Thrown when <paramref name="updateFile"/> is null.</exception>
    [HttpPost("firmwareupdateFileImport")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, contentType: "application/json")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, contentType: "application/json")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Importfunktionen)]
    public async Task<JsonOkResult<IReadOnlyList<FirmwareupdateKurzDTO>>> ImportFirmwareupdateBundleAsync(IFormFile updateFile)
    {
        // A request without a usable file part can bind to null. This check turns that case into
        // ObjectIsNull before the manager is called, so the manager never receives a null file.
        if (updateFile == null)
        {
            throw new ObjectIsNull();
        }

        // The caller's principal is passed along with the uploaded file. The download-and-import
        // path above passes no principal.
        var list = await _manager.ImportFirmwareupdateBundleAsync(updateFile, ApiEnvironment.GetUserPrincipal());
        return list.Ok(SerializerContext.IReadOnlyListFirmwareupdateKurzDTO);
    }

    /// <summary>
    /// Installs a firmware update as a <see cref="TransparentTuerkomponenteDTO"/>
    /// Kann auch dazu verwendet werden nachträglich bestehende Tk-Geräte zu Transperenten werden zu lassen.
    /// </summary>
    /// <param name="firmwareupdateId">Identifier of the firmware update to install as a transparent Tuerkomponente.</param>
    /// <returns>An ImportResultDTO describing the outcome of the installation (imported/skipped counts and any message).</returns>
    [HttpPut("installTransparentTk")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, contentType: "application/json")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, contentType: "application/json")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
    public async Task<JsonOkResult<ImportResultDTO>> InstallTransparentTuerkomponenteAsync([Required] long firmwareupdateId)
    {
        // The broker is resolved per request from the API environment rather than injected. Its
        // SendProgress method is handed over as a delegate so the manager can report progress
        // while the installation is running, instead of only returning the final ImportResultDTO.
        var _broker = ApiEnvironment.ResolveService<MainMessageBroker>();
        var result = await _manager.InstallTransparentTuerkomponenteAsync(firmwareupdateId, _broker.SendProgress);
        return result.Ok(SerializerContext.ImportResultDTO);
    }

    /// <summary>
    /// Installs a firmware update as a <see cref="TransparentProgrammiergeraetDTO"/>
    /// Kann auch dazu verwendet werden nachträglich ein PG-Gerät zu erstellen.
    /// </summary>
    /// <param name="firmwareupdateId">Identifier of the firmware update to install as a transparent Programmiergeraet.</param>
    /// <param name="programmiergeraetId">ProgrammiergeraetId of the PG-Gerät.</param>
    /// <returns>An ImportResultDTO describing the outcome of the installation (imported/skipped counts and any message).</returns>
    [HttpPut("installTransparentBxp")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, contentType: "application/json")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
    public async Task<JsonOkResult<ImportResultDTO>> InstallTransparentProgrammiergeraetAsync([Required] long firmwareupdateId, long? programmiergeraetId = null)
    {
        // A null programmiergeraetId is forwarded unchanged, and the manager decides how to handle
        // it.
        var result = await _manager.InstallTransparentProgrammiergeraetAsync(firmwareupdateId, programmiergeraetId);
        return result.Ok(SerializerContext.ImportResultDTO);
    }

    /// <summary>
    /// Installs a firmware update as a <see cref="TransparentProgrammieradapterDTO"/>
    /// Kann auch dazu verwendet werden nachträglich einen PA-Adapter zu erstellen.
    /// </summary>
    /// <param name="firmwareupdateId">Identifier of the firmware update to install as a transparent Programmieradapter.</param>
    /// <param name="programmiergeraetId">ProgrammiergeraetId of the PA-Adapter.</param>
    /// <returns>An ImportResultDTO describing the outcome of the installation (imported/skipped counts and any message).</returns>
    [HttpPut("installTransparentPa")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, contentType: "application/json")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
    public async Task<JsonOkResult<ImportResultDTO>> InstallTransparentProgrammieradapterAsync([Required] long firmwareupdateId, long? programmiergeraetId = null)
    {
        // Same contract as the Programmiergeraet install, a required firmwareupdateId and an
        // optional programmiergeraetId, but it targets a Programmieradapter.
        var result = await _manager.InstallTransparentProgrammieradapterAsync(firmwareupdateId, programmiergeraetId);
        return result.Ok(SerializerContext.ImportResultDTO);
    }

    /// <summary>
    /// Installs a firmware update as a <see cref="TransparentIdentmediumDTO"/>.
    /// Kann auch dazu verwendet werden, um nachträglich ein Identmedium zu erstellen.
    /// </summary>
    /// <param name="firmwareupdateId">The identifier of the firmware update to register as a transparent identification medium.</param>
    /// <returns>An ImportResultDTO describing the result of the installation (imported/skipped counts and any optional message).</returns>
    [HttpPut("installTransparentIdentmedium")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, contentType: "application/json")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
    public async Task<JsonOkResult<ImportResultDTO>> InstallTransparentIdentmediumAsync([Required] long firmwareupdateId)
    {
        // This install takes only the firmwareupdateId. It passes neither a progress callback nor
        // a device id.
        var result = await _manager.InstallTransparentIdentmediumAsync(firmwareupdateId);
        return result.Ok(SerializerContext.ImportResultDTO);
    }

    /// <summary>
    /// Determines whether the specified firmware update filename (Dateiname) is already used by an existing FirmwareUpdate.
    /// </summary>
    /// <param name="query">Request containing the Dateiname to check in the QueriedValue property.</param>
    /// <param name="cancellationToken">Token to observe for cancellation requests.</param>
    /// <returns>A <see cref="UniqueCheckResultDTO{string}"/> containing the queried Dateiname and an indicator whether it is already in use.</returns>
    [HttpPost("exists/Dateiname")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsDateinameInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
        => UniqueCheckResultDTO.FromOptional(query.QueriedValue, await _manager.EntityDbSet.GetIdWithFilterAsync(e => e.Dateiname == query.QueriedValue, cancellationToken: cancellationToken)).Ok(SerializerContext.UniqueCheckResultDTOString);

    #endregion public Methods
}
