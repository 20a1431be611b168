/*
 * Serves event records and presence (Anwesenheit) data over HTTP, all through the one injected
 * event manager. List endpoints pass the bound query parameters straight to the manager and return
 * its paged result as JSON with a matching serializer type info. Export endpoints set PageSize to
 * 0 first, then hand the fetched Data to CsvExportWorker or PdfExportWorker together with an
 * object id, a system event for the export and a source of column properties. Only these workers
 * receive the cancellation token. Event routes carry a six-permission CheckBerechtigung and
 * DatenschutzActive, while presence routes instead require the Ultimate base license and the
 * presence-view permission.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Worker;
using blueControlAPI.Helper.HttpResults;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Anwesenheiten anzeigen.
/// </summary>
/// <param name="apiEnvironment"></param>
/// <param name="eventManager"></param>
[ApiController]
[Route("api/events")]
public sealed class EventsController(IApiEnvironment apiEnvironment, IEventManager eventManager) : FrontendControllerBase(apiEnvironment)
{
    /// <summary>
    /// Every endpoint in this controller lists and exports through this one manager instance, taken
    /// from the primary constructor.
    /// </summary>
    private readonly IEventManager _eventManager = eventManager;
    
    /// <summary>
    /// Liefert eine Liste der Ereignis-Objekte.
    /// </summary>
    /// <param name="parameters">Die sortierung und der Filter.</param>
    /// <returns>Liste der Ereignisse.</returns>
    [HttpGet]
    [CheckBerechtigung(
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerenAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProtokolleTuerBuchungenAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProtokollePersonenBuchungenAnzeigen
        )]
    [DatenschutzActive]
    public async Task<JsonOkResult<PagedResult<EventDTO>>> GetEventItemsAsync([FromQuery] EventDTO.EventQueryParameters parameters)
    {
        // Filtering, sorting and paging come from the query string as bound into
        // EventQueryParameters, and the manager returns one PagedResult for them.
        PagedResult<EventDTO> selectEvents = await _eventManager.ListEventAsync(parameters);
        var eventPage = selectEvents;
        // Serialization uses the PagedResultEventDTO metadata from SerializerContext, so that type
        // info has to fit PagedResult<EventDTO>.
        return TypedResultsMethods.Ok(eventPage, SerializerContext.PagedResultEventDTO);
    }

    /// <summary>
    /// Exportiert die Ereignisse in einer CSV-Datei.
    /// </summary>
    /// <param name="parameters">Die Suchkriterien.</param>
    /// <param name="cancellationToken">Der Abbruch-Token.</param>
    /// <returns>Die CSV-Datei.</returns>
    [HttpGet("csvExport")]
    [CheckBerechtigung(
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerenAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProtokolleTuerBuchungenAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProtokollePersonenBuchungenAnzeigen
        )]
    [ProducesResponseType(typeof(FileStreamResult), 200, "text/csv; charset=utf-8")]
    [DatenschutzActive]
    public async Task<FileContentHttpResult> CsvExport(
        [FromQuery] EventDTO.EventExportQueryParameters parameters,
        CancellationToken cancellationToken)
    {
        // Page size 0 is set before the query, as in the presence exports where it is marked as
        // turning paging off. The export therefore covers the whole filtered set and not just one
        // page, and any page size sent by the client is overwritten.
        parameters.PageSize = 0;
        // This is the same manager call as the list endpoint. The export parameter type also
        // carries the CSV formatting options that are read below.
        var selectEvents = await _eventManager.ListEventAsync(parameters);
        
        // The caller-supplied ObjektId becomes the export's object id. The event manager itself
        // goes in as the fourth argument, where the presence exports pass the result of
        // GetAnwesenheitPropertiesAsync instead. Separator, qualifier and the header flag come
        // unchanged from the query.
        return await CsvExportWorker.PerformExportAsync(
            ApiEnvironment,
            parameters.ObjektId,
            SystemEreignis.ExportEvents,
            _eventManager,
            selectEvents.Data,
            parameters.Separator,
            parameters.Qualifier,
            parameters.WithColumnHeader,
            true,
            cancellationToken);
    }

    /// <summary>
    /// Exportiert die Ereignisse als PDF.
    /// </summary>
    /// <param name="parameters">Die Suchkriterien.</param>
    /// <param name="cancellationToken">Der Abbruch-Token.</param>
    /// <returns>Die PDF.</returns>
    [HttpGet("pdfExport")]
    [CheckBerechtigung(
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerenAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProtokolleTuerBuchungenAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProtokollePersonenBuchungenAnzeigen
        )]
    [ProducesResponseType(typeof(FileStreamResult), 200, "application/pdf")]
    [DatenschutzActive]
    public async Task<FileContentHttpResult> PdfExport(
        [FromQuery] EventDTO.EventExportQueryParameters parameters,
        CancellationToken cancellationToken)
    {
        // As in the CSV export, paging is switched off so the PDF receives every matching event.
        parameters.PageSize = 0;
        var selectEvents = await _eventManager.ListEventAsync(parameters);
        
        // The worker gets the same inputs as the CSV path, except that there are no separator or
        // header options. A fixed empty string takes the slot where the presence PDF export
        // forwards parameters.Qualifier.
        return await PdfExportWorker.PerformExportAsync(
            ApiEnvironment,
            parameters.ObjektId,
            SystemEreignis.ExportEvents,
            _eventManager,
            selectEvents.Data,
            "",
            true,
            cancellationToken);
    }

    /// <summary>
    /// Liefert eine Liste der Anwesenheiten.
    /// </summary>
    /// <param name="parameters">Die sortierung und der Filter + Paging.</param>
    /// <returns>Liste der Anwesenheiten.</returns>
    [HttpGet("presence")]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Ultimate)]
    [CheckBerechtigung(
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProtokolleBuchungenAnwesenheitenAnzeigen)]
    public async Task<JsonOkResult<PagedResult<AnwesenheitDTO>>> GetPresenceAsync([FromQuery] AnwesenheitDTO.QueryParameters parameters)
    { 
        // This keeps the paging from the query, unlike the two presence exports, so a client gets
        // one page of presence rows per call.
        var selectAnwesenheiten = await _eventManager.GetAnwesenheitenAsync(parameters);
        var anwesenheitPage = selectAnwesenheiten;
        // Serialized with the PagedResultAnwesenheitDTO type info, which must fit
        // PagedResult<AnwesenheitDTO>.
        return TypedResultsMethods.Ok(anwesenheitPage, SerializerContext.PagedResultAnwesenheitDTO);
    }
    
    /// <summary>
    /// Exportiert die Anwesenheiten in einer CSV-Datei.
    /// </summary>
    /// <param name="parameters">Die Suchkriterien.</param>
    /// <param name="cancellationToken">Der Abbruch-Token.</param>
    /// <returns>Die CSV-Datei.</returns>
    [HttpGet("presence/csvExport")]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Ultimate)]
    [CheckBerechtigung(
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProtokolleBuchungenAnwesenheitenAnzeigen)]
    [ProducesResponseType(typeof(FileStreamResult), 200, "text/csv; charset=utf-8")]
    public async Task<FileContentHttpResult> GetPresenceAsCsvAsync(
        [FromQuery] AnwesenheitDTO.CsvExportQueryParameters parameters,
        CancellationToken cancellationToken)
    {
        parameters.PageSize = 0;  //Paging deaktivieren
        // With paging off, Data holds every presence row matching the filters, and the whole list
        // goes to the worker at once.
        var anwesenheiten = await _eventManager.GetAnwesenheitenAsync(parameters);

        // Presence exports use the fixed Anwesenheit object id rather than a value from the
        // request. The column properties are loaded from the manager by a second awaited call
        // while the arguments are built, before the worker starts.
        return await CsvExportWorker.PerformExportAsync(
            ApiEnvironment,
            FeldsteuerungDTO.FeldsteuerungObjektId.Anwesenheit,
            SystemEreignis.ExportAnwesenheit,
            await _eventManager.GetAnwesenheitPropertiesAsync(),
            anwesenheiten.Data,
            parameters.Separator,
            parameters.Qualifier,
            parameters.WithColumnHeader,
            true,
            cancellationToken);
    }
    
    /// <summary>
    /// Exportiert die Anwesenheiten als PDF
    /// </summary>
    /// <param name="parameters">Die Suchkriterien.</param>
    /// <param name="cancellationToken">Der Abbruch-Token.</param>
    /// <returns>Die PDF.</returns>
    [HttpGet("presence/pdfExport")]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Ultimate)]
    [CheckBerechtigung(
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProtokolleBuchungenAnwesenheitenAnzeigen)]
    [ProducesResponseType(typeof(FileStreamResult), 200, "application/pdf")]
    public async Task<FileContentHttpResult> GetPresenceAsPdfAsync(
        [FromQuery] AnwesenheitDTO.ExportQueryParameters parameters,
        CancellationToken cancellationToken)
    {
        parameters.PageSize = 0;  //Paging deaktivieren
        var anwesenheiten = await _eventManager.GetAnwesenheitenAsync(parameters);

        // Mirrors the CSV presence export with the same object id, system event and properties.
        // Qualifier is forwarded even though no separator is.
        return await PdfExportWorker.PerformExportAsync(
            ApiEnvironment,
            FeldsteuerungDTO.FeldsteuerungObjektId.Anwesenheit,
            SystemEreignis.ExportAnwesenheit,
            await _eventManager.GetAnwesenheitPropertiesAsync(),
            anwesenheiten.Data,
            parameters.Qualifier,
            true,
            cancellationToken);
    }

    /// <summary>
    /// Hole alle relevanten Türkomponenten für das Anwesenheiten-Feature.
    /// </summary>
    /// <param name="parameters">Die Suchkriterien und Paging.</param>
    /// <returns>Liste der Türkomponenten.</returns>
    [HttpGet("presence/tuerkomponenten")]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Ultimate)]
    [CheckBerechtigung(
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProtokolleBuchungenAnwesenheitenAnzeigen)]
    public async Task<JsonOkResult<PagedResult<TuerkomponenteKurzDTO>>> GetTuerkomponentenForPresenceAsync([FromQuery] FindPagingQueryParameters parameters)
    {
        // Only generic find and paging parameters are taken here. Which Tuerkomponenten count as
        // relevant for presence is decided inside the manager.
        var selectTuerkomponenten = await _eventManager.GetTuerkomponentenForAnwesenheitAsync(parameters);
        var tuerkomponentenPage = selectTuerkomponenten;
        return TypedResultsMethods.Ok(tuerkomponentenPage, SerializerContext.PagedResultTuerkomponenteKurzDTO);
    }
    
}
